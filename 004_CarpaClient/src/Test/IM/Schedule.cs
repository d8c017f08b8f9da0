/*
 * Data holder for a schedule message between a sender and a receiver: ids, names, title, content,
 * a creation date kept as text, and IP-and-port strings for both ends. Every getter returns an
 * empty string instead of null, so callers can read any field without a null check. Setters store
 * whatever they are given, including null.
 */
namespace CarpaClient.Test.IM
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
        //内部
        private string senderipandport;
        private string receiveripandport;

        public Schedule()
        {
        }

        /// <summary>
        /// The getter coalesces null to empty, but the field itself keeps null, so a value set to
        /// null reads back as an empty string.
        /// </summary>
        public string SenderIPAndPort
        {
            get { return this.senderipandport ?? string.Empty; }
            set { this.senderipandport = value; }
        }

        public string ReceiverIPAndPort
        {
            get { return this.receiveripandport ?? string.Empty; }
            set { this.receiveripandport = value; }
        }

        public string ID
        {
            get { return this.id ?? string.Empty; }
            set { this.id = value; }
        }

        /// <summary>
        /// No date format is enforced; any string is stored as given.
        /// </summary>
        public string CreateDate
        {
            get { return this.createdate ?? string.Empty; }
            set { this.createdate = value; }
        }

        public string SenderID
        {
            get { return this.senderid ?? string.Empty; }
            set { this.senderid = value; }
        }

        public string ReceiverID
        {
            get { return this.receiverid ?? string.Empty; }
            set { this.receiverid = value; }
        }

        public string SenderName
        {
            get { return this.sendername ?? string.Empty; }
            set { this.sendername = value; }
        }

        public string ReceiverName
        {
            get { return this.receivername ?? string.Empty; }
            set { this.receivername = value; }
        }

        public string Title
        {
            get { return this.title ?? string.Empty; }
            set { this.title = value; }
        }

        public string Content
        {
            get { return this.content ?? string.Empty; }
            set { this.content = value; }
        }
    }
}
