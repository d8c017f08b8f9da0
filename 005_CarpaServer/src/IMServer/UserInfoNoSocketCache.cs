/*
 * Keeps the IM server's shared in-memory state in static fields, so every caller in the process
 * sees the same objects: a version string, hash-object lists for online, offline and all users, a
 * list of product names, and a table for multi-instance users. Only sameUsersTable is wrapped by
 * Hashtable.Synchronized, and the other collections get no locking here.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.IMServer
{
    public static class UserInfoNoSocketCache
    {
        /// <summary>
        /// 系统版本号
        /// </summary>
        public static string Edition = "";
        /// <summary>
        /// 在线用户信息表
        /// </summary>
        public static IHashObjectList OnlineUsers = new HashObjectList();
        /// <summary>
        /// 用户不在线时，保存用户消息。用户上线后，自动发送消息
        /// </summary>
        public static IHashObjectList OfflineUsers = new HashObjectList();

        public static IHashObjectList allUsers = new HashObjectList();
        /// <summary>
        /// productName 存储在内存中，目的是让IM通讯端提取数据验证，省去提取productName的过程
        /// </summary>
        public static IList<string> productNameList = new List<string>();

        /// <summary>
        /// 此类用户（服务端客户端）属于多开用户，需要marqee使用线程函数处理
        /// </summary>
        public static Hashtable sameUsersTable = Hashtable.Synchronized(new Hashtable());
    }
}
