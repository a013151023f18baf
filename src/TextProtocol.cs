/// <summary>
/// Builds a flat byte message in a fixed 512 KiB buffer. The constructor writes name as the first
/// string entry, and each push appends one entry: a type tag byte followed by its value. mOffset
/// counts the bytes used so far. Numbers use BitConverter's platform byte order, and a string is a
/// four-byte length followed by its UTF-8 bytes, so "ab" takes 1 + 4 + 2 = 7 bytes. Writing past
/// the buffer throws, and nothing resets mOffset.
/// </summary>
public class TextProtocol
{
    public byte[] mData;//协议数组
    public int mOffset;//协议偏移位置

    public TextProtocol(string name)
    {
        mData = new byte[1024 * 512];
        mOffset = 0;

        mData[mOffset] = (byte)TextProtocolDataType.TPDT_String;
        mOffset += sizeof(byte);

        byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(name);
        System.Array.Copy(System.BitConverter.GetBytes(strBytes.Length), 0, mData, mOffset, sizeof(int));
        mOffset += sizeof(int);

        System.Array.Copy(strBytes, 0, mData, mOffset, strBytes.Length);
        mOffset += strBytes.Length;
    }

    public void push(int value)
    {
        mData[mOffset] = (byte)TextProtocolDataType.TPDT_Integer;
        mOffset += sizeof(byte);
        System.Array.Copy(System.BitConverter.GetBytes(value), 0, mData, mOffset, sizeof(int));
        mOffset += sizeof(int);
    }

    public void push(float value)
    {
        mData[mOffset] = (byte)TextProtocolDataType.TPDT_Float;
        mOffset += sizeof(byte);
        System.Array.Copy(System.BitConverter.GetBytes(value), 0, mData, mOffset, sizeof(float));
        mOffset += sizeof(float);
    }

    public void push(string value)
    {
        mData[mOffset] = (byte)TextProtocolDataType.TPDT_String;
        mOffset += sizeof(byte);
        byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(value);
        // The stored length is the UTF-8 byte count, not the character count, so "é" is recorded
        // as 2.
        System.Array.Copy(System.BitConverter.GetBytes(strBytes.Length), 0, mData, mOffset, sizeof(int));
        mOffset += sizeof(int);
        System.Array.Copy(strBytes, 0, mData, mOffset, strBytes.Length);
        mOffset += strBytes.Length;
    }
}
