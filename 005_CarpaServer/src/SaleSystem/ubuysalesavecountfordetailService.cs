/*
 * Prepares the detail page. It reads page parameters into an info object, filling in defaults, and
 * puts info, the assist type list and a UBuySaleSaveCountForDetailDataSource into the page
 * Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    public class UBuySaleSaveCountForDetailService :PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            // A missing or null date falls back to AppUtils.CheckMonthProcDate for the start and
            // AppUtils.GetCruDate for the end. Every other key falls back to an empty string.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["branchid"] = PageParams.ContainsKey("branchid") && PageParams["branchid"] != null ? PageParams["branchid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["startdate"] = startdate;
            info["enddate"] = enddate;
            
            Context["info"] = info;
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The data source receives PageParams itself, not info, so the defaults filled in
            // above reach only the info entry.
            Context["UBuySaleSaveCountForDetailDataSource"] = new UBuySaleSaveCountForDetailDataSource(PageParams);

        }
    }
}
