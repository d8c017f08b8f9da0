/*
 * Builds and parses notice packets that carry a chat user's info together with four-byte sender
 * and receiver addresses, a two-byte port and a one-byte notice type. Parsing expects a frame
 * delimited by ConstParameter.SPLIT_CHAR at both ends. The factory methods use the empty address
 * and default port constants and fill the inherited fields through the string constructor. The
 * ChatUserInfo property converts between the raw body bytes and a ChatUserInfo object on every
 * access.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Net.Sockets;
using System.Net;

namespace AlsaLix
{
    /// <summary>
    /// 通知消息体
    /// </summary>
    public class NoticeMessage : MessageBase
    {
        #region 成员函数

        /// <summary>
        /// 从字节数组转换为NoticeMessage
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static NoticeMessage ToNoticeMessage(byte[] data)
        {
            try
            {
                // Both the first and the last byte must be the delimiter; an empty array fails on
                // the index before this check can throw.
                if (data[data.Length - 1] != ConstParameter.SPLIT_CHAR || data[0]!=ConstParameter.SPLIT_CHAR)
                    throw new Exception("提示包异常！");

                List<byte> byteList = new List<byte>(data);
                
                // Layout: byte 0 delimiter, bytes 1-4 sender address, 5-8 receiver address, 9-10
                // port, 11 type, then the body up to the final delimiter. For a 20-byte packet the
                // body is GetRange(12, 7), bytes 12-18, and byte 19 is the end delimiter; 13 bytes
                // is the shortest frame and gives an empty body.
                return new NoticeMessage(byteList.GetRange(1,4).ToArray(),byteList.GetRange(5,4).ToArray(),
                    byteList.GetRange(9, 2).ToArray(),byteList[11],byteList.GetRange(12,byteList.Count-13).ToArray());
            }
            catch (Exception se)
            {
                throw se;
            }

        }

        /// <summary>
        /// 直接生成某类型报文
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static NoticeMessage CreateNoticeMessage(ChatUserInfo userInfo,NoticeMsgType type)
        {
           return new NoticeMessage(ConstParameter.EMPTY_IP,ConstParameter.EMPTY_IP, ConstParameter.DEFAULT_PORT, type, userInfo);
        }

        /// <summary>
        /// 上线提示包
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static NoticeMessage CreateOnLineNoticeMessage(ChatUserInfo userInfo)
        {
            return new NoticeMessage(ConstParameter.EMPTY_IP,ConstParameter.EMPTY_IP,ConstParameter.DEFAULT_PORT,NoticeMsgType.OnLine,userInfo);
        }

        /// <summary>
        /// 下线提示包
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static NoticeMessage CreateOffLineNoticeMessage(ChatUserInfo userInfo)
        {
            return new NoticeMessage(ConstParameter.EMPTY_IP, ConstParameter.EMPTY_IP, ConstParameter.DEFAULT_PORT, NoticeMsgType.OffLine, userInfo);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 最终消息体
        /// </summary>
        public ChatUserInfo ChatUserInfo
        {
            // Decoded from body on every read; the setter replaces body with the new object's
            // bytes.
            get { return ChatUserInfo.ToUserInfo(this.body); }
            set { this.body = value.GetBytes(); }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public NoticeMessage()
        {
        }

        /// <summary>
        /// 主构造 ，从二进制流码生成的构造
        /// </summary>
        /// <param name="senderIP"></param>
        /// <param name="reciverIP"></param>
        /// <param name="port"></param>
        /// <param name="noticeMsgType"></param>
        /// <param name="chatUserInfo"></param>
        public NoticeMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte noticeMsgType, byte[] chatUserInfo)
        {
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = noticeMsgType;
            this.body = chatUserInfo;
        }

        public NoticeMessage(string senderIP, string reciverIP, string port,
            NoticeMsgType noticeMsgType, ChatUserInfo chatUserInfo)
        {
            this.senderIP = IPAddress.Parse(senderIP).GetAddressBytes();
            this.reciverIP = IPAddress.Parse(reciverIP).GetAddressBytes();
            // The port text must parse as an unsigned 16-bit number, so values above 65535 throw;
            // BitConverter then gives two bytes in the machine's byte order.
            this.port = BitConverter.GetBytes(ushort.Parse(port));
            this.type = (byte)noticeMsgType;
            this.body = chatUserInfo.GetBytes();
        }
        #endregion
    }
}
