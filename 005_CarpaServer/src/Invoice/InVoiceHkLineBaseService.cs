/*
 * Sets up a sales or purchase invoice payment summary page. Initialize registers
 * InvHkLineDataSource and then fills titles and permission masks from the "type" page parameter.
 * The data source adds operator, comment and nType entries to its parameters and passes them all
 * to Web_QueryInVoiceHkLine. Five money columns are totalled.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.XiWa;

namespace CarpaServer.Invoice
{
    [NeedLogin]
    public class InVoiceHkLineBaseService : PageService
    {
        #region PageService 成员

        /// <summary>
        /// 框架页面构造实现函数。
        /// 完成页面的初始化操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["InvHkLineDataSource"] = new InvHkLineDataSource(PageParams);
            SetContext(PageParams);
        }

        /// <summary>
        /// 页面Context赋值
        /// </summary>
        private void SetContext(IHashObject PageParams)
        {
            HashObject Query = new HashObject();
            // startdate and enddate are formatted for display; the data source's query gets them
            // unformatted.
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            // "type" must be present; ToString on a missing value throws.
            string Type = PageParams["type"].ToString();
            Context["cstWidth"] = "1000"; //下拉菜单宽度。
            // Only "sale" gives the sales wording; any other value, including "buy", gives the
            // purchase titles.
            Context["title"] = PageParams["type"].ToString() == "sale" ? "销售" : "采购";
            Context["colTitle"] = PageParams["type"].ToString() == "sale" ? "回款" : "付款";
            Context["type"] = Type;
            Context["obj"] = Query;
            // The mask shows only for "buy" pages viewed without the cost-price permission; sale
            // pages and permitted users get an empty string.
            Context["passWordText"] = ((Limit.LIMIT_CHECKCOSTPRICE == true || Type != "buy") ? "" : "****");    //权限 "****--无权限"
            Context["IfCheckOstprice"] = (Limit.LIMIT_CHECKCOSTPRICE ? "" : "****");//查成本权限：主要为前台显示的作用，具体的权限检查要在点击操作时进行判断
        }

        #endregion
    }

    [Serializable]
    public class InvHkLineDataSource : XWDbPagerDataSource
    {
        public InvHkLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["Comment"] = "";
            // The procedure reads the page's type under the name nType, so it is copied across.
            queryParams["nType"] = queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole parameter map goes to the procedure by name; dbHelper is not used.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryInVoiceHkLine", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalmoney");//	金额
            items.Add("preferencemoney");//优惠
            items.Add("kptotal");//	开票额
            items.Add("skptotal");//	收票额
            items.Add("hktotal");//	回款额
        }
    }
}
