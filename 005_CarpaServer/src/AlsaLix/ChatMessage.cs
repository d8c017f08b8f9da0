/*
 * Builds a chat packet's parts from text or raw bytes, and parses a received byte frame back into
 * one, storing the pieces in the base class fields.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlsaLix
{
    /// <summary>
    /// 聊天系统中传输的实际消息内容格式
    /// </summary>
    public class ChatMessage:MessageBase
    {
        public ChatMessage(string senderIP, string reciverIP, string port, ChatMsgType chatMsgType, string content)
        {
            this.senderIP = IPStringToBytes(senderIP);
            this.reciverIP = IPStringToBytes(reciverIP);
            // The port text must parse as a ushort (0 to 65535) and is stored as two bytes in the
            // machine's byte order.
            this.port = BitConverter.GetBytes(ushort.Parse(port));
            this.type = (byte)chatMsgType;
            this.body = UTF8Encoding.UTF8.GetBytes(content);
        }

        public ChatMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte chatMsgType, byte[] content)
        {
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = chatMsgType;
            this.body = content;
        }

        public static ChatMessage ToChatMessage(byte[] data)
        {
            try
            {
                if (data[data.Length - 1] != ConstParameter.SPLIT_CHAR || data[0] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("聊天消息包异常！");

                List<byte> newData = new List<byte>(data);

                // Frame layout: separator, 4 sender IP bytes, 4 receiver IP bytes, 2 port bytes, 1
                // type byte, body, separator; a 20-byte frame therefore yields a 7-byte body (20 -
                // 13).
                return new ChatMessage(newData.GetRange(1, 4).ToArray(), newData.GetRange(5, 4).ToArray(), newData.GetRange(9, 2).ToArray(), newData[11], newData.GetRange(12, newData.Count - 13).ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
