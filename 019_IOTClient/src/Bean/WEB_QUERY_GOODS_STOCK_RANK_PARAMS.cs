/*
 * Parameters for WEB_QUERY_GOODS_STOCK_RANK. ClientDAL.Web_Query_Goods_Stock_Rank sends Ptypeid,
 * Stypeid, Ktypeid and Userid to the Web_Query_Goods_Stock_Rank procedure in the Dbname database,
 * always asking for page 1 with five rows. Guid is not sent.
 */
using System;

namespace IOTClient.Bean
{
    class WEB_QUERY_GOODS_STOCK_RANK_PARAMS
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
        private string ptypeid;

        public string Ptypeid
        {
            get { return ptypeid; }
            set { ptypeid = value; }
        }
        private string ktypeid;

        public string Ktypeid
        {
            get { return ktypeid; }
            set { ktypeid = value; }
        }
    }
}
