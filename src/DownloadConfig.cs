/*
 * Runs a per-frame state machine that updates the local asset folder from a remote or local
 * source. Each Update call applies any deferred state and then runs that state's handler. The flow
 * fetches the remote version text, then two edition tables, MD5-checks every listed file, and
 * waits for Wi-Fi if required. It then works through each table in turn, either as one zip package
 * or file by file. Handlers poll WWW or download objects kept in fields across frames. Finished
 * records the new version locally.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CydaVik;

public class DownloadConfig
{
    /// <summary>
    /// Numbering starts at 1, and each later member is one higher than the one before it.
    /// </summary>
    public enum UpdateState
    {
        UpdateState_None = 1,
        UpdateState_DownLoadVersionFile,
        UpdateState_DownLoadEdtionFile,
        UpdateState_CheckVersion,
        UpdateState_ConfirmDownload,
        UpdateState_DownLoadPackage,
        UpdateState_UncompressPackage,
        UpdateState_DownLoadFiles, 
        UpdateState_DownLoadFailed,
        UpdateState_Finished,
    }

    delegate void UpdateProcessHandler();

    /// <summary>
    /// Lazily created by the instance getter; the setter can replace it or set it to null so the
    /// next get builds a fresh one.
    /// </summary>
    private static DownloadConfig mInstance = null;
    /// <summary>
    /// Requests live in fields so each Update call polls the same request until isDone, then
    /// disposes it and resets it to null.
    /// </summary>
    private WWW versionWWW = null;
    private WWW EdtionWWW = null;
    private WWW SecondEdtionWWW = null;
    private WWW m_www = null;

    /// <summary>
    /// Remote version text, set once the version file downloads; GetNewUrl and ProcessFinished both
    /// depend on it being non-empty.
    /// </summary>
    private string newVersion = string.Empty;

    /// <summary>
    /// Guards m_nCurWriteFileNum, which SaveFile increments and the asynchronous write callback
    /// decrements.
    /// </summary>
    private object fileNumLock = new object();
    /// <summary>
    /// Count of file writes started but not yet completed; DownLoadFiles only moves on when it is
    /// zero.
    /// </summary>
    private int m_nCurWriteFileNum = 0;
    Queue<sResStruct> m_FileList = new Queue<sResStruct>();

    /// <summary>
    /// One table is loaded from the pkgVersion folder and one from the newVersion folder;
    /// curResTable is whichever of them CheckDownload is currently working through.
    /// </summary>
    private sResTable firstResTable;
    private sResTable secondResTable;
    private sResTable curResTable;
    /// <summary>
    /// Maps each state to its handler; filled by Start, so Update must not run before Start.
    /// </summary>
    private Dictionary<UpdateState, UpdateProcessHandler> mProcessHandler = new Dictionary<UpdateState, UpdateProcessHandler>();
    
    public string msg = string.Empty;
    public UpdateState _state = UpdateState.UpdateState_None;
    public MyDownload.ErrorCode downloadError = MyDownload.ErrorCode.Error_Null;
    public MyCompress.ErrorCode uncompressError = MyCompress.ErrorCode.Error_Null;
    public Speeder speeder = new Speeder(); 

    private int _tasknum_total = 0;
    private int _tasknum_finished = 0;
    /// <summary>
    /// Progress of the current step as a fraction, normally 0 to 1, reset whenever CheckDownload
    /// picks a new job.
    /// </summary>
    public float percent = 0f;
    /// <summary>
    /// Byte size of the current job: the zip size for a package, or the queued files' summed size
    /// otherwise.
    /// </summary>
    public long totalSize = 0;
    private bool isLocal = false;

    private MyDownload packageDownload = null;
    private MyCompress packageUncompress = null;
    /// <summary>
    /// Deferred state, applied at the start of the next Update; direct _state assignments take
    /// effect immediately instead.
    /// </summary>
    UpdateState nextState = UpdateState.UpdateState_None;

    public bool bNeedWifi = true;

    public static DownloadConfig instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DownloadConfig();
            }
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }

    private void addWriteFileNumSafe(int number)
    {
        lock (fileNumLock)
            m_nCurWriteFileNum += number;
    }

    /// <summary>
    /// Leaves _state unchanged when nothing was deferred.
    /// </summary>
    private void setNextState()
    {
        if (nextState != UpdateState.UpdateState_None)
        {
            _state = nextState;
            nextState = UpdateState.UpdateState_None;
        }
    }

    /// <summary>
    /// Appends a cache-busting query unless running locally. With newVersion "1.2.3" the result is
    /// url + "?timestamp=&lt;n&gt;_1.2.3", where n is the file time divided by a constant. This
    /// keeps the query unchanged for a span of time. Without a version the raw file time is used,
    /// so every call differs.
    /// </summary>
    private string GetNewUrl(string url)
    {
        string ts, param;
        if (!string.IsNullOrEmpty(newVersion))
        {
            var now = System.DateTime.Now;
            ts = now.ToFileTime() / 36000000000L + "_" + newVersion;
        }
        else
            ts = System.DateTime.Now.ToFileTime() + string.Empty;
        param = isLocal ? string.Empty : "?timestamp=" + ts;
        return url + param;
    }
    string mPath = string.Empty; 
    public void Start(bool isLocal = false)
    {
        mProcessHandler[UpdateState.UpdateState_None] = ProcessNothing;
        mProcessHandler[UpdateState.UpdateState_DownLoadVersionFile] = ProcessDownLoadVersionFile;
        mProcessHandler[UpdateState.UpdateState_DownLoadEdtionFile] = ProcessDownLoadEdtionFile;
        mProcessHandler[UpdateState.UpdateState_CheckVersion] = ProcessCheckVersion;
        mProcessHandler[UpdateState.UpdateState_ConfirmDownload] = ProcessConfirmDownload;
        mProcessHandler[UpdateState.UpdateState_DownLoadPackage] = !isLocal ? new UpdateProcessHandler(ProcessDownLoadPackage) : new UpdateProcessHandler(ProcessLocalPackage);
        mProcessHandler[UpdateState.UpdateState_UncompressPackage] = ProcessUncompressPackage;
        mProcessHandler[UpdateState.UpdateState_DownLoadFiles] = ProcessDownLoadFiles;
        mProcessHandler[UpdateState.UpdateState_DownLoadFailed] = ProcessDownLoadFailed;
        mProcessHandler[UpdateState.UpdateState_Finished] = ProcessFinished;

        this.isLocal = isLocal;
        mPath = !isLocal ? UnityNetWork.instance.ResAddress + Global.mPath_Platfrom + "/" : MyWWW.AdjustLocalPath(Global.mPath_StreamingAssets);
        _state = UpdateState.UpdateState_DownLoadVersionFile;
        msg = "下载版本信息文件";
    }

    /// <summary>
    /// Called once per frame; the deferred state is applied first so a handler's nextState never
    /// runs in the same call that set it.
    /// </summary>
    public void Update()
    {
        setNextState();
        mProcessHandler[_state]();
    }

    private void ProcessNothing()
    {

    }

    /// <summary>
    /// For remote updates the base folder is UpdateUrl with its file name trimmed off, not mPath.
    /// </summary>
    private void ProcessDownLoadVersionFile()
    {
        string path = mPath; 
        if (!isLocal)
        {
            var fileName = Path.GetFileName(UnityNetWork.instance.UpdateUrl);
            path = Util.TrimEnd(UnityNetWork.instance.UpdateUrl, fileName);
        }
        if (versionWWW == null)
        {
            versionWWW = new WWW(GetNewUrl(path + Global.pkgVersion + "/" + Global.mPath_Version));
        }
        if (versionWWW.isDone)
        {
            if (versionWWW.error == null)
            {
                newVersion = versionWWW.text;
                // Stops early when the local version file is equal to or newer than the remote
                // text.
                if (Util.CompareVersion(Util.ReadText(Global.mPath_Asset + Global.mPath_Version), newVersion) >= 0)
                {
                    nextState = UpdateState.UpdateState_Finished;
                }
                else
                {
                    nextState = UpdateState.UpdateState_DownLoadEdtionFile;
                }
            }
            else
            {
                // A local source without a version file is treated as nothing to update.
                if (isLocal) nextState = UpdateState.UpdateState_Finished;
                else
                {
                    Retry();
                    Debug.LogError(versionWWW.error + " : " + versionWWW.url);
                }
            }
            versionWWW.Dispose();
            versionWWW = null;
        }
    }

    /// <summary>
    /// Loads both edition tables in parallel; progress is the average of the two requests.
    /// </summary>
    private void ProcessDownLoadEdtionFile()
    {
        if (EdtionWWW == null)
        {
            EdtionWWW = new WWW(GetNewUrl(mPath + Global.pkgVersion + "/" + Global.mPath_Edtion));
        }
        if (SecondEdtionWWW == null)
        {
			SecondEdtionWWW = new WWW(GetNewUrl(mPath + newVersion + "/" +  Global.mPath_Edtion));
        }
        percent = (EdtionWWW.progress + SecondEdtionWWW.progress) * 0.5f;
        if (EdtionWWW.isDone && SecondEdtionWWW.isDone)
        {
            if (EdtionWWW.error == null && SecondEdtionWWW.error == null)
            {
                firstResTable = ResEdition.Instance.InitEditionInfoEx(EdtionWWW.text);
                secondResTable = ResEdition.Instance.InitEditionInfoEx(SecondEdtionWWW.text);

                // Merges the two libraries; entries from the newVersion table override same-named
                // ones from the pkgVersion table, so each name is checked once.
                var firstTable = new Dictionary<string, sResStruct>(firstResTable.library);
                foreach (var key in secondResTable.library.Keys)
                {
                    firstTable[key] = secondResTable.library[key];
                }

                m_FileList = new Queue<sResStruct>(firstTable.Values);
                _tasknum_finished = 0;
                _tasknum_total = m_FileList.Count;
                nextState = UpdateState.UpdateState_CheckVersion;
            }
            else
            {
                if (isLocal) _state = UpdateState.UpdateState_Finished;
                else
                {
                    Retry();
                    Debug.LogError(EdtionWWW.error + " : " + EdtionWWW.url);
                    Debug.LogError(SecondEdtionWWW.error + " : " + SecondEdtionWWW.url);
                }
            }
            EdtionWWW.Dispose();
            SecondEdtionWWW.Dispose();
            EdtionWWW = null;
            SecondEdtionWWW = null;
        }

    }

    /// <summary>
    /// Checks at most 150 entries per call to spread MD5 work across frames. With 400 entries, two
    /// calls check 150 each. The third checks 100, finds the queue empty and moves to
    /// ConfirmDownload.
    /// </summary>
    private void ProcessCheckVersion()
    {
        int nCheckNum = 150;
        for (int i = 0; i < nCheckNum; i++)
        {
            if (m_FileList.Count == 0)
            {
                nextState = UpdateState.UpdateState_ConfirmDownload;
                percent = 1f;
                return;
            }

            sResStruct res = m_FileList.Dequeue();

            if (IsNeedDown(res))
            {
                // Files named in the newVersion library are queued there, even when the merged
                // entry also existed in the first table.
                if (secondResTable.library.ContainsKey(res.name))
                {
                    secondResTable.downloadQueue.Enqueue(res);
                    secondResTable.totalSize += res.size;
                }
                else
                {
                    firstResTable.downloadQueue.Enqueue(res);
                    firstResTable.totalSize += res.size;
                }
            }
            _tasknum_finished++;
            percent = (float)_tasknum_finished / (float)_tasknum_total;
        }
    }

    /// <summary>
    /// Repeats every frame while Wi-Fi is required but missing, so the flow pauses here rather than
    /// failing.
    /// </summary>
    private void ProcessConfirmDownload()
    {
        if (firstResTable.downloadQueue.Count == 0 && secondResTable.downloadQueue.Count == 0)
        {
            _state = UpdateState.UpdateState_Finished;
            return;
        }
        if (!isLocal)
        { 
            if (bNeedWifi && !GameClient.instance.ntModule.getPlatformWifiState())
                return;
        }
        CheckDownload(); 
    }

    /// <summary>
    /// Re-entered after each package or file batch completes, so it first drains the first table,
    /// then the second, then finishes.
    /// </summary>
    private void CheckDownload()
    {
        if (firstResTable.downloadQueue.Count == 0 && secondResTable.downloadQueue.Count == 0)
        {
            _state = UpdateState.UpdateState_Finished;
            return;
        }

        curResTable = firstResTable.downloadQueue.Count == 0 ? secondResTable : firstResTable;

        // Chooses the whole package when local, or when more than 60% of entries need fetching, or
        // when their total exceeds the zip size. For example, 61 of 100 entries is over 60, so the
        // package is used. Clearing the queue means the next CheckDownload call moves on to the
        // other table.
        if (isLocal || curResTable.downloadQueue.Count > curResTable.library.Count * 0.6f || curResTable.totalSize > curResTable.zipRes.size)
        {
            totalSize = curResTable.zipRes.size;
            curResTable.downloadQueue.Clear();
            _state = UpdateState.UpdateState_DownLoadPackage;
        }
        else
        {
            totalSize = curResTable.totalSize;
            _state = UpdateState.UpdateState_DownLoadFiles;
            // Doubled because each file counts once when downloaded and once when its write
            // callback completes.
            _tasknum_total = curResTable.downloadQueue.Count * 2;
            _tasknum_finished = 0;
        }
        percent = 0.0f;
        speeder.Clear();
    }

    /// <summary>
    /// Copies the package from the local source into the asset folder through WWW, then hands off
    /// to uncompression.
    /// </summary>
    private void ProcessLocalPackage()
    {
        // Rejects package names that would resolve outside the asset folder.
        if (!IsUnderAssetFolder(Global.mPath_Asset + curResTable.zipRes.name))
        {
            Debug.LogError("Invalid package name : " + curResTable.zipRes.name);
            _state = UpdateState.UpdateState_DownLoadFailed;
            downloadError = MyDownload.ErrorCode.Error_Storage;
            return;
        }
        if (m_www == null)
        { 
            m_www = new WWW(GetNewUrl(mPath + curResTable.zipRes.path));
        }
        percent = m_www.progress;
        if (m_www.isDone)
        {
            if (m_www.error == null)
            {
                nextState = UpdateState.UpdateState_UncompressPackage;
                Util.ExportFile(Global.mPath_Asset + curResTable.zipRes.name,m_www.bytes);
            }
            else
            {
                Debug.LogError(m_www.error + " : " + m_www.url); 
                _state = UpdateState.UpdateState_DownLoadFailed;
                downloadError = MyDownload.ErrorCode.Error_Storage;
            }
            m_www.Dispose();
            m_www = null;
        }

    }

    /// <summary>
    /// Starts one MyDownload on first call, then polls its state each frame.
    /// </summary>
    private void ProcessDownLoadPackage()
    {
        if (packageDownload == null)
        {
            if (!IsUnderAssetFolder(Global.mPath_Asset + curResTable.zipRes.name))
            {
                Debug.LogError("Invalid package name : " + curResTable.zipRes.name);
                _state = UpdateState.UpdateState_DownLoadFailed;
                downloadError = MyDownload.ErrorCode.Error_Storage;
                return;
            }
            // Passes the zip's MD5 along with the URL and destination.
            packageDownload = MyDownload.Start(GetNewUrl(mPath + curResTable.zipRes.path), Global.mPath_Asset + curResTable.zipRes.name,curResTable.zipRes.md5, 3);
        }
        // A zero-size zip reports full progress instead of dividing by zero.
        percent = curResTable.zipRes.size == 0 ? 1f : (float)packageDownload.currentSize / (float)curResTable.zipRes.size;
        speeder.update(packageDownload.downloadSize);
        if (packageDownload.state == MyDownload.State.Successful)
        {
            _state = UpdateState.UpdateState_UncompressPackage;
            packageDownload = null;
        }
        else if (packageDownload.state == MyDownload.State.Failed)
        {
            Debug.LogError("ProcessDownLoadPackage error : " + GetNewUrl(mPath + curResTable.zipRes.path));
            _state = UpdateState.UpdateState_DownLoadFailed;
            downloadError = packageDownload.errorCode;
        }

    }

    /// <summary>
    /// Unzips into the asset folder, tracking progress as extracted entries against the table's
    /// library count.
    /// </summary>
    private void ProcessUncompressPackage()
    {
        if (packageUncompress == null)
        {
            packageUncompress = MyCompress.UpZip(Global.mPath_Asset + curResTable.zipRes.name, Global.mPath_Asset);
        }
        percent = (float)packageUncompress.count / (float)curResTable.library.Count;
        if (packageUncompress.state == MyCompress.State.Successful)
        {
            File.Delete(Global.mPath_Asset + curResTable.zipRes.name);
            packageUncompress = null;
            // On success the zip is deleted and control returns to CheckDownload, which may start
            // the other table.
            CheckDownload();
        }
        else if (packageUncompress.state == MyCompress.State.Failed)
        {
            Debug.LogError("ProcessUncompressPackage error : " + Global.mPath_Asset + curResTable.zipRes.name);
            nextState = UpdateState.UpdateState_DownLoadFailed;
            uncompressError = packageUncompress.errorCode;
            packageUncompress = null;
        }

    }

    bool isDownLoading = false;
    /// <summary>
    /// Downloads queued files one at a time, stopping at the first network or save failure.
    /// </summary>
    IEnumerator DownLoadFiles()
    {
        bool isFinished = true;
        while (curResTable.downloadQueue.Count > 0)
        {
            sResStruct res = curResTable.downloadQueue.Dequeue();
            msg = "下载：" + res.path;
            string m_sCurDownLoadFileName = res.name;
            WWW m_www = new WWW(GetNewUrl(mPath + res.path));
            yield return m_www;
            if (m_www.error != null)
            {
                Debug.LogError(m_www.error + " : " + m_www.url); 
                msg = "下载文件失败：" + m_www.error;
                downloadError = MyDownload.ErrorCode.Error_Net;
                m_www.Dispose();
                Retry();
                Debug.Log("www error : " + GetNewUrl(mPath + res.path));
                isFinished = false;
                // The failed entry was already dequeued, and Retry has put the machine in
                // DownLoadFailed.
                break;
            }
            curResTable.downloadSize += m_www.size;
            speeder.update(curResTable.downloadSize);
            // SaveFile only starts an asynchronous write; the write callback advances the task
            // count a second time.
            if (!SaveFile(m_www, m_sCurDownLoadFileName))
            {
                isFinished = false;
                m_www.Dispose();
                break;
            }
            m_www.Dispose();
            m_www = null;
            _tasknum_finished++;
            percent = (float)_tasknum_finished / (float)_tasknum_total;
        }
        isDownLoading = false;
        // Moves on only if every file succeeded, no writes are pending and nothing set the failed
        // state.
        if (isFinished && m_nCurWriteFileNum == 0 && _state != UpdateState.UpdateState_DownLoadFailed)
        {
            percent = 1;
            CheckDownload();
        }
    }

    /// <summary>
    /// Runs the download coroutine on the update panel, since StartCoroutine needs a MonoBehaviour;
    /// isDownLoading keeps it from starting twice.
    /// </summary>
    private void ProcessDownLoadFiles()
    {
        if (!isDownLoading)
        {
            isDownLoading = true;
            UpdatePanel panel = UIManager.Instance.GetPanel(ePanelType.UpdatePanel) as UpdatePanel;
            if (panel != null)
            {
                panel.StartCoroutine(DownLoadFiles());
            }
        }
    }

    /// <summary>
    /// Deliberately idle; the flow stays here until _state is changed elsewhere or Start is called
    /// again.
    /// </summary>
    private void ProcessDownLoadFailed()
    {
    }

    /// <summary>
    /// Runs every frame once finished. After the first write the local version is no longer older,
    /// so later calls do nothing.
    /// </summary>
    private void ProcessFinished()
    {
        if (!string.IsNullOrEmpty(newVersion) && Util.CompareVersion(Util.ReadText(Global.mPath_Asset + Global.mPath_Version), newVersion) < 0)
        {
            Global.version = newVersion;
            Util.WriteText(Global.mPath_Asset + Global.mPath_Version, newVersion); 
        }
    }
 
    /// <summary>
    /// A file needs fetching if it is missing or its MD5 differs from the table entry.
    /// </summary>
    private bool IsNeedDown(sResStruct res)
    {
        string file = Global.mPath_Asset + res.name;
        if (!File.Exists(file))
        {
            return true;
        }
        if (!Util.getFileMD5(file).Equals(res.md5))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns false and calls Retry on a bad path or exception; on success the write is still in
    /// progress.
    /// </summary>
    private bool SaveFile(WWW www, string name)
    {
		try 
		{
            string strFileName = Global.mPath_Asset + name;
            if (!IsUnderAssetFolder(strFileName))
            {
                Debug.LogError("Invalid file name : " + name);
                downloadError = MyDownload.ErrorCode.Error_Storage;
                Retry();
                return false;
            }
			string strDirName = Path.GetDirectoryName(strFileName);
			if (!Directory.Exists(strDirName))
				Directory.CreateDirectory(strDirName);

            // Deleting first ensures the new file replaces the old one instead of being mixed with
            // it.
            File.Delete(strFileName);
			FileStream fs = new FileStream(strFileName, FileMode.Create);
            // Writes a copy of the downloaded bytes asynchronously; the stream is passed as state
            // so the callback can end and close it.
            fs.BeginWrite((byte[])www.bytes.Clone(), 0, www.bytes.Length, WriteOkCallback, fs);
			addWriteFileNumSafe(1);
		} 
		catch(Exception ex)
		{
			downloadError = MyDownload.ErrorCode.Error_Storage;
            Debug.Log("File : " + Global.mPath_Asset + name + " Exception : " + ex.ToString());
            Retry();
			// The message chosen depends on whether the asset path contains "sd", compared
			// case-insensitively.
			if (Global.mPath_Asset.ToLower().Contains("sd"))
			{
				msg = "SD卡存储错误，请检查SD容量:" + ex.Message;
			}
			else
			{
				msg = "手机内存存储错误，请检查手机内存容量:" + ex.Message;
			}
			return false;
		}
		return true;
    }
    
    /// <summary>
    /// Resolves both paths fully, so ".." segments are collapsed before comparing. With an asset
    /// root of "/data/assets/", "../etc/x" becomes "/data/etc/x" and is rejected. The length test
    /// also rejects the root folder itself.
    /// </summary>
    private static bool IsUnderAssetFolder(string filePath)
    {
        // Appending a dummy name and taking its directory yields the asset folder itself when the
        // asset path ends in a separator.
        string root = Path.GetDirectoryName(Path.GetFullPath(Global.mPath_Asset + "a"));
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        string target = Path.GetFullPath(filePath);
        return target.StartsWith(root, StringComparison.Ordinal) && target.Length > root.Length;
    }

    /// <summary>
    /// Completes an asynchronous write; the stream is always closed, and the pending-write count is
    /// decremented even on error.
    /// </summary>
    private void WriteOkCallback(IAsyncResult result)
    {
        FileStream fStream = (FileStream)result.AsyncState;
        try
        {
            fStream.EndWrite(result);
            fStream.Flush();
        }
        catch (Exception ex)
        {
            downloadError = MyDownload.ErrorCode.Error_Storage;
            Retry();
            if (Global.mPath_Asset.ToLower().Contains("sd"))
            {
                msg = "SD卡存储错误，请检查SD容量:" + ex.Message;
            }
            else
            {
                msg = "手机内存存储错误，请检查手机内存容量:" + ex.Message;
            }
        }  
        finally
        {
            fStream.Close();
        }
        _tasknum_finished++;
        addWriteFileNumSafe(-1);
    }

    /// <summary>
    /// Only marks the state as failed; nothing here schedules another attempt.
    /// </summary>
    private void Retry()
    {
        Debug.Log("Retry");
        _state = UpdateState.UpdateState_DownLoadFailed;
    }

}
