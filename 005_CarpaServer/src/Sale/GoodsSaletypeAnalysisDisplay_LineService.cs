/*
 * Registers a paged data source in the page context when the page initializes. The data source
 * fills its rows by running the Web_GoodsSaletypeAnalysis_List procedure with the page parameters,
 * and it names nine result columns that get summary totals.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class GoodsSaletypeAnalysisDisplay_LineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["GoodsSaletypeAnalysisDisplay_LineDataSource"] = new GoodsSaletypeAnalysisDisplay_LineDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class GoodsSaletypeAnalysisDisplay_LineDataSource : XWDbPagerDataSource
    {
        public GoodsSaletypeAnalysisDisplay_LineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Assigning the key sets flag to "1" on every query and overrides any flag value the
            // page sent. The procedure receives it together with the other page parameters.
            queryParams["flag"] = "1";
            return AppUtilsFunction.ExecuteProcedure("Web_GoodsSaletypeAnalysis_List", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Each name here is a column of the procedure's result that the pager totals. A name
            // the procedure does not return has no column to sum.
            items.Add("xsl");
            items.Add("jshj");
            items.Add("pfl");
            items.Add("pfj");
            items.Add("lsl");
            items.Add("lsj");
            items.Add("wtdxl");
            items.Add("wtdxj");
            items.Add("zsl");
           
        }
    }
}
