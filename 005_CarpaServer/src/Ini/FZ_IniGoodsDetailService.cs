/*
 * Serves an initial-stock detail page. Initialize puts a pager data source and three
 * permission-driven display values in the page context, and FzGetPath passes report path lookups
 * on to BaseUtils. The data source runs the FZGetBaseDetailIni procedure with the ptypeid, ktypeid
 * and ctypeid page parameters plus the current user id. Its constructor tells the base class which
 * columns hold product, color, size and quantity, and which columns need subtotals.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Base;

namespace CarpaServer.Ini
{
    /// <summary>
    /// 分店期初存货明细数据源瘦服务
    /// </summary>
    public class IniGoodsDetailService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 初始化页面数据源和权限
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new IniGoodsDetailPagerSource(PageParams);
            // Each value is an empty string when the user holds the permission and "****"
            // otherwise; ShowRetail follows the same rule with its own permission.
            Context["ReplaceText"] = UserLimit.KCQC_CBCK ? "" : "****";
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            Context["enablePrint"] = UserLimit.KCQC_DY;
        }

        /// <summary>
        /// 根据传入的数据取得报表路径
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public string FzGetPath(string mode,string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }
    }

    /// <summary>
    /// 分店期初存货明细数据源翔式服务代理
    /// </summary>
    [System.Serializable]
    public class IniGoodsDetailPagerSource : DressDbPagerDataSource
    {
        public IniGoodsDetailPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Held by reference, so DoQuery reads the page parameters as they stand when the query
            // runs.
            queryParams = pageParams;
            //出入库明细
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("total");
            // Pairs the price1 column with total; total is also registered as a subtotal field and
            // as a summary item.
            AddPriceField("price1", "total");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Arguments are positional, so their order must match the procedure: ptypeid, the
            // literal "GS", ktypeid, ctypeid and the user id.
            dbHelper.CommandTimeout = 2000;
            DataTable dt = dbHelper.ExecuteProcedure("FZGetBaseDetailIni"
                                                                                                        , queryParams["ptypeid"]
                                                                                                        , "GS"
                                                                                                        , queryParams["ktypeid"]
                                                                                                        , queryParams["ctypeid"]
                                                                                                        , AppUtils.UserInfo.UserID);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Keeps the base summary items and adds total and qty to the summary row.
            base.AddSummaryItems(items);
            items.Add("total");
            items.Add("qty");
        }
    }
}
