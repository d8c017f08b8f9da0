/*
 * Backs the POS stock-count (盘点) query page and turns POS count records into count bills through
 * the stored procedure PosPdtoMainProPd. Initialize sets the default date range, branch defaults
 * and permission flags and attaches a paged data source that passes the page filters to
 * FZPosPDQuery_BS. CreatPDBill handles one row and returns -100 when its Vchcode already appears
 * in DlyNdxChecked. BatchCreate walks a grid of rows, skipping those with a zero checkcode or
 * already checked, and reports whether every procedure call returned a non-negative value.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using System.Data;
using System.Collections;

namespace CarpaServer.Pos
{
	public class PosPDQueryService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = "POS盘点单查询";
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            IHashObject hash = new HashObject();
            hash["startdate"] = AppUtils.CheckMonthProcDate();
            hash["enddate"] = AppUtils.GetCruDate();
            // A jm operator's branch defaults to their own and BranchIsEnabled below stops it
            // being changed; other operators start with no branch.
            hash["ctypeid"] = isJmOperator ? AppUtils.UserInfo.BranchID : "";
            hash["cfullname"] = isJmOperator ? AppUtils.UserInfo.BranchName : "";
            this.Context["BranchIsEnabled"] = !isJmOperator;
            this.Context["info"] = hash;
            this.Context["createPDBill"] = UserLimit.POSPDDCX_SCPDD;
            this.Context["batchCreate"] = UserLimit.POSPDDCX_PLSC;
            this.Context["enablePrint"] = UserLimit.POSPDDCX_DY;
            this.Context["datasource"] = new Pos.PosPDQueryDataSource(base.PageParams);
        }

        [WebMethod]
        public int CreatPDBill(IHashObject rowData,int MustDone)
        {
            int iResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@Vchcode", rowData["vchcode"].ToString());
                // A nonzero count means this Vchcode is already recorded in DlyNdxChecked, so no
                // second bill is created.
                iResult = dbHelper.ExecuteIntSQL("SELECT Count(1) FROM dbo.DlyNdxChecked where Vchcode = @Vchcode");
                if (iResult > 0) return -100;

                dbHelper.AddParameter("IndexValue", Convert.ToInt32(rowData["checkcode"]));
                dbHelper.AddParameter("MustDone", MustDone);
                // The procedure's return value is passed back unchanged; only the -100 duplicate
                // code comes from this method itself.
                iResult = dbHelper.ExecuteReturnValueProcedure("PosPdtoMainProPd");
                return iResult;
            }
        }

        [WebMethod]
        public bool BatchCreate(IList gridData)
        {
            bool IsOk = true;
            int iResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                foreach (IHashObject row in gridData)
                {
                    // Rows whose checkcode converts to 0 are skipped without touching the
                    // database.
                    if (Convert.ToInt32(row["checkcode"]) == 0)
                        continue;

                    dbHelper.AddParameter("@Vchcode", row["vchcode"].ToString());
                    iResult = dbHelper.ExecuteIntSQL("SELECT Count(1) FROM dbo.DlyNdxChecked where Vchcode = @Vchcode");
                    if (iResult != 0)
                        continue;

                    // Unlike CreatPDBill, no MustDone parameter is added before the procedure call
                    // here.
                    dbHelper.AddParameter("IndexValue", Convert.ToInt32(row["checkcode"]));
                    iResult = dbHelper.ExecuteReturnValueProcedure("PosPdtoMainProPd");
                    if (iResult < 0)
                        IsOk = false;
                }
                return IsOk;
            }
        }

	}

    [Serializable]
    [DelayQuery]
    public class PosPDQueryDataSource : XWDbPagerDataSource
    {
        public PosPDQueryDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        /// <summary>
        /// Filters absent from the page params fall back to the defaults given, so an unset
        /// billstatus is sent as "-1"; the two dates have no default. The operator ID always comes
        /// from the logged-in user, not the page.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@SaleDateBegin", this.queryParams.GetValue<string>("startdate"));
            dbHelper.AddParameter("@SaleDateEnd", this.queryParams.GetValue<string>("enddate"));
            dbHelper.AddParameter("@BillCode", this.queryParams.GetValue<string>("BillCode", ""));
            dbHelper.AddParameter("@ktypeid", this.queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@Etypeid", this.queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PDVchCode", this.queryParams.GetValue<string>("billstatus", "-1"));
            dbHelper.AddParameter("@BranchID", this.queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FZPosPDQuery_BS");
            return dt;
           
        }
        /// <summary>
        /// No summary columns are registered, so the grid has no totals row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

}
