/*
 * Backs a paged report page. Initialize puts into the context a data source built from the page
 * parameters, plus a date-range hint. When the pager queries, the source hands its DbHelper to a
 * helper that runs QP_web_CentChangeLine. The Qty and total columns are summed.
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
    public class CentChangeLineService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["CentLineBaseSource"] = new CentChangeLineBaseSource(base.PageParams);

            // PageParams must hold startdate and enddate; a null value for either makes ToString
            // throw.
            base.Context["hint"] = string.Format("日期：从{0}到{1}",
                base.PageParams["startdate"].ToString(), base.PageParams["enddate"].ToString());
        }

    }

    [Serializable]
    internal class CentChangeLineBaseSource : XWDbPagerDataSource
    {
        public CentChangeLineBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters become the query filters; DoQuery reads them later, not here.
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            CentChangeLineDataSourceHelper helper = new CentChangeLineDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("total");
        }
    }

    /// <summary>
    /// 报表数据解析帮助类
    /// </summary>
    internal class CentChangeLineDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        public CentChangeLineDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are positional, so their order must match the procedure: user id,
            // start date, end date, then the dtypeid, etypeid, btypeid, ktypeid, ptypeid and
            // stypeid filters.
            return dbHelper.ExecuteProcedure("QP_web_CentChangeLine", new object[] { UserInfo.UserID, queryParams["startdate"],
            queryParams["enddate"],
            queryParams["dtypeid"],queryParams["etypeid"],queryParams["btypeid"],queryParams["ktypeid"],
            queryParams["ptypeid"],queryParams["stypeid"]});
        }

    }
}
