/*
 * Event argument for socket events that carries either a data packet or a message string. Each
 * constructor sets one of them and leaves the other null, and both can still be changed through
 * their properties.
 */
using System;

namespace AlsaLix
{
    /// <summary>
    /// Socket事件参数
    /// </summary>
    public class SocketEventArgs : EventArgs
    {
        private object data;
        private string msg;

        /// <summary>
        /// 数据对象
        /// </summary>
        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 错误对象
        /// </summary>
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }


        /// <summary>
        /// Socket事件参数构造函数
        /// </summary>
        /// <param name="data">数据包对象</param>
        public SocketEventArgs(object data)
        {
            this.data = data;
        }

        /// <summary>
        /// Socket事件参数构造函数
        /// </summary>
        /// <param name="msg">消息</param>
        public SocketEventArgs(string msg)
        {
            this.msg = msg;
        }

        public SocketEventArgs()
        { }
    }
}
