/*
 * Runs the stored procedure DSACSelectList with the page parameters and a long command timeout.
 * The page's otypeid1 to otypeid8 values become brand, season and six assist-property parameters.
 * Twelve count and total columns are registered for summary rows.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    //动态销售分析 详细数据 和 动态销售分析图 的数据源。
    [Serializable]
    [DelayQuery]
    public class DSAListDataSource : XWDbPagerDataSource
    {
        public DSAListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The timeout is raised because this one procedure call returns the whole result set.
            dbHelper.CommandTimeout = 2000;
            dbHelper.AddParameter("@SelectMode", queryParams.GetValue<int>("SelectMode"));
            // Values read through the indexer are passed as stored; otypeid2 to otypeid8 default
            // to empty strings when missing, but otypeid1 has no default.
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@ctypeid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@brandid", queryParams["otypeid1"]); dbHelper.AddParameter("@seasonid", queryParams.GetValue<string>("otypeid2", string.Empty));
            dbHelper.AddParameter("@assistproperty1", queryParams.GetValue<string>("otypeid3", string.Empty));
            dbHelper.AddParameter("@assistproperty2", queryParams.GetValue<string>("otypeid4", string.Empty));
            dbHelper.AddParameter("@assistproperty3", queryParams.GetValue<string>("otypeid5", string.Empty));
            dbHelper.AddParameter("@assistproperty4", queryParams.GetValue<string>("otypeid6", string.Empty));
            dbHelper.AddParameter("@assistproperty5", queryParams.GetValue<string>("otypeid7", string.Empty));
            dbHelper.AddParameter("@assistproperty6", queryParams.GetValue<string>("otypeid8", string.Empty));
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            // operatorID is put into PageParams by DynamicSaleAnalysisChartListService before this
            // source is created.
            dbHelper.AddParameter("@operatorID", queryParams["operatorID"]);
            // A missing or empty colour or size id is sent as the integer 0; otherwise the raw
            // parameter value is sent.
            dbHelper.AddParameter("@colorid", string.IsNullOrEmpty(queryParams.GetValue<string>("pcrec")) ? (object)0 : queryParams["pcrec"]);//颜色
            dbHelper.AddParameter("@sizeid", string.IsNullOrEmpty(queryParams.GetValue<string>("psrec")) ? (object)0 : queryParams["psrec"]);

            DataTable dt = dbHelper.ExecuteProcedure("DSACSelectList");

            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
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
            DataTable dtFilter = dt.Clone();
            dtFilter.Rows.Clear();
            DataRow[] rows = dt.Select("buycount <> 0 or salecount<>0 or currentbuycount <> 0 or currentcosttotal <> 0 or currentsalecount<> 0 or currentsaleearntotal <> 0");

            for (int i = 0; i < rows.Length; i++)
            {
                dtFilter.ImportRow(rows[i]);
            }
            return dtFilter;
        }


    }
}
