/*
 * Serves a detail report page. Initialize puts default dates, permission flags, two operation
 * lists, a multi-unit flag and a data source into Context. When queried, the data source wraps its
 * DbHelper in LoadInGoodsDetailDataSourceHelper. That helper binds the page parameters to
 * FN_FZBuyBillDetail_bfy and returns the resulting table. Context["obj"] exposes the same
 * PageParams object that the data source reads.
 */
namespace CarpaServer.Buy
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;
    using System.Data;
    using Galbenia.XiWa;
    using System.Data.OleDb;
    using CarpaServer.Sale;
    using System.Data.Common;
    using System.Data.SqlClient;
    using CarpaServer.Stock;

    public class LoadInGoodsDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品采购明细表";
            // Both dates are parsed with Convert.ToDateTime, so the AppUtils strings must be in a
            // form the current culture can parse, or Initialize throws FormatException.
            DateTime baginDate = Convert.ToDateTime(AppUtils.CheckMonthProcDate());
            DateTime endDate = Convert.ToDateTime(AppUtils.GetCruDate());
            Context["StartDate"] = baginDate;
            Context["Enddate"] = endDate;
            Context["obj"] = PageParams;
            Context["LoadInGoodsDetailDataSource"] = new LoadInGoodsDetailDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            // Cost and retail values each get a four-asterisk mask unless the matching UserLimit
            // right is held, in which case they get an empty string.
            Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****";
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            // Opid2 and Opid3 hold the operation lists for two fixed numbers under the user's
            // branch.
            Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
            Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        /// <summary>
        /// True only when the goodsInputStyle value in SysData reads as 1. The using block disposes
        /// the DbHelper once the value has been read.
        /// </summary>
        private bool IsMutiUnitMode()
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                return db.ExecuteIntSQL(sql) == 1;
            }
        }
    }

    [Serializable]
    [DelayQuery]
    public class LoadInGoodsDetailDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string comes from the logged-in user. The page parameters are kept as
        /// queryParams for DoQuery.
        /// </summary>
        public LoadInGoodsDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LoadInGoodsDetailDataSourceHelper service = new LoadInGoodsDetailDataSourceHelper(dbHelper);
            return service.DoQuery(queryParams);
        }

        /// <summary>
        /// Registers four result column names as summary items.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
        }
    }

    public class LoadInGoodsDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public LoadInGoodsDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// pricetype is the one filter converted with ToString, so a null value throws
        /// NullReferenceException. The rest are passed unchanged, and the current user is bound as
        /// OperatorId.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("VchTypeID", queryParams["vtypeid"]);
            // BeginDate and EndDate read the StartDate and Enddate keys, spelled with the same
            // casing that Initialize uses for its Context keys.
            dbHelper.AddParameter("BeginDate", queryParams["StartDate"]);
            dbHelper.AddParameter("EndDate", queryParams["Enddate"]);
            dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
            dbHelper.AddParameter("BtypeID", queryParams["btypeid"]);
            dbHelper.AddParameter("KtypeID", queryParams["ktypeid"]);
            dbHelper.AddParameter("EtypeID", queryParams["etypeid"]);
            dbHelper.AddParameter("branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("pricetype", queryParams["pricetype"].ToString());

            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("IsStop", queryParams["DisplayStoped"]);


            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);
            DataTable queryResult = new DataTable();
            queryResult = dbHelper.ExecuteProcedure("FN_FZBuyBillDetail_bfy");
            return queryResult;
        }
    }
}
