/*
 * Builds and parses command packets in the frame format that MessageBase writes. ToCommandMessage
 * checks that the first and last bytes are the split byte, then slices fixed fields. Bytes 1–4 are
 * the sender, 5–8 the receiver, 9–10 the port and 11 the type; everything from 12 up to the
 * closing byte is the body.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlsaLix
{
    /// <summary>
    /// 控制信息
    /// </summary>
    public class CommandMessage : MessageBase
    {
        public CommandMessage()
        {
            
        }
        /// <summary>
        /// IP strings are converted by IPStringToBytes. The port text is parsed as a ushort and
        /// stored as the two bytes BitConverter produces in the machine's byte order.
        /// </summary>
        public CommandMessage(string senderIP, string reciverIP, string port, CommandMsgType commandMsgType, byte[] body)
        {
            this.senderIP = IPStringToBytes(senderIP);
            this.reciverIP = IPStringToBytes(reciverIP);
            this.port = BitConverter.GetBytes(ushort.Parse(port));
            type = (byte)commandMsgType;
            this.body = body;
        }
        public CommandMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte type, byte[] body)
        {
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = type;
            this.body = body;
        }
        /// <summary>
        /// 从字节数组得到类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static CommandMessage ToCommandMessage(byte[] data)
        {
            try
            {
                if (data[0] != ConstParameter.SPLIT_CHAR || data[data.Length - 1] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("命令信息数据包异常！");
                List<byte> buffer = new List<byte>(data);
                // For a 14-byte packet the body length is 14-13, which is one byte at index 12. A
                // packet shorter than 13 bytes makes GetRange throw.
                CommandMessage command = new CommandMessage(buffer.GetRange(1, 4).ToArray(),
                    buffer.GetRange(5, 4).ToArray(), buffer.GetRange(9, 2).ToArray(),
                    buffer[12-1], buffer.GetRange(13-1, buffer.Count-1-13+1).ToArray());
                return command;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
