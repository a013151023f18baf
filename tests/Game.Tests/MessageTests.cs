using System.IO;
using Xunit;

namespace Game.Tests
{
    public class MessageTests
    {
        [Fact]
        public void ProtobufMessageReadsBackByItsMethodName()
        {
            var sent = new rpc.S2C_ActNoticeAdd { mId = 7, mRst = -2 };
            var ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, sent);

            // Protocol.ReceiveProtocol resolves the message type from the name the request carries.
            var type = typeof(rpc.S2C_ActNoticeAdd).Assembly.GetType(sent.ToString());
            var read = (rpc.S2C_ActNoticeAdd)ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(
                new MemoryStream(ms.ToArray()), null, type);

            Assert.Equal(7, read.mId);
            Assert.Equal(-2, read.mRst);
        }
    }
}
