/*
 * Serves the sales list report page. Initialize puts the date range text, the cost-masking text,
 * the print permission and digit settings into Context, and creates the pager data source. The
 * data source runs UQrySaleListPBDataSourceHelper with the page parameters and defines which
 * columns are totalled.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
    public class UQrySaleListPBService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // startdate and enddate must both be present, because each is converted with ToString.
            // For example, values A and B give "A至B".
            Context["QueryDate"] = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString(); 
            Context["UQrySaleListPBDataSource"] = new UQrySaleListPBDataSource(base.PageParams);
            // Users with the XSPHB_CBCK permission get an empty replacement text. Everyone else
            // gets "****", which the page can show in place of cost values.
            string replaceText = UserLimit.XSPHB_CBCK ? "" : "****";//成本控制
            Context["ReplaceText"] = replaceText;
            Context["enablePrint"] = UserLimit.XSPHB_DY;
            AppUtils.GetDigits(Context);
        }
    }

    /// <summary>
    /// UQrySaleListPBDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class UQrySaleListPBDataSource : XWDbPagerDataSource
    {
        public UQrySaleListPBDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Holds the page parameters. The helper may add the ochildfullname default to them.
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UQrySaleListPBDataSourceHelper helper = new UQrySaleListPBDataSourceHelper(dbHelper); 
            // A new helper wraps the DbHelper supplied by the base class for each query.
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Only these columns get totals in the summary row; each must be a column of the helper's
        /// result: FN_FZDJTJGetAllVchLbk's columns and the mltotal that the helper adds.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("CostTotal");
            items.Add("mltotal");
        }
    }
}
