/*
 * Builds the paged list for an employer sale-type analysis page. The page service puts a data
 * source into Context. That data source runs the stored procedure
 * Web_EmployerSaletypeAnalysis_List with the page parameters, the current user and a fixed
 * isshowzero flag, and asks for five result columns to be totalled.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;
using Galbenia.Web;
using Galbenia.XiWa.Script;
namespace CarpaServer.Sale
{
    /// <summary>
    /// Represents a EmployerSaletypeAnalysisDisplay_ListService.
    /// </summary>
    /// <remarks>在 EmployerSaletypeAnalysisWhereInput_Div.htm 中定义。</remarks>
    [NeedLogin]
    public class EmployerSaletypeAnalysisDisplay_ListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["EmployerSaletypeAnalysis_ListDataSource"] = new EmployerSaletypeAnalysis_ListDataSource(PageParams);
            
        }   
    }

    #region 加载列表的数据(EmployerSaletypeAnalysis_ListDataSource)

    [Serializable]
    public class EmployerSaletypeAnalysis_ListDataSource : XWDbPagerDataSource
    {
        public EmployerSaletypeAnalysis_ListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The data source keeps the page's own parameter object and adds its entries to it.
            this.queryParams = pageParams;
            // opratorid is always overwritten with the logged-in user and isshowzero is forced to
            // 1, so neither can be chosen through the page parameters.
            queryParams["opratorid"] = UserInfo.UserID;
            queryParams["isshowzero"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_EmployerSaletypeAnalysis_List", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("jshj");
            items.Add("pfj");
            items.Add("lsj");
            items.Add("wtdxj");
            items.Add("zsl");
        }
    }

    #endregion
}
