/*
 * Static helpers that read the current user's stock-amount settings, sum a quantity or amount as
 * of a date, and test whether a base record lies within the user's permission range. Each query
 * has one overload that takes a DbHelper and one that opens its own through
 * AppUtils.CreateDbHelper and disposes it afterwards. Callers already holding a connection should
 * use the DbHelper form. Every check identifies the user by UserInfo.UserID.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// 价格保护单据实用工具函数集。
    /// </summary>
    public class PriceProtectUtils
    {
        public static DataRow GetUserWxStockConfig()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return GetUserWxStockConfig(dbHelper);
            }
        }

        /// <summary>
        /// 获取用户库存优惠配置信息
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static DataRow GetUserWxStockConfig(DbHelper db)
        {
            //获取配置信息
            db.AddParameter("@etypeid", UserInfo.UserID);
            // Only the first matching row is returned, even if the user has several configuration
            // rows.
            DataRow drConfig = db.ExecuteFirstRowSQL("select * from Wx_StockTotalConfig where etypeid=@etypeid");
            return drConfig;
        }

        /// <summary>
        /// 判断当前用户库存金额配置是否允许开单
        /// </summary>
        /// <param name="billType">单据类型</param>
        /// <returns>true允许，false不允许</returns>
        public static bool GetUserWxStockConfigBill(int billType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return GetUserWxStockConfigBill(dbHelper, billType);;
            }
        }

        /// <summary>
        /// 判断当前用户库存金额配置是否允许开单
        /// </summary>
        /// <param name="db"></param>
        /// <param name="billType">单据类型</param>
        /// <returns>true允许，false不允许</returns>
        public static bool GetUserWxStockConfigBill(DbHelper db, int billType)
        {
            int nResult;
            try
            {
                db.AddParameter("@ETypeId", UserInfo.UserID);
                db.AddParameter("@billType", billType);
                nResult = db.ExecuteReturnValueProcedure("Web_QueryUserWxStockConfig");
            }
            catch
            {
                // Any database failure becomes a generic read-failure exception, so an error is
                // never reported as a false result.
                throw new Exception("读取用户配置信息失败！");
            }
            // Only a return value of 0 allows the bill; any other value, for example 1, gives
            // false.
            if (nResult == 0)
                return true;
            else
                return false;
        }
        /// 获取指定指定日期的数量、金额统计值
        /// 未审核的初始单据或单据修改
        public static decimal GetPreDateQtyOrTotal(string preDate,
            string chvOperatorId, string strPtypeId, string strKtypeId, int nFlag)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return GetPreDateQtyOrTotal(dbHelper, preDate, chvOperatorId, strPtypeId, strKtypeId, nFlag);
            }
        }

        /// 获取指定指定日期的数量、金额统计值
        /// 未审核的初始单据或单据修改
        public static decimal GetPreDateQtyOrTotal(DbHelper db, string preDate,
            string chvOperatorId, string strPtypeId, string strKtypeId, int nFlag)
        {
            decimal qty = new decimal(0);
            decimal total = new decimal(0);
            // Arguments are passed by position in the order operator, date, product, stock, which
            // differs from this method's parameter order.
            DataTable dt = db.ExecuteProcedure("Gp_GetWxPreDateQtyOrTotal", new object[] { chvOperatorId, preDate, strPtypeId, strKtypeId });
            // With no rows, both values stay 0. When several rows come back, the values from the
            // last row are the ones returned.
            foreach(DataRow dr in dt.Rows)
            {
                // The unboxing casts need decimal columns; a DBNull value throws
                // InvalidCastException.
                qty = (decimal)dr["qty"];
                total = (decimal)dr["total"];
            }
            // nFlag 0 selects the quantity; any other value, for example 1, selects the total.
            if (nFlag == 0)
                return qty;
            else
                return total;
        }

        /// <summary>
        /// 判断基础资料是否在直接权限中
        /// </summary>
        /// <param name="typeid">基础资料编码</param>
        /// <param name="dbname">数据库名</param>
        /// <param name="addsql">附加查询条件</param>
        /// <returns>true：基础资料编码在直接权限中</returns>
        public static bool IsInUserManagerBaseInfo(string typeid, string dbname, string addsql)
        {
            bool blnExit = false;
            string strFunc = "";
            string strSql = "";
            int AllCnt = 0;
            // dbname selects the table-valued function that lists the user's direct range for
            // employee, btype, stock or ptype records.
            switch (dbname)
            {
                case "employee":
                    strFunc = "dbo.F_GetManDetailEType";
                    break;
                case "btype":
                    strFunc = "dbo.F_GetManDetailBType";
                    break;
                case "stock":
                    strFunc = "dbo.F_GetManDetailKType";
                    break;
                case "ptype":
                    strFunc = "dbo.F_GetManDetailPType";
                    break;
                default:
                    break;
            }
            // addsql is appended as it stands after the typeid filter, so it must begin with a
            // connective such as " and ".
            strSql = "select count(*) from " + strFunc + "(@userid) where typeid=@typeid " + addsql;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@typeid", typeid);
                AllCnt = dbHelper.ExecuteIntSQL(strSql);
            }
            // Only a count of exactly 1 returns true; a count of 0 or more than 1 gives false.
            if (AllCnt == 1)
                return true;
            else
                return blnExit;
        }


        /// <summary>
        /// 判断基础资料是否在权限中
        /// </summary>
        /// <param name="typeid">基础资料编码</param>
        /// <param name="dbname">数据库名</param>
        /// <param name="addsql">附加查询条件</param>
        /// <returns>true：基础资料编码在当前用户的权限中</returns>
        public static bool IsInUserManagerBaseAllInfo(string typeid, string dbname, string addsql)
        {
            bool blnExit = false;
            string strFunc = "";
            string strSql = "";
            int AllCnt = 0;
            // Works like IsInUserManagerBaseInfo but uses the All functions, which cover the
            // user's whole permission range.
            switch (dbname)
            {
                case "employee":
                    strFunc = "dbo.F_GetManETypeAll";
                    break;
                case "btype":
                    strFunc = "dbo.F_GetManBTypeAll";
                    break;
                case "stock":
                    strFunc = "dbo.F_GetManKTypeAll";
                    break;
                case "ptype":
                    strFunc = "dbo.F_GetManPTypeAll";
                    break;
                default:
                    break;
            }
            strSql = "select count(*) from " + strFunc + "(@userid) where typeid=@typeid " + addsql;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@typeid", typeid);
                AllCnt = dbHelper.ExecuteIntSQL(strSql);
            }
            if (AllCnt == 1)
                return true;
            else
                return blnExit;
        }
    }
}
