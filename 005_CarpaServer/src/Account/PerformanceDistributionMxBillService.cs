/*
 * Backs the performance-distribution detail page for one bill. Initialize loads the current split
 * through Web_GetPerformanceDistribute in 'q' mode and the bill's net amount. SaveData first
 * checks that the bill is not reversed and every employee is active. Then it deletes the bill's
 * old split and inserts each posted row through the same procedure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
    /// <summary>
    /// 精细化管理 业绩分配 明细单
    /// </summary>
    public class PerformanceDistributionMxBillService : QP.GridModelService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["pds"] = GetDataSource();
            // Net amount from GetTotalMoney, formatted with two decimals.
            this.Context["totalmoney"] = AppUtils.FormatNumberZeroQty(GetTotalMoney(PageParams.GetValue<string>("billnumberid")), 2);
        }

        public IHashObject GetDataSource()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObject detail = new HashObject();
                // Throws if billnumberid is absent, since ToString is called on the raw parameter.
                db.AddParameter("@billnumberid", PageParams["billnumberid"].ToString());
                IHashObjectList goodsList = db.Select("EXEC Web_GetPerformanceDistribute @billnumberid,'q'");
                detail["detail"] = goodsList;
                return detail;
            }
        }

        /// <summary>
        /// Rows are lists of hash objects with typeid, fullname, proportion, total and comment. All
        /// checks run before anything is deleted.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public int SaveData(string nbillid, string etypeid, IList data)
        {
            int returnValue = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", nbillid);
                // A bill that is missing or whose redword is not 0 counts as reversed and aborts
                // with an exception.
                int haveExitBill = dbHelper.ExecuteIntSQL("select top 1 1  from billindex where billnumberid = @billnumberid and redword = 0");
                if (haveExitBill == 0)
                {
                    throw new Exception("单据已被红冲，请确认！");
                }

                for (int i = 0, len = data.Count; i < len; i++)
                {
                    IHashObject row = (IHashObject)data[i];
                    dbHelper.AddParameter("@etypeid", row["typeid"]);
                    // An employee must exist, not be deleted and have sonnum 0. The first that
                    // fails aborts the save with its fullname.
                    int exitEtypeId = dbHelper.ExecuteIntSQL("select top 1 1 from employee where typeid = @etypeid and deleted = 0 and sonnum = 0");
                    if (exitEtypeId == 0)
                    {
                        throw new Exception(string.Format("职员{0}已经被停用，请确认！", row["fullname"].ToString()));
                    }
                }

                dbHelper.AddParameter("@billnumberid", nbillid);
                // The whole existing split for the bill is removed, then rebuilt from data.
                dbHelper.ExecuteScalerSQL("delete from PerformanceDistribution where billnumberid = @billnumberid");

                for (int i = 0, len = data.Count; i < len; i++)
                {
                    IHashObject row = (IHashObject)data[i];
                    dbHelper.AddParameter("@billnumberid", nbillid);
                    // Mode 'm' here, against 'q' when the split is loaded.
                    dbHelper.AddParameter("@ntype", "m");
                    dbHelper.AddParameter("@etypeid", row["typeid"]);
                    dbHelper.AddParameter("@proportion", row["proportion"]);
                    dbHelper.AddParameter("@total", row["total"]);
                    dbHelper.AddParameter("@comment", row["comment"]);
                    // Records the saving user against each row.
                    dbHelper.AddParameter("@checke", UserInfo.UserID);

                    // Only the last row's return value survives. Empty data deletes the old split
                    // and returns 0.
                    returnValue = dbHelper.ExecuteReturnValueProcedure("Web_GetPerformanceDistribute");
                }
            }
            return returnValue;
        }

        protected override QP.IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            var billHelper = new PerformanceDistributionMxBill(dbHelper);

            return billHelper;
        }

        /// <summary>
        /// 得到销售费
        /// </summary>
        /// <param name="nbillid"></param>
        /// <returns></returns>
        public decimal GetTotalMoney(string nbillid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", nbillid);
                // Net amount is totalmoney minus preferencemoney. Example: 1000 and 50 give 950.
                var row = dbHelper.ExecuteFirstRowSQL("select totalmoney - preferencemoney as totalmoney from billindex where billnumberid = @billnumberid");
                // An unknown bill gives 0 rather than an error.
                if (row == null) return 0;
                return Convert.ToDecimal(row["totalmoney"]);
            }
        }
    }
}
