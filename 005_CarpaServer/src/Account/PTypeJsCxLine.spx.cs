/*
 * Sets up a login-only linear report page whose rows come from the Web_QueryGoodCompleteTotalLine
 * procedure. The service puts into Context the data source, the foreign-currency flag and caption
 * texts chosen from ntype. The data source copies page parameters under the procedure's parameter
 * names, adds the operator id and a fixed ordering, and declares which columns get summary totals.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class PTypeJsCxLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PTypeJsCxLineDataSource"] = new PTypeJsCxLineDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            SetContext(PageParams);
        }
        /// <summary>
        /// 赋值好Context
        /// </summary>
        /// <param name="PageParams"></param>
        private void SetContext(Galbenia.Web.Script.IHashObject PageParams)
        {

            // ntype "0" picks the delivery caption and report name and always shows cost price,
            // while any other value picks the receiving texts. ntype, startdate and enddate must
            // be present, since ToString is called on each.
            if (PageParams["ntype"].ToString() == "0")
            {
                Context["caption"] = "发货";
                Context["repname"] = "商品收款结算分析（线性表）";
                Context["showCostPrice"] = "";
            }
            else
            {
                Context["caption"] = "收货";
                Context["repname"] = "商品付款结算分析（线性表）";
                // An empty string shows the cost price, while "****" hides it from users without
                // LIMIT_CHECKCOSTPRICE.
                Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
            }
            Context["ntype"] = PageParams["ntype"].ToString();
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
        }
    }

    [Serializable]
    public class PTypeJsCxLineDataSource : XWDbPagerDataSource
    {
       public PTypeJsCxLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            //存储过程调用
            this.queryParams["OperatorId"] = UserInfo.UserID;
            // A ptypeid of "00000" is sent as an empty string rather than as that id.
            if (this.queryParams["ptypeid"].ToString() == "00000")
                this.queryParams["ptypeid"] = "";
            // Copies values under the names the procedure expects, and the page's own keys such as
            // btypeid stay alongside them.
            this.queryParams["GBTypeId"] = this.queryParams["btypeid"];
            this.queryParams["QueryType"] = this.queryParams["ntype"];
            this.queryParams["BillTypeId"] = this.queryParams["billtypes"];
            // Rows are ordered by BillDate ascending, and radJs is fixed at 0 for this report.
            this.queryParams["OrderField"] = "BillDate";
            this.queryParams["OrderType"] = "ASC";
            this.queryParams["radJs"] = 0;
            this.queryParams["PUserCode"] = this.queryParams["usercode"];
            this.queryParams["PFullName"] = this.queryParams["fullname"];
        }

       protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryGoodCompleteTotalLine", queryParams);
            return dt;
        }

       public override void AddSummaryItems(SummaryItemCollection items)
       {
           items.Add("qty");
           items.Add("completegoodqty");
           items.Add("uncompletegoodqty");
           items.Add("total");
           items.Add("completetotal");
           items.Add("uncompletetotal");
           // The n-prefixed totals are summed when a currency id cid is given or foreign currency
           // is off. For example, cid=0 with IsForeignCurrency true adds only the six base
           // columns.
           if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
           {
               items.Add("ntotal");
               items.Add("ncompletetotal");
               items.Add("nuncompletetotal");
           }
       }
    }
}
