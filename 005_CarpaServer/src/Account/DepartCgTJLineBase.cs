/*
 * Sets up a department purchase statistics line page. It decides whether cost prices are masked
 * and publishes a data source that runs one stored procedure with the operator id and unitvalue=3.
 * It also exposes per-field visibility flags for the buyOrder bill, taken from the operator's bill
 * authority.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepartCgTJLineBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string passWordText = string.Empty;
            // Without the check-cost-price limit the page gets "****" to show in place of prices;
            // with the limit the text is empty.
            passWordText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["passWordText"] = passWordText;
            Context["DepartBuyDataSource"] = new DepartBuyDataSource(PageParams);

            // Each flag below is the CanShow result for one field name, so the page can hide the
            // columns this operator may not see.
            OperatorBillAuthority billAutho = new OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            Context["sum_qtyVisible"] = billAutho.CanShow("sum_qty");
            Context["priceVisible"] = billAutho.CanShow("price");
            Context["sum_totalVisible"] = billAutho.CanShow("sum_total");
            Context["sum_taxtotalVisible"] = billAutho.CanShow("sum_taxtotal");
            Context["taxgeVisible"] = billAutho.CanShow("taxge");
            Context["zeropriceqtyVisible"] = billAutho.CanShow("zeropriceqty");
            Context["nqtyVisible"] = billAutho.CanShow("nqty");
        }
    }

    [Serializable]
    public class DepartBuyDataSource : XWDbPagerDataSource
    {
        public DepartBuyDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            queryParams["unitvalue"] = 3;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_DepartmentCGTJLineQuery", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("qty0");
            items.Add("total");
            items.Add("totaltax");
            items.Add("notaxtotal");
            items.Add("nqty");
        }
    }
}
