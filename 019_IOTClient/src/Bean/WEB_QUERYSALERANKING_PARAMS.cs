/*
 * Parameters for WEB_QUERYSALERANKING. ClientDAL.Web_QuerySaleRanking sends them to the
 * Web_QuerySaleRanking procedure, always together with page 1 and a page size of five.
 */
using System;

namespace IOTClient.Bean
{
    class WEB_QUERYSALERANKING_PARAMS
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

        private int date;

        public int Date
        {
            get { return date; }
            set { date = value; }
        }

        private string parid;

        public string Parid
        {
            get { return parid; }
            set { parid = value; }
        }

    }
}
