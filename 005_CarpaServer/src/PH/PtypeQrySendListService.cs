/*
 * Serves a paged statistics list. Initialize stores a clone of the page parameters for display,
 * along with permission flags and two operation-info lookups. It then builds the data source,
 * whose constructor sets seven filter keys in the page parameters to empty strings. DoQuery passes
 * the parameters through PtypeQrySendListDataSourceHelper to FN_FZGetQuerySendList and adds a
 * computed OutRate column. Six columns are marked for summary totals.
 */
namespace CarpaServer.PH
{
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;
    using CarpaServer.vch;

    public class PtypeQrySendListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "内部配货统计--列表";
            IHashObject info = new HashObject();
            // The clone is taken before the data source is constructed, and constructing it is the
            // step that blanks the filter keys.
            info = this.PageParams.Clone();
            base.Context["info"] = info;
            // The data source receives base.PageParams itself, not the clone, so the constructor's
            // blanking lands in the page parameters.
            base.Context["PtypeQrySendListDataSource"] = new PtypeQrySendListDataSource(base.PageParams);
            base.Context["enablePrint"] = UserLimit.NBPHTJ_DY;
            base.Context["ReplaceText"] = (UserLimit.NBPHTJ_CBCK) ? "" : "****";
            base.Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }

    [Serializable, DelayQuery]
    public class PtypeQrySendListDataSource : XWDbPagerDataSource
    {
        public PtypeQrySendListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These seven keys start as empty strings, whatever values the page passed in for
            // them.
            this.queryParams["ptypeid"] = "";
            this.queryParams["btypeid"] = "";
            this.queryParams["etypeid"] = "";
            this.queryParams["ktypeid"] = "";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["ctypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PtypeQrySendListDataSourceHelper dataSourceHelper = new PtypeQrySendListDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qtyin");
            items.Add("TotalIn");
            items.Add("QtyOut");
            items.Add("TotalOut");

            items.Add("SpQty");
            items.Add("SpTotal");

        }
    }

    public class PtypeQrySendListDataSourceHelper
    {
        DbHelper dbHelper;

        public PtypeQrySendListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            // vchildtypeid, ctypeid2, drftState, Opid1, Opid3 and IncludeDP are not reset by the
            // constructor, so they keep the page's values.
            dbHelper.AddParameter("@vchtype", queryParams["vchildtypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@BranchId2", queryParams["ctypeid2"]);
            dbHelper.AddParameter("@drftState", queryParams["drftState"]);
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            dbHelper.AddParameter("@IncludeDP", queryParams["IncludeDP"]);

            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FN_FZGetQuerySendList");
            // OutRate is an expression column that the DataTable computes for each row. With qtyin
            // 50 and QtyOut 100 it is 200, and a zero qtyin yields 0 instead of a division by
            // zero.
            DataColumn dtcanshu = dt.Columns.Add("OutRate", typeof(decimal));
            dtcanshu.Expression = "IIF(qtyin<>0,QtyOut/qtyin*100,0)";

            return dt;
        }
    }
}
