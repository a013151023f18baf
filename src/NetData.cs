/*
 * Builds one outgoing client packet. A private constructor writes the 2-byte C2S id first. Put*
 * calls then append values in call order, using the encodings of ByteArray. Pack marks the packet
 * as finished and returns the same internal ByteArray; any later Put* call throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CydaVik;

public class NetData
{
    private bool packed = false;
    private ByteArray data = new ByteArray();

    /// <summary>
    /// Only NewNetData can create an instance, so every packet begins with its id.
    /// </summary>
    private NetData(short title)
    {
        data.WriteShort(title);
    }

    public static NetData NewNetData(C2SProtocol protocol)
    {
        return new NetData((short)protocol);
    }

    public void PutByte(byte val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteByte(val);
    }

    public void PutBytes(byte[] val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteBytes(val);
    }

    public void PutBytes(byte[] val, int length)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteBytes(val, 0, length);
    }

    public void PutBytes(ByteArray val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteBytes(val.Data, 0);
    }

    public void PutShort(int val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        // The cast keeps only the low 16 bits, so 70000 is written as 4464.
        data.WriteShort((short)val);
    }

    public void PutInt(int val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteInt(val);
    }

    public void PutLong(long val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteLong(val);
    }

    public void PutDouble(double val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteDouble(val);
    }

    public void PutString(string val)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        data.WriteUTF(val);
    }

    /// <summary>
    /// All int32 lengths are written first, then all UTF-8 bytes, with no count prefix. For
    /// example, ["a","bc"] gives int 1, int 2, then the bytes a, b, c, so the receiver must know
    /// the count already.
    /// </summary>
    public void PutStringList(List<string> list)
    {
        if (packed) { throw new InvalidOperationException("This object have been packed. Please don't put any data into it."); }

        List<byte[]> tempList = new List<byte[]>();
        int listCount = list.Count;
        for (int i = 0; i < listCount; i++)
        {
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(list[i]);
            data.WriteInt(temp.Length);
            tempList.Add(temp);
        }
        for (int i = 0; i < listCount; i++)
        {
            data.WriteBytes(tempList[i]);
        }
    }

    /// <summary>
    /// The returned object is the live buffer, not a copy; the flag blocks only writes made through
    /// NetData.
    /// </summary>
    public ByteArray Pack() { packed = true; return data; }
}
