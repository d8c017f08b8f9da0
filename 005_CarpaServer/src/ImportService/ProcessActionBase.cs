/*
 * Base for import actions: derived classes set ConfigData, the connection and the user id, and
 * callers place the row in SorData and then call Process, which returns an empty string here.
 */
using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    public class ProcessActionBase
    {
        public IHashObject SorData;
        public IHashObject ConfigData;
        private string userID;
        protected string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        private ConnectData conn;
        protected ConnectData ConnectionData
        {
            get { return conn; }
            set { conn = value; }
        }
        public virtual string Process()
        {
            return string.Empty;
        }
    }
}
