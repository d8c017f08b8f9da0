/*
 * Loads and saves the current operator's default selections for the retail bill page. On
 * initialization, RetailBillSelInfoService reads the stored defaults through
 * RetailBillSelInfoHelper, which calls GP_RetailBillConfig with flag "1". If nothing is stored, it
 * builds defaults in place. It then publishes them in Context with other configuration flags. Web
 * methods query base info, look up a warehouse's linked stype, and write defaults back through the
 * same procedure with flag "2".
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{

    [NeedLogin]
    public class RetailBillSelInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //获取连接对象
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Employee and department defaults are filled in only when BillEditEmployee is on
                // and the operator ID is not "00001". The same value is read back below as a bool.
                Context["IfChangeEmployee"] = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
                Context["SysDiscount"] = UserConfig.ZekouValue;

                var manager = new RetailBillSelInfoHelper(dbHelper);

                // Null means the procedure returned no rows for this operator, so fresh defaults
                // are built instead.
                var selInfo = manager.GetRetailSelInfo();
                if (selInfo == null)
                {
                    var newSelInfo = new HashObject();
                    newSelInfo["discount"] = UserConfig.ZekouValue;
                    newSelInfo["pricetype"] = null;
                    newSelInfo["btypeid"] = null;
                    newSelInfo["ktypeid"] = null;
                    newSelInfo["etypeid"] = null;
                    newSelInfo["dtypeid"] = null;
                    // A new selection starts with account ID 1 named "现金", while every other type
                    // ID stays null.
                    newSelInfo["atypeid"] = 1;
                    newSelInfo["afullname"] = "现金";
                    newSelInfo["stypeid"] = null;
                    newSelInfo["sfullname"] = null;

                    if ((bool)Context["IfChangeEmployee"])
                    {
                        newSelInfo["etypeid"] = UserInfo.UserID;
                        newSelInfo["efullname"] = UserInfo.UserName;
                        newSelInfo["dtypeid"] = UserInfo.DepartmentID;
                        newSelInfo["dfullname"] = UserInfo.DepartmentName;
                    }
                    Context["selInfo"] = newSelInfo;
                }
                else
                {
                    // The cast is needed to index the stored row by key. A null or empty discount
                    // converts to "", so it is replaced by the configured ZekouValue; a stored "0"
                    // is kept.
                    if (string.IsNullOrEmpty(Convert.ToString(((IDictionary<string, object>)selInfo)["discount"])))
                    {
                        ((IDictionary<string, object>)selInfo)["discount"] = UserConfig.ZekouValue;
                    }
                    Context["selInfo"] = selInfo;
                }

                // The page receives "rtbtype" when BtypeAll is set, otherwise "rtjtype".
                Context["typename"] = UserConfig.BtypeAll ? "rtbtype" : "rtjtype";
            }

        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            //获取连接对象
            using (AppUtils.CreateDbHelper())
            {
                // A DbHelper is opened for the duration of this call but is not passed to
                // BillUtils.QueryBaseInfo.
                return BillUtils.QueryBaseInfo(dbtype, queryCode);
            }

        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryKtypeStype(string ktypeid)
        {
            //获取连接对象
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //查询默认仓库的信息
                dbHelper.AddParameter("@ktypeid", ktypeid ?? string.Empty);
                // A null ktypeid is sent as an empty string, so the query still runs rather than
                // failing on a null parameter.
                IHashObjectList stockResult = dbHelper.Select("select s.fullname as sfullname,k.stypeid from stock k left join stype s on k.stypeid=s.typeid where k.typeid=@ktypeid");
                // Only an exact single match is returned; zero or several rows both give null.
                if (stockResult.Count == 1)
                {
                    return stockResult[0];

                }
                else
                {
                    return null;
                }
            }
        }

        [WebMethod]
        public int SaveSelInfo(HashObject selInfo)
        {
            //获取连接对象
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Flag "2" selects the save branch of the procedure that GetRetailSelInfo reads
                // with flag "1". Only the four type IDs are passed, so discount and names are not
                // saved here.
                dbHelper.AddParameter("@chvFlag", "2");
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@chvBTypeID", selInfo["btypeid"]);
                dbHelper.AddParameter("@chvKTypeID", selInfo["ktypeid"]);
                dbHelper.AddParameter("@chvATypeID", selInfo["atypeid"]);
                dbHelper.AddParameter("@chvETypeID", selInfo["etypeid"]);

                int re = dbHelper.ExecuteReturnValueProcedure("GP_RetailBillConfig");
                return re;

            }

        }

    }

    public class RetailBillSelInfoHelper
    {
        /// <summary>数据库操作</summary>
        protected DbHelper dbHelper;

        /// <summary>构造函数。</summary>
        /// <param name="dbHelper">数据库操作</param>
        public RetailBillSelInfoHelper(DbHelper dbHelper)
        {
            // The helper does not own the DbHelper; the caller's using block disposes it.
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 获取零售开单界面的信息
        /// </summary>
        public IHashObject GetRetailSelInfo()
        {
            //存储过程参数
            dbHelper.AddParameter("@chvFlag", "1");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);

            IHashObjectList rows = dbHelper.ProcedureSelect("GP_RetailBillConfig");
            // When several rows come back, only the first is used.
            if (rows.Count == 0) return null;
            return rows[0];
        }
    }
}
