/*
 * Downloads a URL to a file on a worker thread, resuming partial downloads and retrying failures.
 * Start fills a new instance and runs download on a thread, and the caller polls state,
 * currentSize and errorCode. Bytes go to path plus .temp. After every flush, path plus .list
 * records the expected MD5 and the MD5 of the partial file, so a later run can trust that file and
 * continue with an HTTP range request. retry calls download again on the same thread until count
 * reaches allCount.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

public class MyDownload
{
    public enum State
    {
        Downloading = 1,
        Successful,
        Failed
    }

    public enum ErrorCode
    {
        Error_Null,
        Error_Net,
        Error_Storage
    }

    const int SIZE = 8192;

    const int BUFFER_SIZE = 4096000;

    const string SUFFIX = ".temp";

    const string MD5_SUFFIX = ".list";

    const char MD5_SEPARATOR = '\t';

    private long m_currentSize;

    /// <summary>
    /// Counts bytes read from the network by this object across all attempts; m_currentSize is
    /// instead the file offset and includes resumed bytes.
    /// </summary>
    private long m_downloadSize;

    private State m_state = State.Downloading;

    private ErrorCode m_errorCode;

    string url;

    string path;

    string tempPath;

    string md5Path;

    string resourceMd5;

    /// <summary>
    /// Failed attempts since the last successful flush; reaching allCount ends retrying. checkCount
    /// counts completed downloads whose MD5 did not match.
    /// </summary>
    int count;

    int allCount;

    int checkCount;

    public MyDownload()
    {
        
    }

    public long currentSize { get { return m_currentSize; } }

    public long downloadSize { get { return m_downloadSize; } }

    public State state { get { return m_state; } }

    public ErrorCode errorCode { get { return m_errorCode; } }

    public static MyDownload Start(string url, string path, string resourceMd5 = "", int allCount = 3)
    {
        MyDownload download = new MyDownload();
        download.url = url;
        download.path = path;
        download.tempPath = path + SUFFIX;
        download.md5Path = path + MD5_SUFFIX;
        download.resourceMd5 = resourceMd5;
        download.allCount = allCount;
        Thread thread = new Thread(download.download);
        thread.Start();

        return download;
    }

    /// <summary>
    /// A file already at path with the expected MD5 ends the download as Successful without any
    /// request.
    /// </summary>
    private bool checkFile()
    {
        return File.Exists(path) && resourceMd5 == Util.getFileMD5(path);
    }

    private bool checkMd5()
    {
        string md5Info = string.Empty;
        if (File.Exists(md5Path))
        {
            md5Info = File.ReadAllText(md5Path);
        }
        // Appending the separator makes Split yield at least two parts, so arrInfo[1] exists even
        // when the .list file is missing or has no tab.
        md5Info = md5Info + MD5_SEPARATOR;

        string[] arrInfo = md5Info.Split(MD5_SEPARATOR);

        // Resuming needs the partial file to be started for the same expected MD5 and unchanged
        // since its last flush; otherwise the temp file is discarded.
        return resourceMd5 == arrInfo[0] && Util.getFileMD5(tempPath) == arrInfo[1];
    }

    private void closeStream(Stream stream)
    {
        if (stream != null)
        {
            stream.Close();
        }
    }

    private void download()
    {
        FileStream fileStream = null;
        Stream httpStream = null;
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Util.splitPath(path)[0]));
           
            if (checkFile())
            {
                m_state = State.Successful;
                m_currentSize = Util.getFileSize(path);
                return;
            }

            if (!checkMd5())
            {
                File.Delete(tempPath);
            }

            fileStream = File.OpenWrite(tempPath);
            // Resumes SIZE bytes before the end of the partial file: a 20000-byte temp file
            // restarts at 11808, so its last chunk is fetched again and overwritten.
            m_currentSize = Mathf.Max((int)fileStream.Length - SIZE, 0);
            fileStream.Close();
            fileStream = null;

            m_state = State.Downloading;

            HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(url);
            httpReq.AddRange((int)m_currentSize);
            HttpWebResponse httpRes = (HttpWebResponse)httpReq.GetResponse();

            httpStream = httpRes.GetResponseStream();
            byte[] data = new byte[SIZE];
            ByteArray data2 = new ByteArray(BUFFER_SIZE + SIZE);
            long startSize = m_currentSize;
            int size = SIZE;
            while (size > 0)
            {
                // When play stops, the attempt ends as Failed without calling retry.
                if (!Global.isPlaying)
                {
                    count = allCount;
                    closeStream(httpStream);
                    m_state = State.Failed;
                    return;
                }
                size = httpStream.Read(data, 0, SIZE);
                m_currentSize += size;
                m_downloadSize += size;
                data2.WriteBytes(data, 0, size);
                // Received bytes are buffered and flushed once BUFFER_SIZE is reached, or at end
                // of stream if anything is pending. OpenWrite starts at position 0, so seeking by
                // startSize from Current lands at that offset. Each flush resets count, so
                // progress renews the retry budget, and rewrites the .list file.
                if (data2.Position >= BUFFER_SIZE || (size == 0 && data2.Position > 0))
                {
                    try
                    {
                        using (FileStream fileStream2 = File.OpenWrite(tempPath))
                        {
                            fileStream2.Seek(startSize, SeekOrigin.Current);
                            fileStream2.Write(data2.Data, 0, data2.Position);
                            startSize += data2.Position;
                            data2.Position = 0;
                            count = 0;
                        }
                    }
                    catch (Exception exInFor)
                    {
                        throw exInFor;
                    }
                    finally
                    {
                        File.WriteAllText(md5Path, resourceMd5 + MD5_SEPARATOR + Util.getFileMD5(tempPath));
                    }
                }
            }
            httpStream.Close();
            httpStream = null;

            // An empty expected MD5 accepts the file without checking. A mismatch deletes all
            // three files and retries, and once checkCount reaches allCount, count is forced to
            // allCount so retry gives up.
            if (resourceMd5 == string.Empty || resourceMd5 == Util.getFileMD5(tempPath))
            {
                File.Delete(path);
                File.Delete(md5Path);
                File.Move(tempPath, path);
                m_state = State.Successful;
            }
            else
            {
                File.Delete(path);
                File.Delete(tempPath);
                File.Delete(md5Path);
                checkCount++;
                if (checkCount >= allCount)
                {
                    count = allCount;
                }
                retry(ErrorCode.Error_Net);
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
            closeStream(httpStream);
            closeStream(fileStream);
            ErrorCode _code;
            // Storage errors set count to allCount so retry gives up at once; all other errors are
            // reported as network errors and retried.
            if (ex is IOException)
            {
                _code = ErrorCode.Error_Storage;
                count = allCount;
            }
            else
            {
                _code = ErrorCode.Error_Net;
            }
            retry(_code);
        }
    }

    /// <summary>
    /// Each failure adds one to count. With allCount 3, the first two failures start new attempts
    /// and the third sets Failed with the given code.
    /// </summary>
    private void retry(ErrorCode code)
    {
        count++;
        if (count < allCount)
        {
            download();
        }
        else
        {
            m_state = State.Failed;
            m_errorCode = code;
        }
    }
}
