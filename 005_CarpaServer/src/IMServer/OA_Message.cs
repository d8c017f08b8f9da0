/*
 * Holds one message record as a set of string properties: user, creation date, column, article
 * title, id, sender and receiver ids and addresses, and port. Every getter returns string.Empty
 * instead of null, so callers can format or compare any property without a null check, even on a
 * freshly constructed instance. Nothing is parsed or validated; dates, addresses and the port are
 * kept exactly as the text that was assigned. The properties are independent and can be set in any
 * order.
 */
namespace CarpaServer.IMServer
{
    public class OA_Message
    {
        /// <summary>
        /// Backing fields start as null; only the matching getter turns that into an empty string,
        /// so the fields themselves may hold null.
        /// </summary>
        private string username;
        public OA_Message()
        {
            
        }

        public string UserName
        {
            get
            {
                // A null field reads as string.Empty, so an unset value and an explicitly empty
                // one look the same to callers.
                if (username == null)
                {
                    return string.Empty;
                }
                else
                {
                    return username;
                }
            }
            set
            {
                // Assigning null is accepted and simply restores the unset state; the next read
                // yields string.Empty.
                username = value;
            }
        }

        private string createdate;
        /// <summary>
        /// Kept as plain text with no date format enforced, so whatever string is assigned is
        /// returned unchanged.
        /// </summary>
        public string CreateDate
        {
            get
            {
                if (createdate == null)
                {
                    return string.Empty;
                }
                else
                {
                    return createdate;
                }
            }
            set
            {
                createdate = value;
            }
        }

        private string colname;
        public string ColName
        {
            get
            {
                if (colname == null)
                {
                    return string.Empty;
                }
                else
                {
                    return colname;
                }
            }
            set
            {
                colname = value;
            }
        }

        private string articletitle;
        public string ArticleTitle
        {
            get
            {
                if (articletitle == null)
                {
                    return string.Empty;
                }
                else
                {
                    return articletitle;
                }
            }
            set
            {
                articletitle = value;
            }
        }

        private string id;
        public string ID
        {
            get
            {
                if (id == null)
                {
                    return string.Empty;
                }
                else
                {
                    return id;
                }
            }
            set
            {
                id = value;
            }
        }

        private string senderid;
        public string SenderID
        {
            get
            {
                if (senderid == null)
                {
                    return string.Empty;
                }
                else
                {
                    return senderid;
                }
            }
            set
            {
                senderid = value;
            }
        }

        private string reciverid;
        public string ReciverID
        {
            get
            {
                if (reciverid == null)
                {
                    return string.Empty;
                }
                else
                {
                    return reciverid;
                }
            }
            set
            {
                reciverid = value;
            }
        }

        private string senderip;
        /// <summary>
        /// The address text is not checked here; any string is stored and read back as is.
        /// </summary>
        public string SenderIP
        {
            get
            {
                if (senderip == null)
                {
                    return string.Empty;
                }
                else
                {
                    return senderip;
                }
            }
            set
            {
                senderip = value;
            }
        }

        private string reciverip;
        public string ReciverIP
        {
            get
            {
                if (reciverip == null)
                {
                    return string.Empty;
                }
                else
                {
                    return reciverip;
                }
            }
            set
            {
                reciverip = value;
            }
        }

        private string port;
        /// <summary>
        /// Port stays a string, so non-numeric or out-of-range values are not rejected at this
        /// level.
        /// </summary>
        public string Port
        {
            get
            {
                if (port == null)
                {
                    return string.Empty;
                }
                else
                {
                    return port;
                }
            }
            set
            {
                port = value;
            }
        }
    }

}
