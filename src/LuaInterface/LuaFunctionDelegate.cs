/*
 * Declares delegates for reading chunks, loading files by name and native callbacks, plus the
 * struct a chunk reader receives by reference.
 */
using System;

namespace LuaInterface
{
    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);
    public delegate byte[] ReadLuaFile(string name);
    public delegate int LuaFunctionCallback(IntPtr luaState);

    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }
}
