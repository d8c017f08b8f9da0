/*
 * Event arguments that carry either any data object or a text message; each constructor fills only
 * one of the two, and the other stays null until its setter is used.
 */
using System;

namespace AlsaLix
{
    public class SocketEventArgs : EventArgs
    {
        private object data;
        private string msg;

        #region properties

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        #endregion

        #region constructor
        public SocketEventArgs(object data)
        {
            this.data = data;
        }

        public SocketEventArgs(string msg)
        {
            this.msg = msg;
        }

        public SocketEventArgs()
        { }

        #endregion

    }
}
