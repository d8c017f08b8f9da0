/*
 * Plain holder for an offline chat message: its content, sender id, receiver id and message type,
 * each kept in a private field behind a get/set property. The values are not checked or changed
 * anywhere.
 */
using CarpaServer.IM;
using System.Windows;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Web;

namespace CarpaClient.Test.IM
{
    public class OfflineChatMessage
    {
        private string content;
        private string senderid;
        private string receiverid;
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
        public string SenderID
        {
            get
            {
                return senderid;
            }
            set
            {
                senderid = value;
            }
        }
        public string ReceiverID
        {
            get
            {
                return receiverid;
            }
            set
            {
                receiverid = value;
            }
        }
        private string messagetype;//消息类型
        public string MessageType
        {
            get
            {
                return messagetype;
            }
            set
            {
                messagetype = value;
                   
            }
        }
        /// <summary>
        /// The arguments are stored in the order content, sender, receiver, type. Swapping the two
        /// id strings would not be detected, since all four are strings.
        /// </summary>
        public OfflineChatMessage(string content, string senderid, string receiverid, string messagetype)
        {
            this.content = content;
            this.senderid = senderid;
            this.receiverid = receiverid;
            this.messagetype=messagetype;
        }
        /// <summary>
        /// Leaves all four fields null until the properties are set one at a time.
        /// </summary>
        public OfflineChatMessage()
        {
        }
    }
}
