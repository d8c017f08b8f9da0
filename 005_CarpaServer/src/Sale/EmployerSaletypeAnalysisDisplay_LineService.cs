/*
 * Produces the line view of the employer sale-type analysis. The page service places a pager data
 * source in the page context. That source fills its rows from the
 * Web_EmployerSaletypeAnalysis_List stored procedure, using the page parameters plus two fixed
 * switches, and asks the pager to total five columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class EmployerSaletypeAnalysisDisplay_LineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["EmployerSaletypeAnalysis_LineDataSource"] = new EmployerSaletypeAnalysis_LineDataSource(PageParams);
        }
    }

    [Serializable()]
    public class EmployerSaletypeAnalysis_LineDataSource : XWDbPagerDataSource
    {
        public EmployerSaletypeAnalysis_LineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // This stores the caller's parameter object itself rather than a copy, so the
            // isshowzero and flag writes also show up in PageParams.
            queryParams = pageParams;

            queryParams["isshowzero"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The flag is set on every query, so any flag value arriving in the page parameters is
            // overwritten before the procedure runs.
            queryParams["flag"] = "1";
            return AppUtilsFunction.ExecuteProcedure("Web_EmployerSaletypeAnalysis_List", queryParams);
        }

        /// <summary>
        /// 合计项
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("jshj");
            items.Add("pfj");
            items.Add("lsj");
            items.Add("wtdxj");
            items.Add("zsl");
        }

    }
}
