/*
 * Parameters for the WEB_CONTACTSQUERY command, filled by Json.NET from the request.
 * ClientDAL.Web_ContactsQuery passes every field except Guid and Dbname to the Web_ContactsQuery
 * stored procedure in the database named by Dbname.
 */
using System;

namespace IOTClient.Bean
{
    class WEB_CONTACTSQUERY_PARAMS
    {

        private string guid;

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        private string userid;

        public string Userid
        {
            get { return userid; }
            set { userid = value; }
        }

        private string dbname;

        public string Dbname
        {
            get { return dbname; }
            set { dbname = value; }
        }

        private string stypeid;

        public string Stypeid
        {
            get { return stypeid; }
            set { stypeid = value; }
        }

        private string btypeid;

        public string Btypeid
        {
            get { return btypeid; }
            set { btypeid = value; }
        }
        private string bfullname;

        public string Bfullname
        {
            get { return bfullname; }
            set { bfullname = value; }
        }
        private string qtype;

        public string Qtype
        {
            get { return qtype; }
            set { qtype = value; }
        }


    }
}
