/*
 * Holds one message record as ten string properties: user, creation date, column, article title,
 * id, sender and receiver ids and IPs, and a port. Every getter maps a null field to string.Empty,
 * so readers never see null, while setters store whatever is given, null included.
 */
namespace CarpaClient.IM
{
    public class OA_Message
    {       
        /// <summary>
        /// All fields start null and stay so until set; dates, ids, IP addresses and the port are
        /// plain strings with no parsing or format check on assignment.
        /// </summary>
        private string username;
        private string createdate;
        private string colname;
        private string articletitle;
        private string id;
        private string senderid;
        private string reciverid;
        private string senderip;
        private string reciverip;
        private string port;

        public OA_Message()
        {           
        }
        public string UserName
        {
            get { return username?? string.Empty; }
            set { username = value; }
        }
        public string CreateDate
        {
            get { return createdate ?? string.Empty; }
            set { createdate = value; }
        }
        public string ColName
        {
            get { return colname?? string.Empty; }
            set { colname = value; }
        }
        public string ArticleTitle
        {
            get { return articletitle ?? string.Empty; }
            set { articletitle = value; }
        }
        public string ID
        {
            get { return id ?? string.Empty; }
            set { id = value; }
        }
        public string SenderID
        {
            get { return senderid ?? string.Empty; }
            set { senderid = value; }
        }
        public string ReciverID
        {
            get { return reciverid ?? string.Empty; }
            set { reciverid = value; }
        }

        public string SenderIP
        {
            get { return senderip?? string.Empty; }
            set { senderip = value; }
        }

        public string ReciverIP
        {
            get { return reciverip ?? string.Empty; }
            set { reciverip = value; }
        }

        /// <summary>
        /// Port is a string as well, so a caller needing a number has to parse it; an unset port
        /// reads as an empty string.
        /// </summary>
        public string Port
        {
            get { return port ?? string.Empty; }
            set { port = value; }
        }

    }
}
