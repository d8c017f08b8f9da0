/*
 * Holds the fields of a framed message and serializes them in this order: a split byte, four
 * sender IP bytes, four receiver IP bytes, two port bytes, one type byte, the body, and a closing
 * split byte. Properties expose the IPs as dotted text and the port as decimal text, converting on
 * every get and set.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlsaLix
{
    /// <summary>
        /// 报文基类
        /// </summary>
        public class MessageBase
        {
            /// <summary>
            /// 发送者IP
            /// </summary>
            protected byte[] senderIP = new byte[4];
            /// <summary>
            /// 接受者IP
            /// </summary>
            protected byte[] reciverIP = new byte[4];
            /// <summary>
            /// 端口号
            /// </summary>
            protected byte[] port = new byte[2];
            /// <summary>
            /// 消息类型
            /// </summary>
            protected byte type;
            /// <summary>
            /// 包内容
            /// </summary>
            protected byte[] body;

            /// <summary>
            /// 发送者IP
            /// </summary>
            public string SenderIP
            {
                get
                {
                    // A null array yields the empty string instead of throwing.
                    return senderIP != null ? IPBytesToString(senderIP).Replace('\0', ' ').TrimEnd() : string.Empty;
                }
                set
                { senderIP = IPStringToBytes(value); }
            }
            /// <summary>
            /// 接受者IP
            /// </summary>
            public string ReciverIP
            {
                get
                {
                    return reciverIP != null ? IPBytesToString(reciverIP).Replace('\0',' ').TrimEnd() : string.Empty;
                }
                set
                { reciverIP = IPStringToBytes(value); }
            }
            /// <summary>
            /// 端口号
            /// </summary>
            public string Port
            {
                // Reads the two port bytes with BitConverter in the machine's byte order, the same
                // order the setter writes.
                get
                { return BitConverter.ToUInt16(port,0).ToString(); }
                set
                { port = BitConverter.GetBytes(ushort.Parse(value)); }
            }

            /// <summary>
            /// 消息类型
            /// </summary>
            public byte Type
            {
                get { return type; }
                set { type = value; }
            }

            /// <summary>
            /// 包内容
            /// </summary>
            public byte[] Body
            {
                get { return body; }
                set { body = value; }
            }


            /// <summary>
            /// 将类转换成字节数组
            /// </summary>
            /// <returns></returns>
            public virtual byte[] GetBytes()
            {
                // The frame is 13 bytes plus the body length; the parser in CommandMessage relies
                // on this fixed layout.
                List<byte> buffers = new List<byte>();
                try
                {
                    buffers.Add(ConstParameter.SPLIT_CHAR);
                    buffers.AddRange(senderIP);
                    buffers.AddRange(reciverIP);
                    buffers.AddRange(port);
                    buffers.Add(type);
                    buffers.AddRange(body ?? new byte[0]);
                    buffers.Add(ConstParameter.SPLIT_CHAR);
                    return buffers.ToArray();
                }
                catch (Exception )
                {
                    // A null body is written as an empty one; any other failure returns the
                    // partial buffer without the closing split byte.
                    return buffers.ToArray();
                }
            }
            #region 方法
            /// <summary>
            /// 将四字节IP转换成字符类型IP
            /// </summary>
            /// <param name="data">四字节IP</param>
            /// <returns></returns>
            protected string IPBytesToString(byte[] data)
            {
                // Writes each byte in decimal followed by a dot, then drops the final dot; an
                // empty array makes Remove throw.
                string ip = "";
                foreach (byte b in data)
                {
                    ip += b.ToString();
                    ip += ".";
                }
                ip = ip.Remove(ip.Length - 1);
                return ip;
            }
    
            /// <summary>
            /// 将IP从string转换到byte[]
            /// </summary>
            /// <param name="ip">点分格式IP</param>
            /// <returns></returns>
            protected byte[] IPStringToBytes(string ip)
            {
                // Each dot-separated part is parsed and cast to a byte. Fewer than four parts
                // leave the remaining bytes zero, more than four throw IndexOutOfRangeException,
                // and non-numeric text throws FormatException.
                byte[] data = new byte[4];
                string[] ips = ip.Split('.');
                for (int i = 0; i < ips.Length; i++)
                {
                    data[i] = (byte)int.Parse(ips[i].ToString());
                }
                return data;
            }
            #endregion
        }
}
