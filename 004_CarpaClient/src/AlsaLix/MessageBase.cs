/*
 * Holds the header fields of a peer message and writes them into one framed packet. The packet is
 * a separator byte, four sender IPv4 bytes, four receiver IPv4 bytes, two port bytes, one type
 * byte, the body, then a closing separator, so the body always starts at offset 12. The string
 * properties convert between dotted text and these fixed byte fields. Derived classes such as
 * NoticeMessage fill the protected fields directly and read packets back using the same offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlsaLix
{
    // Summary:
    // 基础消息类，用于编解码，构造，和ChatMessage、NoticeMessage
    public class MessageBase
    {
        protected byte[] senderIP = new byte[4];
        protected byte[] reciverIP = new byte[4];
        protected byte[] port = new byte[2];
        protected byte type;
        protected byte[] body;

        // Summary:
        // 发送者真实ip
        public string SenderIP
        {
            get { return senderIP != null ? IPBytesToString(senderIP).Replace('\0', ' ').TrimEnd() :string.Empty; }
            set { this.senderIP = IPStringToBytes(value); }
        }

        // Summary:
        // 接收者ip
        public string ReciverIP
        {
            get { return reciverIP != null ? IPBytesToString(reciverIP).Replace('\0', ' ').TrimEnd() : string.Empty; }
            set { this.reciverIP = IPStringToBytes(value); }
        }

        // Summary:
        // 接收者端口
        public string Port
        {
            // The port uses BitConverter's host byte order in both directions, so "8080" (0x1F90)
            // is stored as 0x90, 0x1F on a little-endian machine and reads back unchanged there;
            // ushort.Parse rejects text outside 0 to 65535.
            get { return BitConverter.ToUInt16(port, 0).ToString(); }
            set { port =BitConverter.GetBytes(ushort.Parse(value)); }
        }

        // Summary:
        //     Get or set type of the message
        public byte Type
        {
            get { return type; }
            set { type = value; }
        }

        // Summary:
        //     Get or set body of the message
        public byte[] Body
        {
            get { return body; }
            set { body = value; }
        }
        // Summary:
        //     Get the byte array of message.
        //
        // Returns:
        //     Byte array of message
        public virtual byte[] GetBytes()
        {
            // If a header field is null, AddRange throws and the catch returns only the bytes
            // gathered so far; a null body adds no bytes, giving a 13-byte packet.
            List<byte> data = new List<byte>();
            try
            {
                //添加分隔符
                data.Add(ConstParameter.SPLIT_CHAR);
                data.AddRange(senderIP);
                data.AddRange(reciverIP);
                data.AddRange(port);
                data.Add(type);
                data.AddRange(body ?? new byte[0]);
                //添加分隔符
                data.Add(ConstParameter.SPLIT_CHAR); 
                return data.ToArray();
            }
            catch (Exception) { return data.ToArray(); }

        }

        // Summary:
        // IP数组转字符串
        protected string IPBytesToString(byte[] data)
        {
            string ip = "";
            foreach (byte b in data)
            {
                ip += b;
                ip += ".";
            }
            ip = ip.Remove(ip.Length - 1);
            return ip;
        }

        // Summary:
        // IP字符串转数组
        protected byte[] IPStringToBytes(string ip)
        {
            byte[] data = new byte[4];
            string[] ips = ip .Split('.');
            for (int i = 0; i < ips.Length; i++)
            {
                // Missing parts stay zero, so "1.2" gives {1, 2, 0, 0}; a fifth part runs past the
                // array and throws, and the byte cast keeps only the low eight bits, turning 256
                // into 0.
                data[i] = (byte)int.Parse(ips[i]);
            }
            return data;
        }
    }
}
