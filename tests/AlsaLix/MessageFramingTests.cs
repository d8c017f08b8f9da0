using System;
using AlsaLix;
using Xunit;

namespace Tests.AlsaLix
{
    /// <summary>
    /// The chat channel's packets that client and server share (011_Galbenia/src/AlsaLix): what one
    /// side writes with GetBytes the other reads back field by field.
    /// </summary>
    public class MessageFramingTests
    {
        [Fact]
        public void ChatMessageCrossesTheWireWithItsAddressesPortTypeAndText()
        {
            ChatMessage sent = new ChatMessage("192.168.1.20", "10.0.0.7", "10000", ChatMsgType.Off, "你好, world");

            ChatMessage read = ChatMessage.ToChatMessage(sent.GetBytes());

            Assert.Equal("192.168.1.20", read.SenderIP);
            Assert.Equal("10.0.0.7", read.ReciverIP);
            Assert.Equal("10000", read.Port);
            Assert.Equal((byte)ChatMsgType.Off, read.Type);
            Assert.Equal("你好, world", read.Message);
        }

        [Fact]
        public void ChatMessageWithoutSenderIsSentFromTheReceiverAddress()
        {
            Assert.Equal("10.0.0.7", new ChatMessage("", "10.0.0.7", "10000", ChatMsgType.Instant, "x").SenderIP);
        }

        [Fact]
        public void HeaderPacketCarriesTheBodyLengthAndKind()
        {
            HeaderPacket read = HeaderPacket.ToHeaderPacket(HeaderPacket.CreateHeaderPacket(70000, MessageType.BillMessage).GetBytes());

            Assert.Equal(70000, read.DataLength);
            Assert.Equal(MessageType.BillMessage, read.MessageType);
            Assert.Equal(0, HeaderPacket.ToHeaderPacket(HeaderPacket.CreateHeartBeatPacket().GetBytes()).DataLength);
        }

        [Fact]
        public void OnLineNoticeCarriesTheUserRecordWithItsStateAndAddress()
        {
            ChatUserInfo user = new ChatUserInfo("0001", "张三", "Server=db;") { State = CarpaClient.IM.UserStatus.Busy, IPAndPort = "192.168.1.20:8080" };

            NoticeMessage read = NoticeMessage.ToNoticeMessage(NoticeMessage.CreateOnLineNoticeMessage(user).GetBytes());
            ChatUserInfo readUser = read.ChatUserInfo;

            Assert.Equal((byte)NoticeMsgType.OnLine, read.Type);
            Assert.Equal("0001", readUser.ID.TrimEnd('\0'));
            Assert.Equal("张三", readUser.Name.TrimEnd('\0'));
            Assert.Equal(CarpaClient.IM.UserStatus.Busy, readUser.State);
            Assert.Equal("192.168.1.20:8080", readUser.IPAndPort);
            Assert.Equal("Server=db;", readUser.ConnectionString);
        }

        [Fact]
        public void CommandWithoutBodyCrossesTheWireWithAnEmptyBody()
        {
            byte[] command = new CommandMessage("1.2.3.4", "5.6.7.8", "10000", CommandMsgType.CannotConnectServer, null).GetBytes();

            Assert.Empty(CommandMessage.ToCommandMessage(command).Body);
        }

        [Fact]
        public void PacketsWithoutTheSplitBytesAreRefused()
        {
            byte[] command = new CommandMessage("1.2.3.4", "5.6.7.8", "10000", CommandMsgType.CannotConnectServer, new byte[] { 1, 2 }).GetBytes();
            Assert.Equal(new byte[] { 1, 2 }, CommandMessage.ToCommandMessage(command).Body);

            command[command.Length - 1] = 0;
            Assert.Throws<Exception>(() => CommandMessage.ToCommandMessage(command));
            byte[] header = HeaderPacket.CreateHeartBeatPacket().GetBytes();
            header[0] = 0;
            Assert.Throws<Exception>(() => HeaderPacket.ToHeaderPacket(header));
        }
    }
}
