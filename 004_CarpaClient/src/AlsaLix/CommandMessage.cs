/*
 * Builds command messages either from typed fields or from a raw framed packet. The string
 * constructor turns the addresses, port and command type into bytes. ToCommandMessage cuts a
 * packet into the same fields and passes them to the byte constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlsaLix
{
    public class CommandMessage : MessageBase
    {

        public CommandMessage()
        {
        }

        public CommandMessage(string senderIP, string reciverIP, string port, CommandMsgType commandMsgType, byte[] body)
            : base()
        {
            this.senderIP = IPStringToBytes(senderIP);
            this.reciverIP = IPStringToBytes(reciverIP);
            // ushort.Parse throws on text that is not a whole number from 0 to 65535. BitConverter
            // then gives the two port bytes in the machine's byte order.
            this.port = System.BitConverter.GetBytes(ushort.Parse(port));
            this.type = (byte)commandMsgType;
            this.body = body;
        }

        public CommandMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte type, byte[] body)
            : base()
        {
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = type;
            this.body = body;
        }

        /// <summary>
        /// Packet layout: a split char, sender IP in bytes 1–4, receiver IP in 5–8, port in 9–10,
        /// type at 11, then the body from 12 up to the closing split char. A 20-byte packet gives a
        /// 7-byte body, and a packet under 13 bytes makes GetRange throw.
        /// </summary>
        public static CommandMessage ToCommandMessage(byte[] data)
        {
            try
            {
                if (data[0] != ConstParameter.SPLIT_CHAR || data[data.Length - 1] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("命令信息数据包异常！");
                List<byte> list = new List<byte>(data);
                return new CommandMessage(list.GetRange(1, 4).ToArray(),//senderIP
                                          list.GetRange(5, 4).ToArray(),//reciverIP
                                          list.GetRange(9, 2).ToArray(),//port
                                          list[11],//type
                                          list.GetRange(12, list.Count - 13).ToArray()//body
                                          );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
