using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    /// <summary>
    /// 商品销售方式分析列表的数据源：同职员的 EmployerSaletypeAnalysis_ListDataSource（操作员、显示零行，不带 flag），
    /// 过程与合计列同商品的 GoodsSaletypeAnalysisDisplay_LineDataSource（Web_GoodsSaletypeAnalysis_List）
    /// </summary>
    [Serializable]
    public class GoodsSaletypeAnalysisDisplay_ListDataSource : XWDbPagerDataSource
    {
        public GoodsSaletypeAnalysisDisplay_ListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["opratorid"] = UserInfo.UserID;
            queryParams["isshowzero"] = 1;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GoodsSaletypeAnalysis_List", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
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
