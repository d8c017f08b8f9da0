/*
 * Serves a VIP spending-statistics page. Initialize sets a default date range and puts it in the
 * page context, along with a delay-query pager data source and the print permission. When the
 * pager runs, UQryVipCostStatDataSource.DoQuery hands its query parameters to
 * UQryVipCostStatDataSourceHelper. The helper binds them as named parameters of the stored
 * procedure FN_FZGetVipSaleTotal and returns its table. AddSummaryItems lists the money columns
 * the pager sums, and VipCardId separately maps a card number to its card id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using AppBase = CarpaServer.AppUtils;
namespace CarpaServer.Vip
{
    public class UQryVipCostStatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject model = new HashObject();
            // The range runs from AppUtils.CheckMonthProcDate to the current date from GetCruDate,
            // and the page reads it as "obj".
            model["startdate"] = AppUtils.CheckMonthProcDate();
            model["enddate"] = AppUtils.GetCruDate();
            Context["obj"] = model;
            //注入默认值
            Context["UQryVipCostStatDataSource"] = new UQryVipCostStatDataSource(PageParams);
            Context["enablePrint"] = UserLimit.VIPKHXFTJ_DY;
        }
        [WebMethod(), NeedSyncProxy()]
        public string VipCardId(string vipCardNo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null card number is sent as an empty string, so the parameter always carries a
                // value.
                dbHelper.AddParameter("@cardno", vipCardNo ?? "");
                object vipCardId = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@cardno");
                // No matching card makes the scalar query return null, and the caller gets an
                // empty string instead of null.
                if (vipCardId == null) return "";
                return vipCardId.ToString();
            }
        }


    }
    [Serializable, DelayQuery()]
    public class UQryVipCostStatDataSource : XWDbPagerDataSource
    {
        public UQryVipCostStatDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams refers to the PageParams instance itself, so the blanks written below
            // also appear in the caller's PageParams.
            this.queryParams = pageParams;
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["CardType"] = "";
            queryParams["branchid"] = "";
            queryParams["sCardNo"] = "";
            queryParams["sHolderName"] = "";
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UQryVipCostStatDataSourceHelper helper = new UQryVipCostStatDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        /// <summary>
        /// Registers the money columns of the procedure's result as summary items, one name per
        /// column.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("BeginMoney");
            items.Add("SpendMoneyTotal");
            items.Add("SpendMoney");
            items.Add("FillMoney");
            items.Add("savemoney");
            items.Add("LJXFJE");
            items.Add("SDXFJE");
            items.Add("ZJXFJE");
        }
    }
    public class UQryVipCostStatDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryVipCostStatDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }



        /// <summary>
        /// Binds the filters by name on the pager's DbHelper. The card number comes from a "cardno"
        /// key when present and is otherwise an empty string. HandOutDept is always sent empty, and
        /// Operator is the current user id.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@cardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@CardTypeid", queryParams["CardType"]);
            dbHelper.AddParameter("@HandOutDept", "");
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            
            dbHelper.AddParameter("@Operator", AppUtils.UserInfo.UserID.ToString());
            return dbHelper.ExecuteProcedure("FN_FZGetVipSaleTotal");
        }
    }
}
