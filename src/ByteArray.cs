using System;
using System.Buffers.Binary;
using System.Text;

/// <summary>
/// A growing byte buffer with one cursor (Position) for both reads and writes. Numbers are
/// little-endian, the order Protocol.ReceiveProtocol and the text protocol read with BitConverter.
/// A string is an int byte count followed by its UTF-8 bytes.
/// </summary>
public class ByteArray
{
	private byte[] buffer;
	private int length;
	public int Position;

	public ByteArray() : this(64) {}

	public ByteArray(int capacity)
	{
		buffer = new byte[Math.Max(capacity, 16)];
	}

	/// <summary>The bytes written so far (up to the furthest write).</summary>
	public byte[] Data { get { return GetAvailableData(); } }

	public byte[] GetAvailableData()
	{
		byte[] result = new byte[length];
		Buffer.BlockCopy(buffer, 0, result, 0, length);
		return result;
	}

	private Span<byte> Grow(int count)
	{
		if (Position + count > buffer.Length)
			Array.Resize(ref buffer, Math.Max(buffer.Length * 2, Position + count));
		Span<byte> span = new Span<byte>(buffer, Position, count);
		Position += count;
		length = Math.Max(length, Position);
		return span;
	}

	private ReadOnlySpan<byte> Take(int count)
	{
		if (count < 0 || Position + count > length)
			throw new IndexOutOfRangeException("ByteArray: read past the end of the data.");
		ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(buffer, Position, count);
		Position += count;
		return span;
	}

	public void WriteByte(byte value) { Grow(1)[0] = value; }
	public void WriteShort(short value) { BinaryPrimitives.WriteInt16LittleEndian(Grow(2), value); }
	public void WriteInt(int value) { BinaryPrimitives.WriteInt32LittleEndian(Grow(4), value); }
	public void WriteLong(long value) { BinaryPrimitives.WriteInt64LittleEndian(Grow(8), value); }
	public void WriteDouble(double value) { BinaryPrimitives.WriteDoubleLittleEndian(Grow(8), value); }

	public void WriteUTF(string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value);
		WriteInt(bytes.Length);
		WriteBytes(bytes);
	}

	public void WriteBytes(byte[] value) { WriteBytes(value, 0, value.Length); }
	public void WriteBytes(byte[] value, int offset) { WriteBytes(value, offset, value.Length - offset); }
	public void WriteBytes(byte[] value, int offset, int count) { new ReadOnlySpan<byte>(value, offset, count).CopyTo(Grow(count)); }

	public byte ReadByte() { return Take(1)[0]; }
	public short ReadShort() { return BinaryPrimitives.ReadInt16LittleEndian(Take(2)); }
	public int ReadInt() { return BinaryPrimitives.ReadInt32LittleEndian(Take(4)); }
	public long ReadInt64() { return BinaryPrimitives.ReadInt64LittleEndian(Take(8)); }
	public float ReadFloat() { return BinaryPrimitives.ReadSingleLittleEndian(Take(4)); }
	public double ReadDouble() { return BinaryPrimitives.ReadDoubleLittleEndian(Take(8)); }

	/// <summary>Reads count bytes as UTF-8; a fixed-size field ends at its first zero byte.</summary>
	public string ReadUTFBytes(int count)
	{
		string text = Encoding.UTF8.GetString(Take(count));
		int end = text.IndexOf('\0');
		return end < 0 ? text : text.Substring(0, end);
	}
}
