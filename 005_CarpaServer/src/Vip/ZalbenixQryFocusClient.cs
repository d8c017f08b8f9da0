/*
 * Serves a VIP customer product-consumption summary page. Initialize seeds a default date range,
 * sets the print flag and the retail-price mask from user rights, and registers a delayed-query
 * paged data source. VipCardId resolves a card number to its card id. At query time the helper
 * fills a default for ochildfullname in the shared parameter object. It then binds a mix of page
 * values, fixed blanks and the current user's id, and runs FN_FZBSGetVipPtypeSale.
 */
namespace CarpaServer.Vip
{
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;

    public class ZalbenixQryFocusClientService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["ZalbenixQryFocusClientDataSource"] = new ZalbenixQryFocusClientDataSource(PageParams);

            Context["enablePrint"] = UserLimit.VIPKHSPXFTJ_DY;
            // Empty when the user holds SJQX_LSJ, otherwise "****".
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }

        [WebMethod]
        [NeedSyncProxy]
        public string VipCardId(string vipCardNo)
        {
            // Returns an empty string when the lookup yields null, and treats a null card number
            // as empty.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@CardNo", vipCardNo ?? "");
                object cardid = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@CardNo");
                if (cardid == null) return "";
                return cardid.ToString();
            }
        }
    }
    [Serializable]
    [DelayQuery]
    public class ZalbenixQryFocusClientDataSource : XWDbPagerDataSource
    {
        public ZalbenixQryFocusClientDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            ZalbenixQryFocusClientDataSourceHelper helper = new ZalbenixQryFocusClientDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        #region SummaryItems
        /// <summary>
        /// Totals are collected for qty, Salemoney and RetailTotal. A new total column is added
        /// here by its name.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            //合计增加字段请在这里添加
            items.Add("qty");
            items.Add("Salemoney");
            items.Add("RetailTotal");
        }
        #endregion


    }

    public class ZalbenixQryFocusClientDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        public ZalbenixQryFocusClientDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname all become 全部. The value is written back
            // into the parameter object before it is bound to @SaleTrait.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            // These eight parameters are always sent with fixed values: seven as empty strings and
            // @Distype as zero. None of them can be set from the page.
            dbHelper.AddParameter("@HandOutDept", "");
            dbHelper.AddParameter("@Colorid", "");
            dbHelper.AddParameter("@Sizeid", "");
            dbHelper.AddParameter("@vchType", "");
            dbHelper.AddParameter("@inputno", "");
            dbHelper.AddParameter("@isCount", "");
            dbHelper.AddParameter("@isRed", "");
            dbHelper.AddParameter("@Distype", 0);
            // Only cardno falls back to an empty string when absent. The other page keys are read
            // directly.
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            // Several page keys feed differently named parameters: CardType feeds @CardTypeid,
            // oparenttypeid feeds @CustType, and ctypeid feeds @branchid.
            dbHelper.AddParameter("@CardTypeid", queryParams["CardType"]);
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@SaleTrait", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            // The operator is the logged-in user's id, converted to a string, rather than a page
            // value.
            dbHelper.AddParameter("@Operateid", AppUtils.UserInfo.UserID.ToString());//--操作员
            dbHelper.AddParameter("@CustType",queryParams["oparenttypeid"]);
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);  
            return dbHelper.ExecuteProcedure("FN_FZBSGetVipPtypeSale");
        }
    }



}
