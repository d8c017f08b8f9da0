/*
 * Sets up a sales detail query page. Initialize puts defaulted filter values, the assist type
 * list, retail masking text and a pager data source into Context. When the pager queries, the data
 * source passes its stored page parameters to UPUnSaleQryForDetailDataSourceHelper.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UPUnSaleQryForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Dates default to AppUtils.CheckMonthProcDate() and AppUtils.GetCruDate() when absent
            // or null; other filters default to empty strings and reach only Context["info"].
            string StartDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string EndDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            // This page keys the branch as "branchid", unlike the "ctypeid" key used by the sale
            // report services.
            info["branchid"] = PageParams.ContainsKey("branchid") && PageParams["branchid"] != null ? PageParams["branchid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["startdate"] = StartDate;
            info["enddate"] = EndDate;
            Context["info"] = info;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The data source receives the raw PageParams, so it does not see the defaulted dates
            // above.
            Context["UPUnSaleQryForDetailDataSource"] = new UPUnSaleQryForDetailDataSource(PageParams);
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }

    /// <summary>
    /// Has no AddSummaryItems override, unlike the sale report data sources.
    /// </summary>
    [Serializable]
    [DelayQueryAttribute]
    public class UPUnSaleQryForDetailDataSource : XWDbPagerDataSource
    {
        public UPUnSaleQryForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Builds a new helper per call and passes it the parameters stored at construction.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UPUnSaleQryForDetailDataSourceHelper helper = new UPUnSaleQryForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
