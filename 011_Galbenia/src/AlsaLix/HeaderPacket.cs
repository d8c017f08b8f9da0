/*
 * Builds and parses the fixed 8-byte header that precedes a message. The layout is a separator
 * byte, the four-byte data length, a separator, the message type byte and a final separator. The
 * length is held as raw bytes and converted with BitConverter, so both ends use the machine's byte
 * order. GetBytes writes this layout and ToHeaderPacket reads it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlsaLix
{
    /// <summary>
    /// 传输协议包头类
    /// </summary>
    public class HeaderPacket
    {
        /// <summary>
        /// 协议类型
        /// </summary>
        private byte messageType;
        /// <summary>
        /// 传输数据大小，4字节
        /// </summary>
        private byte[] dataLength = new byte[4];

        /// <summary>
        /// 构造
        /// </summary>
        public HeaderPacket()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        public HeaderPacket(int dataLength, MessageType messageType)
        {
            this.dataLength = BitConverter.GetBytes(dataLength);
            this.messageType = (byte)messageType;
        }
        /// <summary>
        /// 构造
        /// </summary>
        public HeaderPacket(byte[] dataLength, byte messageType)
        {
            // The array is kept as given, not copied, so later changes made by the caller show
            // through DataLength.
            this.dataLength = dataLength;
            this.messageType = messageType;
        }

        /// <summary>
        /// 创建包头
        /// </summary>
        public static HeaderPacket CreateHeaderPacket(int dataLength, MessageType messageType)
        {
            return new HeaderPacket(dataLength, messageType);
        }

        /// <summary>
        /// 创建心跳包
        /// </summary>
        public static HeaderPacket CreateHeartBeatPacket()
        {
            // A heartbeat carries no data, so its length is 0.
            return new HeaderPacket(0, MessageType.HeartBeat);
        }
        /// <summary>
        /// 数据长度
        /// </summary>
        public int DataLength
        {
            get
            {
                // Reads the first four bytes. With the parameterless constructor they are all
                // zero, so the result is 0.
                int result= BitConverter.ToInt32(dataLength, 0);

                return result;
            }
            set
            {
                dataLength = BitConverter.GetBytes(value);
            }
        }

        /// <summary>
        /// 协议类型
        /// </summary>
        public MessageType MessageType
        {
            get
            {
                return (MessageType)messageType;
            }
            set
            {
                messageType = (byte)value;
            }
        }

        #region " 包头转换 "
        /// <summary>
        /// 转换数据包为包头类
        /// </summary>
        public static HeaderPacket ToHeaderPacket(byte[] data)
        {
            try
            {
                // Index 0 and index 7 must hold the separator. Input shorter than eight bytes
                // throws an index error, which reaches the caller through the rethrow.
                if (data[0] != ConstParameter.SPLIT_CHAR || data[7] != ConstParameter.SPLIT_CHAR)
                {
                    throw new Exception("该数据包不是包头！");
                }
                // Bytes 1 to 4 are copied into a new length array and byte 6 becomes the message
                // type, matching the order GetBytes writes.
                HeaderPacket packet =new HeaderPacket( new List<byte>(data).GetRange(1, 4).ToArray<byte>(), data[6]);
                return packet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 转成字节数组
        /// </summary>
        public byte[] GetBytes()
        {
            // A capacity of 8 matches the header size when dataLength holds four bytes.
            List<byte> lstNetPacket = new List<byte>(8);
            lstNetPacket.Add(ConstParameter.SPLIT_CHAR);
            lstNetPacket.AddRange(dataLength);
            lstNetPacket.Add(ConstParameter.SPLIT_CHAR);
            lstNetPacket.Add(messageType);
            lstNetPacket.Add(ConstParameter.SPLIT_CHAR);

            return lstNetPacket.ToArray();
        }
    }
}
