/*
 * Builds and parses a fixed eight-byte packet header. The layout is a separator byte, four bytes
 * of body length, a separator, one byte of message type, and a closing separator. The length is
 * kept as raw bytes and converted to and from int with BitConverter on each access, so both ends
 * must share one byte order. A heartbeat is simply a header whose length is zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace AlsaLix
{
    //包头
    public class HeaderPacket
    {
        public HeaderPacket()
        { }

        public HeaderPacket(int dataLength, MessageType messageType)
        {
            // BitConverter writes in machine byte order, so on a little-endian host a length of 5
            // becomes 05 00 00 00.
            this.dataLength = BitConverter.GetBytes(dataLength);
            this.messageType = (Byte)messageType;
        }
        public HeaderPacket(byte[] dataLength, Byte messageType)
        {
            // The array reference is kept as given; if it holds fewer than four bytes, reading
            // DataLength throws.
            this.dataLength = dataLength;
            this.messageType = messageType;
        }

        public static HeaderPacket CreateHeaderPacket(int dataLength, MessageType messageType)
        {
            return new HeaderPacket(dataLength, messageType);
        }

        public static HeaderPacket CreateHeartBeatPacket()
        {
            // A heartbeat carries no body, so its declared length is 0.
            return new HeaderPacket(0, MessageType.HeartBeat);
        }

        private Byte messageType;

        public int DataLength
        {
            // This decodes with the same BitConverter order that the int constructor and the
            // setter use to encode.
            get { return BitConverter.ToInt32(dataLength, 0); }
            set { dataLength = BitConverter.GetBytes(value); }
        }

        private byte[] dataLength = new byte[4];

        public MessageType MessageType
        {
            get { return (MessageType)messageType; }
            set { messageType = (Byte)value; }
        }

        /// <summary>
        /// 转成包头
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static HeaderPacket ToHeaderPacket(byte[] data)
        {
            try
            {
                // Only offsets 0 and 7 are tested as separators, and the separator at offset 5 is
                // not checked. A buffer shorter than eight bytes throws IndexOutOfRangeException
                // here.
                if (data[0] != ConstParameter.SPLIT_CHAR || data[7] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("该数据包不是包头！");
                // Bytes 1 to 4 are the length and byte 6 is the message type, matching the order
                // GetBytes writes.
                HeaderPacket headerPacket = new HeaderPacket(new List<byte>(data).GetRange(1, 4).ToArray(), data[6]);
                return headerPacket;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 包头转成byte数组
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            List<byte> byteList = new List<byte>();
            try
            {
                byteList.Add(ConstParameter.SPLIT_CHAR);
                // Worked example on a little-endian host: length 5 and type 3 give S 05 00 00 00 S
                // 03 S, where S is SPLIT_CHAR.
                byteList.AddRange(dataLength);
                byteList.Add(ConstParameter.SPLIT_CHAR);
                byteList.Add(messageType);
                byteList.Add(ConstParameter.SPLIT_CHAR);
                return byteList.ToArray();
            }
            catch (Exception)
            {
                return byteList.ToArray();
            }
        }
    }
}
