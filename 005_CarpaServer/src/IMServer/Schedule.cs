/*
 * Holds the fields of one message passed between a sender and a receiver: ids, names, IP-and-port
 * text, title, content and creation date. Every string property except CreateDate reads back an
 * empty string when unset or set to null, so callers can use those properties without null checks.
 */
using System;

namespace CarpaServer.IMServer
{ 
    public class Schedule
    {
        private string id;
        private string createdate;
        private string senderid;
        private string sendername;
        private string receiverid;
        private string receivername;
        private string title;
        private string content;
        private string senderipandport;
        private string receiveripandport;

        public Schedule()
        { 
        }

        public string SenderIPAndPort
        {
            // Setting null stores null, and only the getter substitutes String.Empty, so the field
            // and the property can differ.
            get { return senderipandport ?? String.Empty; }
            set { senderipandport = value; }
        }

        public string ReceiverIPAndPort
        {
            get { return receiveripandport ?? String.Empty; }
            set { receiveripandport = value; }
        }

        public string ID
        {
            get { return id ?? String.Empty; }
            set { id = value; }
        }

        public string CreateDate
        {
            // Unlike the other properties, CreateDate returns null when unset, and its value is
            // plain text, not a parsed date.
            get { return createdate; }
            set { createdate = value; }
        }

        public string SenderID
        {
            get { return senderid ?? String.Empty; }
            set { senderid = value; }
        }

        public string ReceiverID
        {
            get { return receiverid ?? String.Empty; }
            set { receiverid = value; }
        }

        public string SenderName
        {
            get { return sendername ?? String.Empty; }
            set { sendername = value; }
        }

        public string ReceiverName
        {
            get { return receivername ?? String.Empty; }
            set { receivername = value; }
        }
        

        public string Title
        {
            get { return title ?? String.Empty; }
            set { title = value; }
        }

        public string Content
        {
            get { return content ?? String.Empty; }
            set { content = value; }
        }

    }
}
