/*
 * Serves a page that lists print records and lets the client check or clear them per bill.
 * Initialize puts a PrintRecordDataSource into the context. That source calls Web_PrintRecord
 * either in summary mode with fixed keys or with the bill type, number and state from the query
 * parameters. A static helper deletes a bill's PrintRecord rows, and a web method counts the rows
 * that match a bill type, number and state.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class PrintRecordService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PrintRecordDataSource"]=new PrintRecordDataSource(PageParams);
        }

        public static int DeletePrintInfo(object billType, object billNumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "DELETE FROM PrintRecord WHERE BillType=@billType AND BillNumberId=@billNumberId";
                dbHelper.AddParameter("@billType", billType);
                dbHelper.AddParameter("@billNumberId", billNumberId);
                // The count ExecuteNonQuerySQL reports is returned to the caller. It is 0 when the
                // bill has no print record.
                return dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        [WebMethod]
        public int selectRecord(string inBilltype, string inBillnumberid, string inBillState)
        {
            int cnt = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select count(BillNumberId) FROM PrintRecord WHERE BillType=@billType AND BillNumberId=@billNumberId AND BillState=@BillState";
                dbHelper.AddParameter("@billType", inBilltype);
                dbHelper.AddParameter("@billNumberId", inBillnumberid);
                dbHelper.AddParameter("@BillState", inBillState);

                // The result is 0 when nothing matches, so a caller can test for a count greater
                // than 0 to learn whether the bill was printed in that state.
                cnt = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
            }
            return cnt;
        }
    }

    [Serializable]
    public class PrintRecordDataSource : XWDbPagerDataSource
    {
        public PrintRecordDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The current user's ID is added to the same parameter object the page passed in.
            queryParams["chvOperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Summary mode needs the exact string "true". It passes -1 for the bill keys and null
            // for BillState instead of the page's values.
            if (queryParams.GetValue<string>("summary", "") == "true")
            {
                using (DbHelper dbh = AppUtils.CreateDbHelper())
                {
                    dbh.AddParameter("@SUMMARY", "1");
                    dbh.AddParameter("@billnumberid", "-1");
                    dbh.AddParameter("@billtype", "-1");
                    dbh.AddParameter("@BillState", null);

                    return dbh.ExecuteProcedure("Web_PrintRecord");
                }
            }
            // When the page omits billtype or billnumberid, they default to "-1". A missing
            // billstate is passed as null.
            string billtype = queryParams.GetValue<string>("billtype", "-1");
            string billnumberid = queryParams.GetValue<string>("billnumberid", "-1");
            string billstate = queryParams.GetValue<string>("billstate", null);
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                dbh.AddParameter("@SUMMARY", "0");
                dbh.AddParameter("@billnumberid", billnumberid);
                dbh.AddParameter("@billtype", billtype);
                dbh.AddParameter("@BillState", billstate);

                return dbh.ExecuteProcedure("Web_PrintRecord");
            }
        }
    }
    
}
