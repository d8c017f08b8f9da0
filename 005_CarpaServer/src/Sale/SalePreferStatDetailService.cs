/*
 * Sets up the sales discount statistics detail page, which runs Web_QuerySalePreferStatDetail with
 * the query parameters and the operator ID and totals six money columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SalePreferStatDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty stypeid shows a fixed label for all branches under the user's jurisdiction;
            // any other value has its stype full name looked up.
            this.Context["sfullname"] = this.QueryParams["stypeid"].ToString() == "" ? "所辖分支机构" : AppUtils.GetBaseFullName("stype", this.QueryParams["stypeid"].ToString());
            base.PagerDataSourceName = "SalePreferStatDetailDataSource";
            base.ProcedureName = "Web_QuerySalePreferStatDetail";
            base.SummaryFields = "totalmoney,ntotalmoney,npreferencemoney,npreferencedmoney,preferencemoney,preferencedmoney";
            //供SQL过程调用的参数
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            //定义XWPager所使用的IDbPagerDataProcessor，这个类是参考Carpa.Store.Script.StoreBillLoginDbPagerDataProcessor
            this.PagerDataProcessor = new SalePreferStatDetailXWDbPagerDataProcessor ();
        }
    }

    [Serializable]
    public class SalePreferStatDetailXWDbPagerDataProcessor : Galbenia.XiWa.Script.XWDbPagerDataProcessor
    {
        /// <summary>
        /// Leaves the joined table unchanged after the base join.
        /// </summary>
        protected override void DoAfterJoin(Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table)
        {

        }
    }
}
