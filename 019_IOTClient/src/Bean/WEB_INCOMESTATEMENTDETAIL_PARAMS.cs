/*
 * Parameters for WEB_INCOMESTATEMENTDETAIL, deserialized from the request.
 * ClientDAL.Web_IncomeStatementDetail sends them as @OperatorID, @StypeID, @Qtype and @detialType
 * to that procedure in the Dbname database. Guid is not sent.
 */
using System;

namespace IOTClient.Bean
{
    class WEB_INCOMESTATEMENTDETAIL_PARAMS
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

        /// <summary>
        /// Declared as int, so a JSON value Json.NET cannot turn into a number makes the whole
        /// command fail with errCode 2. An absent field leaves it 0.
        /// </summary>
        private int qtype;

        public int Qtype
        {
            get { return qtype; }
            set { qtype = value; }
        }

        private string detailType;

        public string DetailType
        {
            get { return detailType; }
            set { detailType = value; }
        }

    }
}
