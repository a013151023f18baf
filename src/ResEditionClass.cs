/*
 * Data holders for the resource list: sResStruct is one file entry, and sResTable holds the first
 * entry as zipRes and the rest in library, keyed by name.
 */
using System.Collections.Generic;

public class sResStruct
{
    public long size = 0;//文件大小
    public string name = string.Empty;//文件名 包括扩展名
    public string path = string.Empty;//相对路径
    public string md5 = string.Empty;
}

public class sResTable
{
    public long totalSize = 0;
    public long downloadSize = 0;
    public sResStruct zipRes = new sResStruct();
    public Dictionary<string, sResStruct> library = new Dictionary<string, sResStruct>();
    public Queue<sResStruct> downloadQueue = new Queue<sResStruct>();
}
