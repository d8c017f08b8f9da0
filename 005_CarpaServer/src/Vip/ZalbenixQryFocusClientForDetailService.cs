/*
 * Serves a paged VIP consumption detail query. Initialize passes the page parameters both to the
 * context and to a delayed, paged data source. That data source hands them to a helper on each
 * query and asks for totals of qty, Salemoney and RetailTotal. VipCardId is a separate web method
 * that maps a card number to its card id.
 */
using System;
using System.Linq;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
namespace CarpaServer.Vip
{
    public class ZalbenixQryFocusClientForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PageParams;
            Context["ZalbenixQryFocusClientForDetailDataSource"] = new ZalbenixQryFocusClientForDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.VIPKHSPXFTJ_DY;
            // Users without SJQX_LSJ get "****" in ShowRetail; everyone else gets an empty string.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }

        [NeedSyncProxy]
        [WebMethod]
        public string VipCardId(string vipCardNo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The card number is sent as a parameter, not concatenated into the SQL.
                dbHelper.AddParameter("@cardno", vipCardNo);
                var res = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@cardno");
                // When no card has this number, the caller gets an empty string.
                if (res == null) return "";
                return res.ToString();
            }
        }
    }

    [System.Serializable]
    [DelayQuery]
    public class ZalbenixQryFocusClientForDetailDataSource : XWDbPagerDataSource
    {

        public ZalbenixQryFocusClientForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {      
            // The stored parameters are reused by every paged query DoQuery runs.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built per query on the DbHelper the base class supplies.
            ZalbenixQryFocusClientForDetailDataSourceHelper helper = new ZalbenixQryFocusClientForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);        
        }

        /// <summary>
        /// Column names listed here are totalled across the result.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Salemoney");
            items.Add("RetailTotal");
        }
    }
}
