/*
 * Reads a user's repair stock settings, checks whether a bill type may move stock, fetches a
 * store's stock quantity or amount for a prior period, and tests whether a base record is inside
 * the current user's management scope. Each overload without a DbHelper opens one through
 * AppUtils.CreateDbHelper, disposes it after a single call and forwards to the overload that takes
 * a DbHelper, so a caller that already holds a helper can reuse it. The user always comes from
 * UserInfo.UserID. The store comes from UserInfo.StypeID wherever the caller does not supply one.
 * Parameters are added to the helper just before the query that consumes them.
 */
using System;
using CarpaServer;
using Galbenia.Web.Script;
using System.Data;

namespace ElreRia.Repair
{
    /// <summary>
    /// 维修工具类
    /// </summary>
    public class RepairUtils
    {
        #region 用户维修用料配置
        /// <summary>
        /// 读取用户维修、服务用料配置
        /// </summary>
        /// <returns></returns>
        public static DataRow GetUserWxStockConfig()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetUserWxStockConfig(db);
            }
        }

        /// <summary>
        /// 读取用户维修、服务用料配置
        /// </summary>
        /// <returns></returns>
        public static DataRow GetUserWxStockConfig(DbHelper db)
        {
            // Settings are keyed by the logged-in user's ID alone, and only the first matching row
            // of Wx_StockTotalConfig is returned.
            db.AddParameter("@etypeid", UserInfo.UserID);
            DataRow row = db.ExecuteFirstRowSQL("select * from Wx_StockTotalConfig where etypeid=@etypeid");
            return row;
        }

        /// <summary>
        /// 判断单据类型是否允许出入库
        /// </summary>
        /// <param name="billType"></param>
        public static bool GetUserWxStockConfigBill(int billType)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetUserWxStockConfigBill(db, billType);
            }
        }

        public static bool GetUserWxStockConfigBill(DbHelper db, int billType)
        {
            int r;
            try
            {
                db.AddParameter("@ETypeId", UserInfo.UserID);
                db.AddParameter("@billType", billType);
                // The procedure's return value decides the answer: 0 means the bill type may move
                // stock, and any other value means it may not.
                r = db.ExecuteReturnValueProcedure("Web_QueryUserWxStockConfig");
            }
            catch
            {
                // Any failure while adding parameters or running the procedure is replaced by a
                // new Exception with a fixed message, so callers see that message and not the
                // underlying error.
                throw new Exception("读取用户配置信息失败！");
            }
            if (r == 0)
                return true; ;
            return false;
        }
        #endregion

        #region 获取门店上期库存数量和金额 利用工单修改使用
        /// <summary>
        /// 获取门店上期库存数量和金额 利用工单修改使用
        /// </summary>
        /// <param name="preDate">结存日期</param>
        /// nFlag == 0 返回数量   == 1返回金额
        public static decimal GetPreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, int nFlag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Takes the store from the current user and passes through the overload that sends
                // an empty etypeid.
                return GetPreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, UserInfo.StypeID, nFlag);
            }
        }

        /// <summary>
        /// 获取门店上期库存数量和金额 利用工单修改使用
        /// </summary>
        /// <param name="preDate">结存日期</param>
        /// nFlag == 0 返回数量   == 1返回金额
        public static decimal GetPreDateQtyOrTotal(DbHelper db, string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string stypeid, int nFlag)
        {
            // Passes an empty string as etypeid, so only operator, date, goods, warehouse and
            // store come from the caller.
            return GetStypePreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, "", stypeid, nFlag);
        }

        /// <summary>
        /// 获取门店上期库存数量和金额 利用工单修改使用
        /// </summary>
        /// <param name="preDate">结存日期</param>
        /// nFlag == 0 返回数量   == 1返回金额
        public static decimal GetPreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string etypeid, int nFlag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Same lookup as the store-level call, but with a caller-given etypeid and the
                // current user's store.
                return GetStypePreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, etypeid, UserInfo.StypeID, nFlag);
            }
        }

        /// <summary>
        /// 获取门店上期库存数量和金额 利用工单修改使用
        /// </summary>
        /// <param name="preDate">结存日期</param>
        /// nFlag == 0 返回数量   == 1返回金额
        public static decimal GetStypePreDateQtyOrTotal(string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string etypeid, string stypeid, int nFlag)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return GetStypePreDateQtyOrTotal(db, preDate, chvOperatorId, strPtypeId, strKtypeId, etypeid, stypeid, nFlag);
            }
        }

        /// <summary>
        /// 获取门店上期库存数量和金额 利用工单修改使用
        /// </summary>
        /// <param name="preDate">结存日期</param>
        /// nFlag == 0 返回数量   == 1返回金额
        public static decimal GetStypePreDateQtyOrTotal(DbHelper db, string preDate, string chvOperatorId, string strPtypeId, string strKtypeId, string etypeid, string stypeid, int nFlag)
        {
            decimal qty = 0, total = 0;
            // The procedure arguments are given in the order operator, date, goods, warehouse,
            // employee, store, which differs from the order of this method's own parameters.
            DataTable dt = db.ExecuteProcedure("Gp_GetWxPreDateQtyOrTotal", chvOperatorId, preDate, strPtypeId, strKtypeId, etypeid, stypeid);
            // If several rows come back, the values from the last row win; with no rows both
            // results stay 0. The casts need the qty and total columns to hold decimal values.
            foreach (DataRow row in dt.Rows)
            {
                qty = (decimal)row["qty"];
                total = (decimal)row["total"];
            }
            // nFlag 0 returns the quantity, and any other value returns the amount, not only 1.
            if (nFlag == 0)
                return qty;

            return total;
        }
        #endregion

        #region 个人管理范围信息
        /// <summary>
        /// 个人管理范围基础信息(油料) 注：允许别人维护的信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="dbname"></param>
        /// <param name="addsql"></param>
        /// <returns></returns>
        public static bool IsInUserManagerBaseInfo(string typeid, string dbname, string addsql)
        {
            bool isOk = false;
            string dbFun = "";
            string strSql = "";
            int nisExists = 0;
            // Only these four names select a table function. For any other name dbFun stays empty.
            switch (dbname)
            {
                case "employee":
                    dbFun = "dbo.F_GetManDetailEType";
                    break;

                case "btype":
                    dbFun = "dbo.F_GetManDetailBType";
                    break;

                case "stock":
                    dbFun = "dbo.F_GetManDetailKType";
                    break;

                case "ptype":
                    dbFun = "dbo.F_GetManDetailPType";
                    break;
            }

            // addsql is appended verbatim after the typeid filter, so it must be a valid
            // continuation of the WHERE clause or an empty string.
            strSql = "select count(*) from " + dbFun + "(@etypeid) where typeid=@typeid " + addsql;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeid", UserInfo.UserID);
                // A null typeid is sent as an empty string.
                db.AddParameter("@typeid", typeid ?? "");
                nisExists = db.ExecuteIntSQL(strSql);
            }

            // Exactly one match counts as inside the scope, and zero or several matches return
            // false. For example, a count of 2 gives false.
            if (nisExists == 1)
                return true;

            return isOk;
        }

        /// <summary>
        /// 个人管理范围基础信息(所有的) 
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="dbname"></param>
        /// <param name="addsql"></param>
        /// <returns></returns>
        public static bool IsInUserManagerBaseAllInfo(string typeid, string dbname, string addsql)
        {
            bool isOk = false;
            string dbFun = "";
            string strSql = "";
            int nisExists = 0;
            // This is the same lookup as IsInUserManagerBaseInfo, but each name maps to the
            // matching All variant of the management-scope function.
            switch (dbname)
            {
                case "employee":
                    dbFun = "dbo.F_GetManETypeAll";
                    break;

                case "btype":
                    dbFun = "dbo.F_GetManBTypeAll";
                    break;

                case "stock":
                    dbFun = "dbo.F_GetManKTypeAll";
                    break;

                case "ptype":
                    dbFun = "dbo.F_GetManPTypeAll";
                    break;
            }

            strSql = "select count(*) from " + dbFun + "(@etypeid) where typeid=@typeid " + addsql;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeid", UserInfo.UserID);
                db.AddParameter("@typeid", typeid ?? "");
                nisExists = db.ExecuteIntSQL(strSql);
            }

            // As above, a count of exactly 1 is the only result that returns true.
            if (nisExists == 1)
                return true;

            return isOk;
        }
        #endregion

        
    }
}
