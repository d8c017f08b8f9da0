/*
 * Sets up a list page: Initialize builds display info from page parameters, with default dates and
 * empty ids, stores a text mask and a print right, and adds the data source. When queried, the
 * data source passes the raw page parameters to the helper and registers seven summary columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryEtypeSaleListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A missing or null date defaults to CheckMonthProcDate for the start and GetCruDate
            // for the end.
            string startdate = (PageParams.ContainsKey("startdate") && PageParams["startdate"] != null) ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (PageParams.ContainsKey("enddate") && PageParams["enddate"] != null) ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            
            IHashObject infoParams = new HashObject();
            infoParams["etypeid"] = (PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null) ? PageParams["etypeid"].ToString() : "";
            infoParams["efullname"] = (PageParams.ContainsKey("efullname") && PageParams["efullname"] != null) ? PageParams["efullname"].ToString() : "";
            infoParams["startdate"] = startdate;
            infoParams["enddate"] = enddate;
            // Unlike the fields above, ctypeid and cfullname are copied straight from PageParams,
            // with no ContainsKey check and no empty-string fallback.
            infoParams["ctypeid"] = PageParams["ctypeid"];
            infoParams["cfullname"] = PageParams["cfullname"];
            Context["info"] = infoParams;

            // The data source receives PageParams, so the defaulted dates in info do not reach the
            // query.
            Context["UQueryEtypeSaleListDataSource"] = new UQueryEtypeSaleListDataSource(PageParams);
            // ReplaceText is "****" unless the user holds ZYYWTJ_CBCK.
            Context["ReplaceText"] = UserLimit.ZYYWTJ_CBCK ? "" : "****";
            Context["enablePrint"] = UserLimit.ZYYWTJ_DY;
        }
   
    }


    [Serializable]
    [DelayQuery]
    public class UQueryEtypeSaleListDataSource : XWDbPagerDataSource
    {
        public UQueryEtypeSaleListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var helper = new UQueryEtypeSaleListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("CostTotal");
            items.Add("Profittotal");
            items.Add("ArTotal");
            items.Add("APTotal");
            items.Add("BackTotal");
        }
    }
}
