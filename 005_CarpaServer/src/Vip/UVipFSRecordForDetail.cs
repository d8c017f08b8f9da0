/*
 * Serves a detail page of VIP card money records. Initialize seeds a default date range from
 * AppUtils and sets the print flag from the VIPCZCX_DY right. It also registers a delayed-query
 * paged data source. VipCardId lets the page turn a card number into its card id with a one-row
 * lookup. At query time the data source passes its stored parameters to a helper. The helper binds
 * them as named parameters to FN_FZBSGetVipMoneyRecordForDetail.
 */
namespace CarpaServer.Vip
{
    using System;
    using System.Data;
    using System.Linq;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
  
    using Galbenia.XiWa.Script;
    
    public class UVipFSRecordForDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PageParams;
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UVipFSRecordForDetailDataSource"] = new UVipFSRecordForDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.VIPCZCX_DY;
            AppUtils.GetDigits(Context);
        }

        /// <summary>
        /// A null card number is sent as an empty string, and a null scalar result comes back as an
        /// empty string. The using block disposes the DbHelper on every path.
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public string VipCardId(string vipCardNo)
        {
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
    public class UVipFSRecordForDetailDataSource : XWDbPagerDataSource
    {
        public UVipFSRecordForDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        #region SummaryItems
        /// <summary>
        /// Lists the result columns to be totalled. As the existing note says, a new total column
        /// is added here by its name.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            //合计增加字段请在这里添加
            items.Add("qty");

            items.Add("bargaintotal");

            items.Add("integral");

            items.Add("czje");

            items.Add("czzf");
        }
        #endregion

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UVipFSRecordForDetailDataSourceHelper helper = new UVipFSRecordForDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);


        }
    }

    public class UVipFSRecordForDetailDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;
        public UVipFSRecordForDetailDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Parameters are bound by name, so their order does not matter. IsJms and UserBranchID
        /// come from the logged-in user, not the page. Only cardno has a fallback, an empty string
        /// when the key is absent.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
                dbHelper.AddParameter("@IsJms", AppUtils.UserInfo.IsJmOperator);
       
                dbHelper.AddParameter("@UserBranchID", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
                dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
                dbHelper.AddParameter("@CardType", queryParams["CardType"]);
                // The page key syctypeid feeds the @branchid parameter.
                dbHelper.AddParameter("@branchid", queryParams["syctypeid"]);
                dbHelper.AddParameter("@TimeBgn", queryParams["startdate"]);
                dbHelper.AddParameter("@TimeEnd", queryParams["enddate"]);
                return dbHelper.ExecuteProcedure("FN_FZBSGetVipMoneyRecordForDetail");
        }
    }
}
