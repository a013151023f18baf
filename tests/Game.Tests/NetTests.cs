using System;
using CydaVik;
using Xunit;

namespace Game.Tests
{
	public class NetTests
	{
		[Fact]
		public void NetDataReadsBackInOrder()
		{
			NetData data = NetData.NewNetData(C2SProtocol.C2S_Logout);
			data.PutByte(7);
			data.PutShort(-2);
			data.PutInt(123456);
			data.PutLong(1L << 40);
			data.PutString("名字");
			ByteArray ba = new ByteArray();
			ba.WriteBytes(data.Pack().GetAvailableData());
			ba.Position = 0;

			Assert.Equal((short)C2SProtocol.C2S_Logout, BitConverter.ToInt16(ba.Data, 0));
			Assert.Equal((short)C2SProtocol.C2S_Logout, ba.ReadShort());
			Assert.Equal(7, ba.ReadByte());
			Assert.Equal(-2, ba.ReadShort());
			Assert.Equal(123456, ba.ReadInt());
			Assert.Equal(1L << 40, ba.ReadInt64());
			Assert.Equal("名字", ba.ReadUTFBytes(ba.ReadInt()));
			Assert.Throws<IndexOutOfRangeException>(() => ba.ReadByte());
		}
	}
}
