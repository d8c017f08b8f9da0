/*
 * Parameters for WEB_QUERY_OADATA. Only Dbname is used, to pick the database whose OA_PublicDB
 * table is read.
 */
using System;

namespace IOTClient.Bean
{
    class WEB_QUERY_OADATA_PARAMS
    {
        private string guid;

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        private string dbname;

        public string Dbname
        {
            get { return dbname; }
            set { dbname = value; }
        }
    }
}
