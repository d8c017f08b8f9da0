/*
 * Prepares the sale detail page. The date range and each filter ID and name are read from the page
 * parameters into info, with defaults where a key is missing or null. A
 * UQryBPEKSaleOrderPforDetailDataSource built from the same parameters is put into Context
 * together with the print permission.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    public class UQryBPEKSaleOrderPforDetailService :PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            // A missing or null date falls back to AppUtils.CheckMonthProcDate for the start and
            // AppUtils.GetCruDate for the end. The ID and name pairs below fall back to empty
            // strings.
            string startdate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";
            info["startdate"] = startdate;
            info["enddate"] = enddate;

            Context["info"] = info;
            Context["enablePrint"] = UserLimit.XSPHB_DY;
            // The data source receives the unchanged PageParams, so the defaults set in info do
            // not reach the query. Its DoQuery casts ifshowred to bool, so PageParams needs to
            // carry a bool under that key.
            Context["UQryBPEKSaleOrderPforDetailDataSource"] = new UQryBPEKSaleOrderPforDetailDataSource(PageParams);

        }
    }
}
