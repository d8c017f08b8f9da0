/*
 * Backs a paged report. Initialize stores a data source built from the page parameters. The source
 * runs QP_Web_carWashCheck with that parameter dictionary and sums washTimetotal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Collections;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class carWashCheckService : Galbenia.Web.Ajax.PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            base.Context["carWashcheckBaseSource"] = new carWashcheckBaseSource(base.PageParams);
        }

    }


    [Serializable]
    internal class carWashcheckBaseSource : XWDbPagerDataSource
    {
        public carWashcheckBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Sort keys default to empty strings only when the caller did not send them, so a
            // supplied sort is kept.
            if (!pageParams.ContainsKey("sortfild")) this.queryParams["sortfild"] = "";
            if (!pageParams.ContainsKey("sorttype")) this.queryParams["sorttype"] = "";
            // OperatorId is always set to the logged-in user, replacing anything the page sent.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole parameter dictionary is passed instead of the given DbHelper. The sort
            // keys and OperatorId set in the constructor are therefore part of what the call
            // receives.
            return AppUtilsFunction.ExecuteProcedure("QP_Web_carWashCheck", queryParams);

        }
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("washTimetotal");
        }
    }

    /// <summary>
    /// 报表数据解析帮助类
    /// </summary>
    internal class carWashcheckDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        public carWashcheckDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return dbHelper.ExecuteProcedure("QP_Web_carWashCheck", new object[] { UserInfo.UserID, queryParams["startdate"],
            queryParams["enddate"], queryParams["etypeid"]});
        }

    }
}
