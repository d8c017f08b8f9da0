/*
 * Serves the order summary page. Initialize puts the page parameters, permission flags, digit
 * settings and two operation lists into Context. It also creates a delayed-query pager data source
 * that calls JMPHPtypeOrderListDataSourceHelper with the same page parameters. The data source
 * adds summary totals for the quantity and amount columns the procedure returns.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer.vch;

namespace CarpaServer.PH
{
    public class JMPHPtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["info"] = PageParams;
            // The data source keeps the same PageParams object, so the helper's "全部" default for
            // ochildfullname is written into these page parameters.
            Context["JMPHPtypeOrderListDataSource"] = new JMPHPtypeOrderListDataSource(base.PageParams);
            // Printing is turned off for JM operators, while enablePrint separately reflects the
            // print permission.
            Context["isEnablePrint"] = !AppUtils.UserInfo.IsJmOperator;
            Context["enablePrint"] = UserLimit.JMSSPDHTJ_DY;
            Context["enableLinkPage"] = UserLimit.JMSDHTJ;
            AppUtils.GetDigits(Context);
            // These operation lists go only to Context. The data source reads Opid1 and Opid3 from
            // the page parameters, not from here.
            Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
            
        }
    }
    /// <summary>
    /// JMPHPtypeOrderListDataSource 的摘要说明
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class JMPHPtypeOrderListDataSource : XWDbPagerDataSource
    {
        public JMPHPtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is what DoQuery passes to the helper on each query.
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            JMPHPtypeOrderListDataSourceHelper helper = new JMPHPtypeOrderListDataSourceHelper(dbHelper); 
            // A new helper is made per query around the DbHelper supplied by the base class.
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // Each name must match a column of FNOrderPtype's summary result to get a total.
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
            items.Add("actualqty");
        }
    }
}
