/*
 * Shows a discount listing taken from commission data. The page looks up a display name for curId
 * and sets page row settings. It then exposes a StockDisListPagerSource that runs
 * GP_GetProductDiscFromCommission with the page parameters plus the operator id.
 */
using System;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class Js_ProductFbService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            getBase(base.PageParams);
            base.Context["list"] = new StockDisListPagerSource(base.PageParams);
        }

        private void getBase(IHashObject PageParams)
        {
            string type = PageParams.GetValue<string>("type", string.Empty);
            string curId = PageParams.GetValue<string>("curId", string.Empty);
            string fullName = string.Empty;

            // Types "WB" and "SB" treat curId as a unit id; every other type, including an empty
            // one, looks it up as a product.
            if (type == "WB" || type == "SB")
            {
                fullName = AppUtils.GetBaseFullName("btype", curId);
            }
            else
            {
                fullName = AppUtils.GetBaseFullName("ptype", curId);
            }
            base.Context["fullName"] = fullName;
            BaseUtils.InitPageRows(base.Context);
        }
    }

    [Serializable]
    class StockDisListPagerSource : XWDbPagerDataSource
    {
        public StockDisListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("GP_GetProductDiscFromCommission", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            var type = queryParams["type"].ToString();
            // Quantity and total are always summed, but costtotal only for "WB", "WK" and "WJ", so
            // for example "SB" gets no cost sum.
            if (type == "WB"|| type == "WK" || type == "WJ")
            {
                items.Add("costtotal");
            }
        }
    }
}
