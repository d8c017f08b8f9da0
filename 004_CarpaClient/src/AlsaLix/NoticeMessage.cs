/*
 * A notice is a MessageBase whose body carries a serialized ChatUserInfo and whose type byte holds
 * a NoticeMsgType value. It can be built from already-split byte fields, from text fields, or
 * through factories that fill both addresses and the port with ConstParameter defaults.
 * ToNoticeMessage splits a received packet back into fields using the fixed offsets that
 * MessageBase.GetBytes writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

namespace AlsaLix
{
    /// <summary>
    /// NoticeMessage 消息体 的摘要说明

    /// </summary>
    public class NoticeMessage : MessageBase
    {
        // Summary:
        // 获取或设置消息体，将ChatUserInfo序列化成byte[]
        public ChatUserInfo ChatUserInfo
        {
            // Each read decodes the current body bytes through ChatUserInfo.ToUserInfo, and each
            // write replaces the whole body, so assigning null throws on GetBytes.
            get { return ChatUserInfo.ToUserInfo(body); }
            set { body = value.GetBytes(); }
        }

        public NoticeMessage() { }

        public NoticeMessage(byte[] senderIP, byte[] reciverIP, byte[] port, byte noticeMsgType, byte[] chatUserInfo)
        {
            // The arrays are stored as given without a length check, so callers must pass four-,
            // four- and two-byte arrays for GetBytes to produce the layout ToNoticeMessage
            // expects.
            this.senderIP = senderIP;
            this.reciverIP = reciverIP;
            this.port = port;
            this.type = noticeMsgType;
            body = chatUserInfo;
        } 

        public NoticeMessage(string senderIP, string reciverIP, string port, NoticeMsgType noticeMsgType, ChatUserInfo chatUserInfo)
        {
            // IPAddress.Parse also accepts IPv6 text, which yields 16 bytes and would shift every
            // later offset, so only IPv4 strings fit the packet layout.
            this.senderIP = IPAddress.Parse (senderIP).GetAddressBytes();
            this.reciverIP = IPAddress.Parse(reciverIP).GetAddressBytes();
            // ushort.Parse throws for port text outside 0 to 65535.
            this.port = BitConverter.GetBytes(ushort.Parse(port));
            this.type =(byte)noticeMsgType;
            body = chatUserInfo.GetBytes();
        }

        /// <summary>
        /// 将byte[]转换为NoticeMessage 类
        /// </summary>
        /// <param name="data">数据包</param>
        /// <returns></returns>
        public static NoticeMessage ToNoticeMessage(byte[] data)
        {
            try
            {
                // Both ends must be the separator byte that GetBytes writes, otherwise the packet
                // is rejected.
                if (data[data.Length - 1] != ConstParameter.SPLIT_CHAR || data[0] != ConstParameter.SPLIT_CHAR)
                    throw new Exception("提示包异常！");
                List<byte> dataList = new List<byte>(data);
                // Sender is at 1–4, receiver at 5–8, port at 9–10, type at 11, and the body runs
                // from 12 to the byte before the closing separator. A 20-byte packet gives a
                // 7-byte body (20 − 13), and anything shorter than 13 bytes makes GetRange throw.
                return new NoticeMessage(dataList.GetRange(1, 4).ToArray(), dataList.GetRange(5, 4).ToArray(), dataList.GetRange(9, 2).ToArray(), dataList[11], dataList.GetRange(12, dataList.Count - 13).ToArray());
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 創建一個提示訊息包
        /// </summary>
        /// <param name="userInfo">用戶信息包</param>
        /// <param name="type">上下線消息</param>
        /// <returns></returns>
        public static NoticeMessage CreateNoticeMessage(ChatUserInfo userInfo, NoticeMsgType type)
        {
            // The caller chooses the notice type here, while the two factories below fix it to
            // OnLine or OffLine; all three leave routing fields at the ConstParameter defaults.
            return new NoticeMessage(ConstParameter.EMPTY_IP, ConstParameter.EMPTY_IP, ConstParameter.DEFAULT_PORT, type, userInfo);
        }

        /// <summary>
        /// 創建一個上線訊息包
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static NoticeMessage CreateOnLineNoticeMessage(ChatUserInfo userInfo)
        {
            return new NoticeMessage(ConstParameter.EMPTY_IP, ConstParameter.EMPTY_IP, ConstParameter.DEFAULT_PORT, NoticeMsgType.OnLine, userInfo);
        }
        /// <summary>
        /// 創建一個下線訊息包
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public static NoticeMessage CreateOffLineNoticeMessage(ChatUserInfo userInfo)
        {
            return new NoticeMessage(ConstParameter.EMPTY_IP, ConstParameter.EMPTY_IP, ConstParameter.DEFAULT_PORT, NoticeMsgType.OffLine, userInfo);
        }


    }
}
