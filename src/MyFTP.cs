using UnityEngine;
using System.Net;
using System.IO;

public class MyFTP
{
	/// <summary>
	/// The value stays at Error_Null unless a worker's catch block runs, because m_errorCode is
	/// assigned nowhere else.
	/// </summary>
	public enum ErrorCode
	{
		Error_Null = 0,
		Error_Net = 1,//网络异常
		Error_Storage = 2,//本地存储异常
	}

	/// <summary>
	/// State starts at Downloading for uploads too, and a worker changes it once, to either
	/// Successful or Failed.
	/// </summary>
	public enum State
	{
		Downloading = 1,
		Successful = 2,
		Failed = 3,
	}

	/// <summary>
	/// This is the shared signature of the three workers, so Start can pick one of them; the third
	/// argument is a local file path or the text to upload.
	/// </summary>
	private delegate void FTPCallback(string ip, string path, string param, string user, string password);

	/// <summary>
	/// Chunk size for each read from the FTP response stream.
	/// </summary>
	private const int SIZE = 1024;
	/// <summary>
	/// Downloads collect up to 4,096,000 bytes before writing them to disk, and uploads read the
	/// local file in chunks of this size.
	/// </summary>
	private const int BUFFER_SIZE = 1024 * 1000 * 4;

	private State m_state = State.Downloading;
	private ErrorCode m_errorCode;

	/// <summary>
	/// Bytes moved so far. Uploads add to it as well, and the worker thread writes it while callers
	/// read it through downloadSize.
	/// </summary>
	private long m_downloadSize;
	/// <summary>
	/// Only the upload paths set this, from the size of the source.
	/// </summary>
	private long m_totalSize;

	public State state{get{ return m_state; }}
	public ErrorCode errorCode{get{ return m_errorCode; }}

	public long downloadSize{get{ return m_downloadSize; }}
	public long totalSize{get{ return m_totalSize; }}

	public MyFTP()
	{
	}

	public static MyFTP Download(string ip, string path, string file, string user, string password)
	{
		return Start(ip, path, file, user, password, true);
	}

	public static MyFTP Upload(string ip, string path, string file, string user, string password)
	{
		return Start(ip, path, file, user, password, false);
	}

	public static MyFTP UploadContent(string ip, string path, string content, string user, string password)
	{
		return Start(ip, path, content, user, password, false, true);
	}

	private static MyFTP Start(string ip, string path, string param, string user, string password, bool bDownload, bool bContent = false)
	{
		MyFTP myFTP = new MyFTP ();
		string ftpHead = "ftp://";
		if (!ip.StartsWith (ftpHead, true, null)) ip = ftpHead + ip;
		ip = ip.TrimEnd (MyFTP.FILE_SEPARATOR.ToCharArray());
		path = path.TrimStart (MyFTP.FILE_SEPARATOR.ToCharArray());
		MyFTP.FTPCallback call = bDownload ? new MyFTP.FTPCallback(myFTP.download):new MyFTP.FTPCallback(myFTP.upload);
		// bContent takes precedence over bDownload.
		call = bContent ? new MyFTP.FTPCallback(myFTP.uploadContent) : call;
		// The transfer runs off the calling thread, so the returned handle is still in the
		// Downloading state and callers have to poll state.
		System.Threading.Thread ta = new System.Threading.Thread(delegate ()
		{
			call(ip, path, param, user, password);
		});
		ta.Start();
		return myFTP;
	}

	private void download(string ip, string path, string file, string user, string password)
	{
		try {
			FtpWebRequest reqFTP = FtpWebRequest.Create(ip + "/" + path) as FtpWebRequest;
			reqFTP.Credentials = new NetworkCredential(user, password);
			reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
			reqFTP.UseBinary = true;
			using (Stream ftpStream = reqFTP.GetResponse ().GetResponseStream ())
			{
				// The folder is created and any old file removed first, because each flush below
				// reopens the file with OpenWrite.
				Directory.CreateDirectory (Path.GetDirectoryName (file));
				File.Delete (file);
				byte[] buffer = new byte[MyFTP.SIZE];
				// Flushing happens once Position reaches BUFFER_SIZE, so the extra SIZE bytes of
				// room let one more chunk be appended when Position is just below that limit.
				ByteArray bytes = new ByteArray (MyFTP.BUFFER_SIZE + MyFTP.SIZE);
				// File offset where the next flush begins; it grows by each flushed amount.
				long seek = 0;
				int totalSize = 0;
				do{
					totalSize = ftpStream.Read (buffer,0,SIZE);
					m_downloadSize += totalSize;
					bytes.WriteBytes (buffer, 0, totalSize);
					// Writes when the buffer is full, or when Read returned 0 with bytes still
					// pending. For example, a 5,000,000-byte file is written as 4,096,000 bytes
					// and then 904,000 bytes at the end.
					if (bytes.Position >= MyFTP.BUFFER_SIZE || (totalSize == 0 && bytes.Position > 0))
					{
						using (FileStream fs = File.OpenWrite (file))
						{
							// Each flush opens a fresh stream at offset 0, so seeking by seek puts
							// this block after the blocks already written.
							fs.Seek (seek, SeekOrigin.Current);
							fs.Write (bytes.Data, 0, bytes.Position);
							seek += bytes.Position;
							bytes.Position = 0;
						}
					}
				}while(totalSize>0);
			}
			m_state = State.Successful;
		}catch(System.Exception e) {
			m_state = State.Failed;
			if (e is IOException) m_errorCode = ErrorCode.Error_Storage;
			else m_errorCode = ErrorCode.Error_Net;
		}
	}

	private void upload(string ip, string path, string file, string user, string password)
	{
		try {
			// Parent folders are made first; errors there are ignored, so an existing folder does
			// not stop the upload.
			createDir (ip, path, user, password);

			FtpWebRequest reqFTP = FtpWebRequest.Create(ip + "/" + path) as FtpWebRequest;
			reqFTP.Credentials = new NetworkCredential(user, password);
			reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
			reqFTP.UseBinary = true;
			using(FileStream stream = File.OpenRead (file))
			{
				// The request length and m_totalSize both come from the local file size before any
				// bytes are sent.
				reqFTP.ContentLength = stream.Length;
				m_totalSize = stream.Length;
				using(Stream ftpStream = reqFTP.GetRequestStream ()){
					byte[] buffer = new byte[MyFTP.BUFFER_SIZE];
					while(true){
						// Copies the file in BUFFER_SIZE pieces until Read returns 0.
						int size = stream.Read (buffer, 0, MyFTP.BUFFER_SIZE);
						m_downloadSize += size;
						if (size > 0)
							ftpStream.Write (buffer, 0, size);
						else
							break;
					}
				}
			}
			m_state = State.Successful;
		}catch(System.Exception e) {
			m_state = State.Failed;
			if (e is IOException) m_errorCode = ErrorCode.Error_Storage;
			else m_errorCode = ErrorCode.Error_Net;
		}
	}

	private void uploadContent(string ip, string path, string content, string user, string password)
	{
		try {
			createDir (ip, path, user, password);

			FtpWebRequest reqFTP = FtpWebRequest.Create(ip + "/" + path) as FtpWebRequest;
			reqFTP.Credentials = new NetworkCredential(user, password);
			reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
			reqFTP.UseBinary = true;
			reqFTP.ContentLength = content.Length;
			m_totalSize = content.Length;
			using(Stream ftpStream = reqFTP.GetRequestStream ()){
				// The text goes out as UTF-8 bytes in a single write, so progress jumps straight
				// to the full byte count.
				byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes (content);
				ftpStream.Write (bytes, 0, bytes.Length);
				m_downloadSize += bytes.Length;
			}
			m_state = State.Successful;
		}catch(System.Exception e) {
			m_state = State.Failed;
			if (e is IOException) m_errorCode = ErrorCode.Error_Storage;
			else m_errorCode = ErrorCode.Error_Net;
		}
	}

	private void createDir(string ip, string path, string user, string password)
	{
		// Sends MakeDirectory for each growing prefix of path except the last segment; for
		// example, a/b/c.txt tries ip/a and then ip/a/b. Every error is swallowed, including the
		// one for a folder that already exists.
		string[] strs = path.Split (MyFTP.FILE_SEPARATOR.ToCharArray ());
		string pathInner = string.Empty;
		for (int i = 0; i < strs.Length - 1; i++) {
			pathInner += "/" + strs [i];
			try {
				FtpWebRequest reqFTP = FtpWebRequest.Create(ip + pathInner) as FtpWebRequest;
				reqFTP.Credentials = new NetworkCredential (user, password);
				// KeepAlive false closes the control connection after each request.
				reqFTP.KeepAlive =false;
				reqFTP.Method = WebRequestMethods.Ftp.MakeDirectory;
				using(FtpWebResponse ftpWebResponse = (FtpWebResponse)reqFTP.GetResponse())
				{
				}
			}catch{
			}
		}
	}
	/// <summary>
	/// Both slash kinds count as separators in every Trim and Split call.
	/// </summary>
	private const string FILE_SEPARATOR="/\\";
}
