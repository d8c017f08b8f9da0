/*
 * Holds one message record as a plain mutable object: each private field is exposed through a
 * get/set property that stores and returns it with no validation, conversion or change
 * notification. Nothing here fills, saves or sends a message; other code sets the properties and
 * reads them back in any order. A new instance starts with 0 for Id and IsRead, null for BillType
 * and null for every string.
 */
namespace CarpaServer.IMServer
{
    public class MessageNoSocket
    {
        private int id;
        private string title;
        private string content;
        private string billnumberid;
        private string billcode;
        /// <summary>
        /// Nullable, so a message can carry no bill type at all; null is the starting value and is
        /// distinct from 0.
        /// </summary>
        private int? billtype;
        private string senderid;
        private string receiverid;
        private string messagetype;
        /// <summary>
        /// Kept as a string, so no date format is checked or enforced here; whatever text is
        /// assigned comes back unchanged.
        /// </summary>
        private string createdate;
        /// <summary>
        /// An int rather than a bool, so any integer is accepted and returned as is.
        /// </summary>
        private int isread;
        /// <summary>
        /// Sender and receiver addresses are plain strings with no format check.
        /// </summary>
        private string senderip;
        private string receiverip;

        /// <summary>
        /// Every property below follows this pattern: the setter stores the value unchanged and the
        /// getter returns it, so setting and then reading always gives back the assigned value.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public string Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }
        public string BillNumberId
        {
            get
            {
                return this.billnumberid;
            }
            set
            {
                this.billnumberid = value;
            }
        }

        public string BillCode
        {
            get
            {
                return this.billcode;
            }
            set
            {
                this.billcode = value;
            }
        }

        public int? BillType
        {
            get
            {
                return this.billtype;
            }
            set
            {
                this.billtype = value;
            }
        }

        public string SenderId
        {
            get
            {
                return this.senderid;
            }
            set
            {
                this.senderid = value;
            }
        }

        public string ReceiverId
        {
            get
            {
                return this.receiverid;
            }
            set
            {
                this.receiverid = value;
            }
        }

        public string MessageType
        {
            get
            {
                return this.messagetype;
            }
            set
            {
                this.messagetype = value;
            }
        }

        public string CreateDate
        {
            get
            {
                return this.createdate;
            }
            set
            {
                this.createdate = value;
            }
        }

        public int IsRead
        {
            get
            {
                return this.isread;
            }
            set
            {
                this.isread = value;
            }
        }
        public string SenderIp
        {
            get
            {
                return this.senderip;
            }
            set
            {
                this.senderip = value;
            }
        }
        public string ReceiverIp
        {
            get
            {
                return this.receiverip;
            }
            set
            {
                this.receiverip = value;
            }
        }
    }
}
