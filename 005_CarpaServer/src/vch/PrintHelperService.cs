/*
 * Records and counts bill prints in PrintRecord and reads extra-print allowances from
 * AddPrintCountRecord. The count methods sum PrintCount for one bill and bill type, optionally
 * narrowed by bill state or by the current user, and return 0 when nothing matches. The insert
 * methods add a PrintRecord row stamped with the user, time and client IP. For users other than
 * 00001 who hold a positive allowance on the bill, they also add, in the same batch, a negative
 * allowance row equal to the printed count. Bill type 195 treats state 4 as state 3 both when
 * counting and when storing.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PrintHelperService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 获取某单据打印次数
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetBillPrintCount(string billNumberId, string BillType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", billNumberId);
                dbHelper.AddParameter("@BillType", BillType);
                // ISNULL turns the SUM over no rows into 0, so int.Parse gets 0 rather than an
                // empty value.
                object obj = dbHelper.ExecuteScalerSQL("SELECT ISNULL(SUM(PrintCount),0) FROM PrintRecord WHERE BillNumberId=@BillNumberId AND BillType=@BillType");
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 获取某单据追加打印次数
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetAddPrintCount(string billnumberid, string billtype)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeid", UserInfo.UserID);
                db.AddParameter("@billnumberid", billnumberid);
                db.AddParameter("@billtype", billtype);
                // All grouped columns are fixed by the WHERE, so at most one row comes back. When
                // there is none, the method returns 0.
                IHashObject hash = db.SelectFirstRow("select sum(addprintcount) as addcount from AddPrintCountRecord where billnumberid=@billnumberid and etypeid=@etypeid and billtype=@billtype group by billtype,billnumberid,etypeid");
                return hash == null ? 0 : System.Convert.ToInt32(hash["addcount"]);
            }
        }

        /// <summary>
        /// 插入打印记录(暂时只供打印销售单使用)
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public void InsertPrintRecord(string billType, string billNumberId, int printCount)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "INSERT INTO PrintRecord (BillType,BillNumberId,etypeid,PrintTime,Ip,PrintCount,eFullName) VALUES(@BillType,@BillNumberId,@etypeid,@PrintTime,@Ip,@PrintCount,@eFullName)";
                // A positive allowance appends a second INSERT that records -printCount. For
                // example, printing 2 with an allowance of 3 leaves a net allowance of 1. The
                // check runs on this same helper before the insert's parameters are added.
                if (UserInfo.UserID != "00001" && GetAddPrintCount(billNumberId, billType, dbHelper) > 0)
                    sql += "  INSERT INTO AddPrintCountRecord VALUES(@BillType,@BillNumberId,@etypeid,-@PrintCount)";

                dbHelper.AddParameter("@BillType", billType);
                dbHelper.AddParameter("@BillNumberId", billNumberId);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@PrintTime", DateTime.Now);
                dbHelper.AddParameter("@PrintCount", printCount);
                // The IP comes from the current HTTP request, so these inserts need an active
                // request context.
                HttpRequest Request = HttpContext.Current.Request;
                dbHelper.AddParameter("@Ip", Request.UserHostAddress);
                dbHelper.AddParameter("@eFullName", UserInfo.UserName);

                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 在已有连接上获取某单据追加打印次数
        /// </summary>
        private int GetAddPrintCount(string billnumberid, string billtype, DbHelper db)
        {
            // This is the same query as the public overload, but it runs on the caller's helper
            // and connection and adds its parameters to that helper.
            db.AddParameter("@etypeid", UserInfo.UserID);
            db.AddParameter("@billnumberid", billnumberid);
            db.AddParameter("@billtype", billtype);
            IHashObject hash = db.SelectFirstRow("select sum(addprintcount) as addcount from AddPrintCountRecord where billnumberid=@billnumberid and etypeid=@etypeid and billtype=@billtype group by billtype,billnumberid,etypeid");
            return hash == null ? 0 : System.Convert.ToInt32(hash["addcount"]);
        }

        /// <summary>
        /// 获取某单据某状态打印次数(目前供签批单使用)
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetQpBillPrintCount(string billNumberId, string BillType, int billState)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", billNumberId);
                dbHelper.AddParameter("@BillType", BillType);
                // State 4 of type 195 is counted as state 3, matching how InsertQpBillPrintRecord
                // stores it, so prints in either state share one total.
                if (BillType == "195" && billState == 4)
                    billState = 3;

                dbHelper.AddParameter("@BillState", billState);
                object obj = dbHelper.ExecuteScalerSQL("SELECT ISNULL(SUM(PrintCount),0) FROM PrintRecord WHERE BillNumberId=@BillNumberId AND BillType=@BillType AND BillState=@BillState ");
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 插入打印记录(目前供签批单使用)
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public void InsertQpBillPrintRecord(string billType, string billNumberId, int printCount, int billState)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@BillType", billType);
                dbHelper.AddParameter("@BillNumberId", billNumberId);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@PrintTime", DateTime.Now);
                dbHelper.AddParameter("@PrintCount", printCount);
                HttpRequest Request = HttpContext.Current.Request;
                dbHelper.AddParameter("@Ip", Request.UserHostAddress);
                dbHelper.AddParameter("@eFullName", UserInfo.UserName);

                // The state is stored with the same mapping GetQpBillPrintCount uses when reading.
                if (billType == "195" && billState == 4)
                    billState = 3;

                dbHelper.AddParameter("@BillState", billState);
                dbHelper.ExecuteNonQuerySQL("INSERT INTO PrintRecord (BillType,BillNumberId,etypeid,PrintTime,Ip,PrintCount,eFullName,BillState) VALUES(@BillType,@BillNumberId,@etypeid,@PrintTime,@Ip,@PrintCount,@eFullName,@BillState)");
            }
        }

        /// <summary>
        /// 插入打印记录(暂时只供打印销售单使用)
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public void InsertPrintRecords(string billType, string billNumberIds, int printCount)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Split keeps empty pieces, so a trailing comma produces an extra row with an
                // empty bill number.
                string[] ary = billNumberIds.Split(',');

                // Each id is written as its own batch on one helper, with no transaction. A
                // failure part-way through leaves the earlier rows in place.
                foreach (string billNumberId in ary)
                {
                    string sql = "INSERT INTO PrintRecord (BillType,BillNumberId,etypeid,PrintTime,Ip,PrintCount,eFullName) VALUES(@BillType,@BillNumberId,@etypeid,@PrintTime,@Ip,@PrintCount,@eFullName)";

                    if (UserInfo.UserID != "00001" && GetAddPrintCount(billNumberId, billType, dbHelper) > 0)
                        sql += "  INSERT INTO AddPrintCountRecord VALUES(@BillType,@BillNumberId,@etypeid,-@PrintCount)";

                    dbHelper.AddParameter("@BillType", billType);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    dbHelper.AddParameter("@PrintTime", DateTime.Now);
                    dbHelper.AddParameter("@PrintCount", printCount);

                    HttpRequest Request = HttpContext.Current.Request;
                    dbHelper.AddParameter("@Ip", Request.UserHostAddress);
                    dbHelper.AddParameter("@eFullName", UserInfo.UserName);
                    dbHelper.AddParameter("@BillNumberId", billNumberId);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }

        /// <summary> 导出之前根据用户id，查询此用户该单据的打印总数量 
        /// 
        /// </summary>
        /// <param name="billNumberId">业务单号</param>
        /// <param name="BillType">业务类型</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetUserAllPrintCount(string billNumberId, int BillType)
        {
            // Unlike GetBillPrintCount, this sums only the current user's prints, and it takes
            // BillType as an int.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@BillNumberId", billNumberId);
                dbHelper.AddParameter("@BillType", BillType);

                object obj = dbHelper.ExecuteScalerSQL("SELECT ISNULL(SUM(PrintCount),0) FROM PrintRecord WHERE etypeid=@etypeid AND BillNumberId=@BillNumberId AND BillType=@BillType");
                return int.Parse(obj.ToString());
            }
        }
    }
}
