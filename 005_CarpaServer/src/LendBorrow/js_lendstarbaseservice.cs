/*
 * Serves the lend and borrow opening-balance page for logged-in users. Initialize puts a
 * LendPagerSource into the page context, and that source fills its grid from the
 * Web_QueryLendIniNew procedure using the page parameters. The web methods answer yes-or-no
 * questions from the client: an opening flag for a warehouse, whether every SType row has the
 * stypeinicanmodify setting at 1, and whether a product carries goods numbers or a custom item.
 */
namespace CarpaServer.LendBorrow
{
    using Galbenia.Web.Script;
    using CarpaServer.Service;
    using CarpaServer;
    using Galbenia.Web.Ajax;
    using System;
    using System.Data;
    using Galbenia.XiWa.Script;

    [NeedLogin]
    public class Js_LendStarBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["list"] = new LendPagerSource(base.PageParams);
            base.Context["serialVisible"] = AppUtils.CheckCanSerial();

        }
        [WebMethodAttribute]
        [NeedSyncProxy]
        public bool Account(string ktypeid)
        { 
            // Passes the warehouse id to ServiceUtils.GetIniKflag and returns its answer
            // unchanged.
            return CarpaServer.Service.ServiceUtils.GetIniKflag(ktypeid);
        }

        [WebMethodAttribute]
        [NeedSyncProxy]
        public bool GetAllStypeIniInfo()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null scalar here means no stypeinicanmodify setting was found, and the method
                // then returns false whatever the counts are.
                object obj2 = dbHelper.ExecuteScalerSQL("SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify'");
                DataRow row1 = dbHelper.ExecuteFirstRowSQL("SELECT COUNT(U.Value) FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND U.Value='1'");
                DataRow row2 = dbHelper.ExecuteFirstRowSQL("SELECT COUNT(TypeId) FROM dbo.SType WHERE TypeId <> '00000'");
                // Returns true only when the count of settings equal to '1' matches the count of
                // SType rows other than '00000'. For example, 3 against 3 gives true and 2 against
                // 3 gives false. Both counts are compared as strings.
                if (obj2 == null || row1[0].ToString() != row2[0].ToString())
                {
                    return false;
                }
                return true;
            }
        }

        [WebMethodAttribute]
        public bool GoodsNumItemEnable(string ptypeid)
        {
            bool bResult = false;
            bool bTypeResult = false;
            DbHelper dbHelper;
            string sqlstr;

            // The goods-number test runs only when that option is on in the user configuration. It
            // is true when the product row has IfUseGoodsNum=1.
            if (UserConfig.IfUseGoodsNumber)
            {
                sqlstr = "SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE TypeId=@ptypeId AND IfUseGoodsNum=1)";

                dbHelper = AppUtils.CreateDbHelper();
                try
                {
                    dbHelper.AddParameter("@ptypeId", ptypeid);

                    bResult = dbHelper.ExecuteScalerSQL(sqlstr) != null;
                }
                finally
                {
                    if (dbHelper != null)
                    {
                        dbHelper.Dispose();
                    }
                }
            }

            // The custom-item test is reached only when the goods-number test did not succeed and
            // free items are enabled. Each test opens its own DbHelper and disposes it in a
            // finally block.
            if (!bResult)
            {
                if (SysData.IsFreeItem)
                {
                    // A product passes only when customitemid is neither NULL, '' nor '0'.
                    sqlstr = "SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype "
                            + "WHERE typeid=@ptypeId "
                                + "AND customitemid IS NOT NULL "
                                + "AND customitemid NOT IN('','0'))";

                    dbHelper = AppUtils.CreateDbHelper();
                    try
                    {
                        dbHelper.AddParameter("@ptypeId", ptypeid);

                        bTypeResult = dbHelper.ExecuteScalerSQL(sqlstr) != null;
                    }
                    finally
                    {
                        if (dbHelper != null)
                        {
                            dbHelper.Dispose();
                        }
                    }
                }
            }

            // Returns true when either test succeeded.
            return bResult ? bResult : bTypeResult;
        }

    }

    [Serializable]
    class LendPagerSource 
        : XWDbPagerDataSource
    {
        public LendPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters are used directly as the query parameters, so the assignments
            // below are written into them. The operator is forced to the current user, and the
            // btype, ktype and type filters are cleared before every query.
            this.queryParams = pageParams;
            this.queryParams["operatorid"] = UserInfo.UserID;
            this.queryParams["btypeid"] = "";
            this.queryParams["ktypeid"] = "";
            this.queryParams["typeid"] = "";

            this.queryParams.CheckSetValue("Stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs the Web_QueryLendIniNew procedure through AppUtilsFunction with the current
            // query parameters.
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryLendIniNew", this.queryParams);
            
            return table;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The summary row totals the borrow and lend columns and puts a fixed caption in the
            // bfullname column.
            items.Add("borrow");
            items.Add("lend");
            items.Add("bfullname", "合计");
        }
    }
}
