/*
 * Serves a detail page of VIP consumption records. Initialize places the page parameters and a
 * paged data source into the page context. When the pager base class queries, the data source
 * hands the DbHelper it receives and its stored parameters to a fresh helper. The helper writes
 * defaults for optional keys back into that parameter object, then calls FZGetVipPtypeSaleDetail
 * and returns its table.
 */
namespace CarpaServer.Vip
{
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    public class UQueryConsumeDetailForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PageParams;
            Context["UQueryConsumeDetailForDetailDataSource"] = new UQueryConsumeDetailForDetailDataSource(PageParams);
            Context["enablePrint"] = true;
            // Empty when the user holds the SJQX_LSJ right, otherwise the masking text "****".
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }


    }

    [Serializable]
    public class UQueryConsumeDetailForDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Keeps a reference to the page parameters for DoQuery; the connection string comes from
        /// the current user.
        /// </summary>
        public UQueryConsumeDetailForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // A helper is built per query so that it uses the DbHelper the base class supplies for
            // that run.
            UQueryConsumeDetailForDetailDataSourceHelper helper = new UQueryConsumeDetailForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    public class UQueryConsumeDetailForDetailDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        public UQueryConsumeDetailForDetailDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Keys left out by the page are added here, so the procedure call below always finds
            // ptypeid, xizhi, pcrec and psrec.
            if (!queryParams.ContainsKey("ptypeid"))
            {
                queryParams["ptypeid"] = "";
            }
            if (!queryParams.ContainsKey("xizhi"))
            {
                queryParams["xizhi"] = "全部";
            }
            // A key that is present but holds an empty string is treated the same as a missing key
            // and gets 全部.
            if (queryParams["xizhi"].ToString() == "")
            {
                queryParams["xizhi"] = "全部";
            }

            if (!queryParams.ContainsKey("pcrec"))
            {
                queryParams["pcrec"] = "";
            }
            if (!queryParams.ContainsKey("psrec"))
            {
                queryParams["psrec"] = "";
            }

            // Arguments are positional, so their order must match the procedure's parameter order.
            // Moving one shifts every value after it. The eleventh argument is the fixed literal
            // "2".
            return GetResultDataTable(dbHelper.ExecuteProcedure("FZGetVipPtypeSaleDetail", new object[] {
                                                        queryParams ["cardid"],
                                                        queryParams["sHolderName"],
                                                        queryParams ["CardType"],
                                                        queryParams["ctypeid"],
                                                        queryParams ["startdate"],
                                                        queryParams ["enddate"],
                                                        queryParams ["ptypeid"],
                                                        queryParams ["opetypeid"],
                                                        queryParams ["xizhi"],
                                                        queryParams ["etypeid"],
                                                        "2",
                                                        queryParams ["pcrec"],
                                                        queryParams ["psrec"],
                                                         queryParams ["syctypeid"]
                                                         }));
        }

        /// <summary>
        /// Pass-through step that returns the procedure's table unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            
            return dt;
        }
    }
}
