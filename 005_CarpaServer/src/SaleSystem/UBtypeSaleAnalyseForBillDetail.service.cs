/*
 * Prepares the bill-detail page of a customer sales analysis. It reads a date range and several
 * id/name pairs from the page parameters into one info object, and picks a btypeTag value from the
 * ctypeid prefix. It then places these in Context together with a data source and a print flag.
 * Parameters that are missing, or present as null, fall back to defaults instead of failing.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;

    public class UBtypeSaleAnalyseForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A start date that is absent or null comes from AppUtils.CheckMonthProcDate, and an
            // end date comes from AppUtils.GetCruDate. Every parameter read below uses the same
            // check for the key and for null.
            string startdate =( PageParams.ContainsKey("startdate") && PageParams["startdate"]!=null)? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (PageParams.ContainsKey("enddate") && PageParams["enddate"] != null) ? PageParams["enddate"].ToString() : AppUtils.GetCruDate(); ;
            HashObject info = new HashObject();

            // Absent ids and names become empty strings, so the ctypeid test below can compare
            // against "" without a null check.
            info["ptypeid"] = (PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null)? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = (PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null) ? PageParams["pfullname"].ToString() : ""; ;
            info["ctypeid"] = (PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null) ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = (PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null) ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = (PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null) ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = (PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null) ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = (PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null) ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = (PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null) ? PageParams["bfullname"].ToString() : "";

            info["startdate"] = startdate;
            info["enddate"] = enddate;

            // btypeTag stays 30 when ctypeid is empty or starts with 00001. Any other non-empty
            // ctypeid, such as one starting 00002, gives 32.
            Context["btypeTag"] = 30;
            if (info["ctypeid"].ToString() != "")
            {
                if (info["ctypeid"].ToString().Substring(0, 5) == "00001")
                {
                    Context["btypeTag"] = 30;
                }
                else
                {
                    Context["btypeTag"] = 32;
                }
            }

            Context["info"] = info;
            // The data source is built from PageParams itself, not from info, so it does not
            // receive the date defaults computed above.
            Context["UBtypeSaleAnalyseForBillDetailDataSource"] = new UBtypeSaleAnalyseForBillDetailDataSource(PageParams);
            Context["printEnable"] = UserLimit.KHXSFX_DY;
        } 
    }
}
