/*
 * Sales detail bill query for the WeChat client. Initialize publishes a WxDzCxDataSource and the
 * bill type list from AppUtils.GetBillTypeList. The data source stamps the operator id, passes the
 * defaults 00000 for btypeid and dtypeid and the user's public handler for etypeid to
 * AppUtils.setDefaultValue, runs Web_QueryWxDzData unchanged and totals quantity, money,
 * preference and completed and uncompleted columns.
 */
using System;
using System.Web;
using System.Web.Services;
using ElreRia.Repair;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Repair{
	/// <summary>
	/// 微信端销售明细单据
	/// </summary>
	[NeedLogin]
    public class WxDzCxService : PageService{

        public override void Initialize()
        {
            base.Initialize();


            Context["WxDzCxDataSource"] = new WxDzCxDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();

        }
    }

    /// <summary>
    /// 单据查询
    /// </summary>
    [global::System.Serializable]
    public class WxDzCxDataSource : XWDbPagerDataSource
    {
        
        public WxDzCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;            
            // queryParams is the page's own parameter object, so the operator id and defaults also
            // appear in PageParams.
            queryParams["OperatorID"] = UserInfo.UserID;

            AppUtils.setDefaultValue(queryParams, "btypeid", "00000");
            AppUtils.setDefaultValue(queryParams, "etypeid", UserInfo.PublicManEty);
            AppUtils.setDefaultValue(queryParams, "dtypeid", "00000");
            
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryWxDzData", queryParams);
        }

        /// <summary>
        /// Lists the result columns totalled in the pager summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("totalmoney");
            items.Add("preferencemoney");
            items.Add("completegoodqty");
            items.Add("completetotal");
            items.Add("nocompletegoodqty");
            items.Add("nocompleteTotal");

        }

    }
}
