/*
 * Paging data source for the per-item purchase detail report. The constructor rewrites the page
 * parameters in place into the argument set for the detail procedure, filling in defaults and
 * renaming keys. DoQuery hands those parameters to PtypeItemBuyDetailHelper. AddSummaryItems
 * registers the columns to be totalled.
 */
using System;
using System.Web;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Buy
{
    [Serializable]
    public class PtypeItemBuyDetailDataSource : XWDbPagerDataSource
    {
        public PtypeItemBuyDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // An empty btypeid or dealbtypeid becomes the string "0"; a non-empty value is kept
            // unchanged.
            this.queryParams["btypeid"] = string.IsNullOrEmpty(this.queryParams["btypeid"].ToString()) ? "0" : this.queryParams["btypeid"];
            this.queryParams["dealbtypeid"] = string.IsNullOrEmpty(this.queryParams["dealbtypeid"].ToString()) ? "0" : this.queryParams["dealbtypeid"];
            this.queryParams.CheckSetValue("sortfield", "");
            this.queryParams.CheckSetValue("sorttype", "");
            // The operator always comes from the logged-in user, replacing any OperatorID the page
            // sent.
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["atypeid"] = "0000100001";//传入应收账户的类型,  应收账款   0000100001
            // Page keys are copied under the names the query uses: parid becomes ptypeid,
            // startdate and enddate become BeginDate and EndDate, and sorttype becomes orderby
            // below.
            this.queryParams["ptypeid"] = this.queryParams["parid"];
            this.queryParams["BeginDate"] = this.queryParams["startdate"];
            this.queryParams["EndDate"] = this.queryParams["enddate"];
            this.queryParams["cmode"] = "B";
            this.queryParams["PreQty"] = 0m;
            this.queryParams["PreTotal"] = 0m;
            this.queryParams["inttype"] = 1;
            this.queryParams["orderby"] = this.queryParams["sorttype"];

            // billtype is read from the billType key and falls back to "0"; item_id and dtypeid
            // fall back to an empty string.
            this.queryParams["billtype"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("billType")) ? "0" : this.queryParams["billType"];
            this.queryParams["item_id"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("item_id")) ? "" : this.queryParams["item_id"];
            this.queryParams["iscombined"] = "";
            this.queryParams["dtypeid"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("dtypeid")) ? "" : this.queryParams["dtypeid"];
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PtypeItemBuyDetailHelper helper = new PtypeItemBuyDetailHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
         /// <summary>
         /// Only total comes straight from the procedure. The three in/out quantity pairs are
         /// columns that the helper's FormatData adds.
         /// </summary>
         public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("inqty");
            items.Add("outqty");
            items.Add("total");
            items.Add("ninqty");
            items.Add("noutqty");
            items.Add("ntotal");
            items.Add("finqty");
            items.Add("foutqty");
        }
    }
}
