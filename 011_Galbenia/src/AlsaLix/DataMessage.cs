/*
 * Builds and parses the framed byte packets exchanged with IM clients. A packet is a split byte, a
 * 4-byte sender IP, a 4-byte receiver IP, a 2-byte port, one type byte, the body and a closing
 * split byte. ToDataMessage slices these parts out. The three Create methods fill both addresses
 * from EMPTY_IP and the port from DEFAULT_PORT, and differ only in the type byte.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AlsaLix
{
    public class DataMessage : MessageBase
    {
        public byte[] Data //聊天内容
        {
            set { body = value; }
            get { return body; }
        }

        public DataMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte type,byte[] body)
        {
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = type;
            this.body = body;
        }

        #region 数据转换
        /// <summary>
        /// 将数据转化成一个聊天数据结点
        /// </summary>
        /// <param name="data"></param>
        /// <returns>返回转化后的DataMessage</returns>
        public static DataMessage ToDataMessage(byte[] data)
        {
            try
            {
                // Both frame bytes must equal SPLIT_CHAR. An empty array fails first with an index
                // error on data[-1], which is rethrown like any other failure.
                if (data[data.Length - 1] != ConstParameter.SPLIT_CHAR || data[0] != ConstParameter.SPLIT_CHAR)             //判断包头、包尾异常
                    throw new Exception("数据包包异常！");

                List<byte> original = new List<byte>(data);

                // The body runs from index 12 to the byte before the closing split byte, so its
                // length is Count minus 13. Example: a 20-byte packet has a 7-byte body at indexes
                // 12 to 18. Packets shorter than 13 bytes make GetRange throw.
                return new DataMessage(original.GetRange(1, 4).ToArray(),
                                       original.GetRange(5, 4).ToArray(),
                                       original.GetRange(9, 2).ToArray(),
                                       original[11],
                                       original.GetRange(12, original.Count - 13).ToArray()
                                      );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 返回字节形式的IP地址点分制字符串
        /// </summary>
        private static string IPBytesToString(byte[] data)
        {
            string result = "";
            foreach (byte b in data)
            {
                result += b.ToString();
                result += ".";
            }
            // Drops the trailing dot left by the loop, so bytes {1, 2} give "1.2". An empty array
            // leaves nothing to remove, and Remove throws.
            result = result.Remove(result.Length - 1);
            return result;
        }

        /// <summary>
        /// 返回IP地址点分制的字节型中
        /// </summary>
        private static byte[] IPStringToBytes(string ip)
        {
            byte[] result = new byte[4];
            string[] strings = ip.Split('.');
            // Parts fill the array from the front, so "7.8" gives {7, 8, 0, 0}. More than four
            // parts overflow the array, and a part above 255 wraps in the byte cast.
            for (int i = 0; i < strings.Length; i++)
            {
                result[i] = (byte)int.Parse(strings[i].ToString());
            }
            return result;
        }
        #endregion

        #region 创建传送用户端数据
        /// <summary>
        /// 创建用户上下线信息格式
        /// </summary>
        public static DataMessage CreateOnLineUsersDataMessage(byte[] lstusers)
        {
            return new DataMessage(IPStringToBytes(ConstParameter.EMPTY_IP),
                                   IPStringToBytes(ConstParameter.EMPTY_IP),
                                   BitConverter.GetBytes(ushort.Parse(ConstParameter.DEFAULT_PORT))
                                   , 0     //在线用户类型
                                   , lstusers);
        }

        public static DataMessage CreateOffLineUsersDataMessage(byte[] lstusers)
        {
            return new DataMessage(IPStringToBytes(ConstParameter.EMPTY_IP),
                                   IPStringToBytes(ConstParameter.EMPTY_IP),
                                   BitConverter.GetBytes(ushort.Parse(ConstParameter.DEFAULT_PORT))
                                   , 2     //离线用户类型
                                   , lstusers);
        }

        /// <summary>
        /// 发送离线消息
        /// </summary>
        public static DataMessage CreateOffLineChatMessage(byte[] lstusers)
        {
            return new DataMessage(IPStringToBytes(ConstParameter.EMPTY_IP),
                                   IPStringToBytes(ConstParameter.EMPTY_IP),
                                   BitConverter.GetBytes(ushort.Parse(ConstParameter.DEFAULT_PORT))
                                   , 3     //离线消息类型
                                   , lstusers);
        }
        #endregion
    }
}
