/*
 * Prepares the logged-in goods settlement detail page by putting a report data source, the foreign
 * currency flag and display text into Context. Whether ntype is "0" selects delivery or receipt
 * wording.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{
    [NeedLogin]
    public class PTypeJsCxDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source adds keys such as OperatorId and OrderField to this same PageParams
            // object, so SetContext reads a hash that already holds them.
            Context["PTypeJsCxDetailDataSource"] = new PTypeJsCxDetailDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;//外币是否启用

            SetContext(PageParams);
        }
        
       private void SetContext(IHashObject PageParams)
       {
           if (PageParams["ntype"].ToString() == "0")
           {
               Context["caption"] = "发货";
               Context["repname"] = "商品收款结算分析（明细表）";
               Context["showCostPrice"] = "";
           }
           else
           {
               Context["caption"] = "收货";
               Context["repname"] = "商品付款结算分析（明细表）";
               // Only the receipt branch can mask cost prices, with asterisks, and only when the
               // user lacks the cost price permission.
               Context["showCostPrice"] = (Limit.LIMIT_CHECKCOSTPRICE ? "" : "****"); 
           }
           Context["ntype"] = PageParams["ntype"].ToString();
           Context["startdate"] = PageParams["startdate"].ToString();
           Context["enddate"] = PageParams["enddate"].ToString();
           Context["billTypes"] = AppUtils.GetBillTypeList();
       }
    }
}
