/*
 * Prepares the goods-count detail page by building an info object of filter defaults from the
 * incoming page parameters. It puts that object, the assist-type list and a new
 * UGoodsCountForDetailDataSource into the page context. Each id and name key falls back to an
 * empty string when missing or null. The dates fall back to AppUtils values and the price type
 * falls back to "0".
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
    public class UGoodsCountForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A missing or null start date becomes AppUtils.CheckMonthProcDate() and a missing or
            // null end date becomes AppUtils.GetCruDate(). A value that is present is used in its
            // string form with no format check.
            string startDate = this.PageParams.ContainsKey("startdate") && this.PageParams["startdate"] != null ? this.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string endDate = this.PageParams.ContainsKey("enddate") && this.PageParams["enddate"] != null ? this.PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            // newInfo is a separate object for the page; PageParams itself is not changed by any
            // of these defaults.
            IHashObject newInfo = new HashObject();
            // Each lookup here and below works the same way: ContainsKey handles an absent key and
            // the null check handles a stored null, and both give an empty string.
            newInfo["ptypeid"] = this.PageParams.ContainsKey("ptypeid") && this.PageParams["ptypeid"] != null ? this.PageParams["ptypeid"].ToString() : "";
            newInfo["pfullname"] = this.PageParams.ContainsKey("pfullname") && this.PageParams["pfullname"] != null ? this.PageParams["pfullname"].ToString() : "";
            newInfo["etypeid"] = this.PageParams.ContainsKey("etypeid") && this.PageParams["etypeid"] != null ? this.PageParams["etypeid"].ToString() : "";
            newInfo["efullname"] = this.PageParams.ContainsKey("efullname") && this.PageParams["efullname"] != null ? this.PageParams["efullname"].ToString() : "";
            newInfo["ktypeid"] = this.PageParams.ContainsKey("ktypeid") && this.PageParams["ktypeid"] != null ? this.PageParams["ktypeid"].ToString() : "";
            newInfo["kfullname"] = this.PageParams.ContainsKey("kfullname") && this.PageParams["kfullname"] != null ? this.PageParams["kfullname"].ToString() : "";
            newInfo["btypeid"] = this.PageParams.ContainsKey("btypeid") && this.PageParams["btypeid"] != null ? this.PageParams["btypeid"].ToString() : "";
            newInfo["bfullname"] = this.PageParams.ContainsKey("bfullname") && this.PageParams["bfullname"] != null ? this.PageParams["bfullname"].ToString() : "";
            newInfo["dtypeid"] = this.PageParams.ContainsKey("dtypeid") && this.PageParams["dtypeid"] != null ? this.PageParams["dtypeid"].ToString() : "";
            newInfo["dfullname"] = this.PageParams.ContainsKey("dfullname") && this.PageParams["dfullname"] != null ? this.PageParams["dfullname"].ToString() : "";
            newInfo["startdate"] = startDate;
            newInfo["enddate"] = endDate;

            newInfo["oparenttypeid"] = this.PageParams.ContainsKey("oparenttypeid") && this.PageParams["oparenttypeid"] != null ? this.PageParams["oparenttypeid"].ToString() : "";
            newInfo["oparentfullname"] = this.PageParams.ContainsKey("oparentfullname") && this.PageParams["oparentfullname"] != null ? this.PageParams["oparentfullname"].ToString() : "";
            newInfo["ochildtypeid"] = this.PageParams.ContainsKey("ochildtypeid") && this.PageParams["ochildtypeid"] != null ? this.PageParams["ochildtypeid"].ToString() : "";
            newInfo["ochildfullname"] = this.PageParams.ContainsKey("ochildfullname") && this.PageParams["ochildfullname"] != null ? this.PageParams["ochildfullname"].ToString() : "";
            // iPriceType is the only filter whose fallback is "0" instead of an empty string.
            newInfo["iPriceType"] = this.PageParams.ContainsKey("iPriceType") && this.PageParams["iPriceType"] != null ? this.PageParams["iPriceType"].ToString() : "0";
            this.Context["info"] = newInfo;
            this.Context["AssisttypeList"] = AppUtils.GetAssisttype();

            // The data source receives the untouched PageParams, not newInfo, so the defaulted
            // dates and names are not what it is built with.
            this.Context["UGoodsCountForDetailDataSource"] = new UGoodsCountForDetailDataSource(this.PageParams);
            // ShowRetail is empty when UserLimit.SJQX_LSJ is true and the mask "****" otherwise.
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }
}
