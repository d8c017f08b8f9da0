/*
 * Backs a dynamic sales-analysis chart page. Initialize sets the date range and the user's own
 * branch as defaults. It decides from the branch id whether the user is a head-office or a JM user
 * and sets flags for that. It masks cost figures when the user lacks the cost-view right. Before
 * creating the data source, it adds the operator id to PageParams. DSADataSource.DoQuery turns the
 * page parameters into arguments for the DSACSelect procedure and returns its rows.
 * AddSummaryItems lists the count and amount columns that are totalled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class DynamicSaleAnalysisChartService : PageService
    {
        #region LifeCycle

        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            info["cfullname"] = AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID);
            info["ctypeid"] = AppUtils.UserInfo.BranchID;
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            this.Context["info"] = info;

            // The user counts as JM unless the branch id starts with "00001". For example,
            // "0000100003" gives index 0 and is not JM, while "0000200001" gives index 5 and is
            // JM. An id that lacks "00001" gives -1 and is also JM.
            bool isJm = AppUtils.UserInfo.BranchID.IndexOf("00001") != 0;
            this.Context["isNB"] = !isJm;
            this.Context["isJM"] = isJm;
            this.Context["topBranchEnabled"] = !isJm;
            // JM users get select type "16" and other users get "15".
            this.Context["SELECTTYPE"] = (isJm ? "16" : "15");

            // The operator id is stored in PageParams, not in the context, because the data source
            // reads it from these parameters as @operatorID.
            this.PageParams["operatorID"] = AppUtils.UserInfo.UserID;
            this.Context["DSADataSource"] = new DSADataSource(this.PageParams);
            this.Context["printEnable"] = UserLimit.SPDXBFXBB_DY;
            // An empty string lets cost values show. "**" is shown in their place when the user
            // lacks the cost-view right.
            this.Context["costVisiable"] = UserLimit.SPDXBFXBB_CBCK ? string.Empty : "**";

            AppUtils.GetDigits(this.Context);
        }
        #endregion
    }

    [Serializable]
    [DelayQuery]
    public class DSADataSource : XWDbPagerDataSource
    {

        public DSADataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The timeout is raised well above the usual default.
            dbHelper.CommandTimeout = 2000;
            // SelectMode is read as an int with no fallback value, so the page must supply it.
            dbHelper.AddParameter("@SelectMode", this.queryParams.GetValue<int>("SelectMode"));
            dbHelper.AddParameter("@ptypeid", this.queryParams["ptypeid"]);
            dbHelper.AddParameter("@ctypeid", this.queryParams["ctypeid"]);
            dbHelper.AddParameter("@ktypeid", this.queryParams["ktypeid"]);
            dbHelper.AddParameter("@brandid", this.queryParams["otypeid1"]);
            dbHelper.AddParameter("@seasonid", this.queryParams.GetValue<string>("otypeid2", string.Empty));
            dbHelper.AddParameter("@assistproperty1", this.queryParams.GetValue<string>("otypeid3", string.Empty));
            dbHelper.AddParameter("@assistproperty2", this.queryParams.GetValue<string>("otypeid4", string.Empty));
            dbHelper.AddParameter("@assistproperty3", this.queryParams.GetValue<string>("otypeid5", string.Empty));
            dbHelper.AddParameter("@assistproperty4", this.queryParams.GetValue<string>("otypeid6", string.Empty));
            dbHelper.AddParameter("@assistproperty5", this.queryParams.GetValue<string>("otypeid7", string.Empty));
            dbHelper.AddParameter("@assistproperty6", this.queryParams.GetValue<string>("otypeid8", string.Empty));
            dbHelper.AddParameter("@startdate", this.queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", this.queryParams["enddate"]);
            dbHelper.AddParameter("@operatorID", this.queryParams["operatorID"]);
            

            DataTable dt = dbHelper.ExecuteProcedure("DSACSelect");
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These count and amount columns are totalled over all rows for the summary line.
            items.Add("buycount");
            items.Add("salecount");
            items.Add("currentbuycount");
            items.Add("currentcosttotal");
            items.Add("accumulatebuycount");
            items.Add("accumulatecosttotal");
            items.Add("currentsalecount");
            items.Add("currentsaleearntotal");
            items.Add("accumulatesalecount");
            items.Add("accumulatesaleearntotal");
            items.Add("pqty");
            items.Add("ptotal");
        }

        private DataTable FilterDT(DataTable dt)
        {
            DataTable _dt = dt.Clone();
            _dt.Rows.Clear();

            DataRow[] drs = dt.Select("buycount <> 0 or salecount<>0 or currentbuycount <> 0 or currentcosttotal <> 0 or currentsalecount<> 0 or currentsaleearntotal <> 0");
            for (int i = 0; i < drs.Length; i++)
            {
                _dt.ImportRow(drs[i]);
            }

            return _dt;
        }

    }
}
