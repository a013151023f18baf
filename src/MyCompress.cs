/*
 * Zips a folder synchronously, and extracts a zip archive on a background thread while the caller
 * polls the returned object. UpZip creates an instance, stores the archive path and target folder,
 * sets Processing and starts a thread running upZip. upZip writes each file entry under the
 * folder, counts it, and ends in Successful or in Failed with Error_Storage. The worker thread
 * writes the fields and the caller reads them through the properties, with no locking.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public class MyCompress
{
    public enum State
    {
        /// <summary>
        /// Processing is 1, so a newly constructed instance has state 0, which matches no member
        /// until UpZip sets it.
        /// </summary>
        Processing = 1,
        Successful,
        Failed
    }

    public enum ErrorCode
    {
        Error_Null,
        Error_Storage
    }

    private State m_state;

    /// <summary>
    /// 解压个数
    /// </summary>
    private int m_count;

    private ErrorCode m_errorCode;

    string zipName;

    string dir;

    public MyCompress()
    {

    }

    public State state { get { return m_state; } }

    public int count { get { return m_count; } }

    public ErrorCode errorCode { get { return m_errorCode; } }


    /// <summary>
    /// Returns without creating anything when dir does not exist, and swallows any exception, so
    /// the caller gets no sign of failure. The true argument makes FastZip include subfolders.
    /// </summary>
    public static void Zip(string zipName,string dir)
    {
        try
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            FastZip fz = new FastZip();
            fz.CreateEmptyDirectories = true;
            fz.CreateZip(zipName, dir, true,string.Empty);
            fz = null;
        }
        catch
        {
            return;
        }
    }

    /// <summary>
    /// Returns at once while extraction runs on its own thread. Poll state until it leaves
    /// Processing, and read count for progress.
    /// </summary>
    public static MyCompress UpZip(string zipName, string dir)
    {
        MyCompress compress = new MyCompress();
        compress.zipName = zipName;
        compress.dir = dir;
        compress.m_state = State.Processing;
        compress.m_count = 0;
        Thread thread = new Thread(compress.upZip);
        thread.Start();

        return compress;
    }

    private void upZip()
    {
        try
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            using (ZipInputStream inStream = new ZipInputStream(File.OpenRead(zipName)))
            {
                ZipEntry theEntry;
                while ((theEntry = inStream.GetNextEntry()) != null)
                {
                    // Entry names are appended to dir with no separator, so dir must end with one,
                    // e.g. "out/" + "a/b.txt". Entries whose full path does not start with dir's
                    // full path are skipped.
                    if (!isUnderDir(dir + theEntry.Name))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(dir + directoryName);
                    }
                    if (!directoryName.EndsWith("//"))
                    {
                        directoryName += "//";
                    }
                    if (fileName != string.Empty)
                    {
                        // Deleting first means an existing file of the same name is replaced.
                        File.Delete(dir + theEntry.Name);
                        using (FileStream streamWriter = File.Create(dir + theEntry.Name))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns only the current entry's bytes and returns 0 at its
                                // end, which ends the loop.
                                size = inStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            m_count++;
                        }
                    }
                }
                // Reached only when every entry was read without an exception.
                m_state = State.Successful;
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a missing archive, is reported as Error_Storage.
            Debug.LogException(ex);
            m_state = State.Failed;
            m_errorCode = ErrorCode.Error_Storage;
        }
    }

    private bool isUnderDir(string target)
    {
        // A null or empty dir resolves to the current directory.
        string root = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "." : dir);
        string full = Path.GetFullPath(string.IsNullOrEmpty(dir) ? Path.Combine(".", target) : target);
        return full.StartsWith(root, StringComparison.Ordinal);
    }
}
