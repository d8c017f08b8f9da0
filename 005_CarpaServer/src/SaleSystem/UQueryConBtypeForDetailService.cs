/*
 * Builds a detail page from page parameters: Initialize fills display info with defaults, picks a
 * btypeTag from the branch id, and adds a print right and the data source. The data source later
 * hands the raw page parameters to the helper and lists Increase and Reduce as summary columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQueryConBtypeForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A missing or null date falls back to CheckMonthProcDate for the start and GetCruDate
            // for the end.
            string startdate = (PageParams.ContainsKey("startdate") && PageParams["startdate"] != null) ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (PageParams.ContainsKey("enddate") && PageParams["enddate"] != null) ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject infoParams = new HashObject();
            // Each id and name falls back to an empty string when it is absent or null.
            infoParams["ctypeid"] = (PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null) ? PageParams["ctypeid"].ToString() : "";
            infoParams["cfullname"] = (PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null) ? PageParams["cfullname"].ToString() : "";
            infoParams["btypeid"] = (PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null) ? PageParams["btypeid"].ToString() : "";
            infoParams["bfullname"] = (PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null) ? PageParams["bfullname"].ToString() : "";
            infoParams["etypeid"] = (PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null) ? PageParams["etypeid"].ToString() : "";
            infoParams["efullname"] = (PageParams.ContainsKey("efullname") && PageParams["efullname"] != null) ? PageParams["efullname"].ToString() : "";
            infoParams["startdate"] = startdate;
            infoParams["enddate"] = enddate;
            Context["info"] = infoParams;

            Context["btypeTag"] = 30;
            if (infoParams["ctypeid"].ToString() != "")
            {
                // A non-empty ctypeid must have at least five characters, or Substring throws.
                // "0000100003" starts with "00001" and keeps 30, "0000200001" gets 32, and an
                // empty ctypeid keeps 30.
                if (infoParams["ctypeid"].ToString().Substring(0, 5) == "00001")
                {
                    Context["btypeTag"] = 30;
                }
                else
                {
                    Context["btypeTag"] = 32;
                }

            }
            // The data source receives PageParams, not infoParams, so the defaults set above do
            // not reach the query.
            Context["UQueryConBtypeForDetailDataSource"] = new UQueryConBtypeForDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.ZYYWTJ_DY;
        }
 
    }
	
	
	[Serializable]
	[DelayQuery]
	public class UQueryConBtypeForDetailDataSource : XWDbPagerDataSource
	{
		public UQueryConBtypeForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
		{
            queryParams = pageParams;
		}
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            var helper = new UQueryConBtypeForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Increase");
            items.Add("Reduce");
        }
	}
}
