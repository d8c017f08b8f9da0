/*
 * Serves the currency settings page. Initialize fixes the deleted filter at 0 in the page
 * parameters and then binds a pager source that passes those same parameters to
 * Web_getCurrencyAll. The web methods save one currency through Gp_SaveCurrency and read two
 * single-row settings. Each web method opens its own DbHelper and disposes it when the call ends,
 * so no connection is shared between calls.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class  Ac_CurrencyMannerService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // This is set before the pager source is built, and the source keeps a reference to
            // this parameter object, so every later query sends deleted = 0.
            PageParams["deleted"] = 0;
            Context["CurrencyList"] = new Ac_CurrencyMannerPagerSource(PageParams);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        public void DoUpdate(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The incoming hash goes to the procedure whole, so its keys must match what
                // Gp_SaveCurrency expects. Nothing is returned to the page.
                dbHelper.ExecuteNonQueryProcedure("Gp_SaveCurrency", data);
            }
        }
        /// <summary>
        /// 是否启用外币
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetIsforeigncurrency()
        {
            const string sSQL = "SELECT SubValue FROM sysdata WHERE\tSubName ='isforeigncurrency'";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only the first matching row is returned, so the page gets one SubValue even if
                // the table holds more than one such row.
                return dbHelper.SelectFirstRow(sSQL);
            }
        }

        /// <summary>
        /// 系统级别的外币币种Row
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetSysRow()
        {
            const string sSQL = @"SELECT CId,FullName FROM Ac_Currency WHERE Sysrow=1";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the CId and FullName of the first currency whose Sysrow is 1.
                return dbHelper.SelectFirstRow(sSQL);
            }
        }
        
        
        #region PageSource
        /// <summary>
        /// 币种设置
        /// </summary>
        [Serializable]
        private class Ac_CurrencyMannerPagerSource : XWDbPagerDataSource
        {
            public Ac_CurrencyMannerPagerSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                // The source keeps the page's parameter object itself, so values written into it
                // before a query are sent with that query.
                queryParams = pageParams;
            }
            /// <summary>
            /// 执行数据库查询
            /// </summary>
            /// <param name="dbHelper"></param>
            /// <returns></returns>
            protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
            {
                return dbHelper.ExecuteProcedure("Web_getCurrencyAll", queryParams);
            }
        }
        #endregion

    }
}
