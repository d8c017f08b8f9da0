/*
 * Backs a page showing how one product is distributed and sold. Initialize reads ptypeid and
 * period from the page parameters to set the product name, the pager source, footer visibility,
 * the cost mask and the print right. GoodsDistributePagerSource later runs the FZGoodsOnePFenBu
 * procedure with those same parameters. GetSaleData hands sales requests to IniGoodsPageHelper.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using System;
using System.Data;

namespace CarpaServer.Common
{
    /// <summary>
    /// 商品属性分布及详情
    /// </summary>
    public class GoodsDistributeService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetBaseInfo("ptype", PageParams.GetValue<string>("ptypeid"), 0);
            Context["fullname"] = AppUtils.GetBaseFullName("ptype", PageParams.GetValue<string>("ptypeid"));
            Context["dataSource"] = new GoodsDistributePagerSource(PageParams);
            // The footer is hidden for IsJmOperator users.
            Context["showfooter"] = !AppUtils.UserInfo.IsJmOperator;
            // A period of "00" uses the KCQC rights and any other period uses the KCZKB rights;
            // without the viewing right, ReplaceText is "****", otherwise it is empty.
            Context["ReplaceText"] = PageParams.GetValue<string>("period")=="00"?(UserLimit.KCQC_CBCK?"":"****"):(UserLimit.KCZKB_CBCK?"":"****");
            Context["enablePrint"] = PageParams.GetValue<string>("period") == "00" ? UserLimit.KCQC_DY : UserLimit.KCZKB_DY;
        }

        /// <summary>
        /// 商品销售情况（销售种类和数量）
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetSaleData(IHashObject data)
        {
            return IniGoodsPageHelper.GetSaleData(data);
        }

    }

    /// <summary>
    /// 商品属性分布及详情Source
    /// </summary>
    [Serializable]
    public class GoodsDistributePagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 后台连接数据库
        /// </summary>
        /// <param name="pageParams">前台传过来的参数</param>
        public GoodsDistributePagerSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            // The whole page-parameter hash is kept, so DoQuery reads its keys when the query runs
            // rather than at construction.
            this.queryParams = pageParams;
        }

        /// <summary>
        /// 应调用数据库中“商品属性分布及详情”的存储过程 
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // Arguments are positional and end with the current user's ID, so their order must
            // match the procedure.
            DataTable dt = dbHelper.ExecuteProcedure("FZGoodsOnePFenBu", queryParams["ifjoin"], queryParams["substitute"],
                queryParams["ptypeid"], queryParams["period"], queryParams["parid"], queryParams["ifself"], AppUtils.UserInfo.UserID);

            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These six result columns are registered as summary items, and their names must match
            // columns returned by FZGoodsOnePFenBu.
            items.Add("qty");
            items.Add("total");
            items.Add("monthsaleqty");
            items.Add("monthsaletaxtotal");
            items.Add("yearsaleqty");
            items.Add("yearsaletaxtotal");
        }
    }
}
