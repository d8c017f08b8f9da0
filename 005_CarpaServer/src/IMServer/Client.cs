/*
 * Holds the state kept for one connected chat client: its socket and user info, a fixed receive
 * buffer of ConstParameter.BUFFER_SIZE bytes (64 KB), a list pre-sized to that capacity for
 * gathering received bytes, a length counter and the current packet header. It has no logic of its
 * own, and every field is public.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using AlsaLix;

namespace CarpaServer.IMServer
{
    public class Client
    {
        /// <summary>
        /// 套接子
        /// </summary>
        public Socket Socket;

        /// <summary>
        /// 用户基本信息
        /// </summary>
        public ChatUserInfo UserInfo;

        /// <summary>
        /// 缓冲区
        /// </summary>
        public byte[] Buffer = new byte[ConstParameter.BUFFER_SIZE];

        /// <summary>
        /// 接收包存储List
        /// </summary>
        public List<byte> ReceiveBytes = new List<byte>(ConstParameter.BUFFER_SIZE);

        /// <summary>
        /// 缓冲区日志长度
        /// </summary>
        public int Length = 0;

        /// <summary>
        /// 包头
        /// </summary>
        public HeaderPacket HeaderPacket;
    }
}
