/*
 * Sets up the product order statistics page. Initialize places the request parameters, a
 * delayed-query paged data source, permission flags, digit settings and two operator lists into
 * the page context. On each query the data source passes its stored parameters to
 * NBPHPtypeOrderListDataSourceHelper and declares which result columns are totalled.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.vch;
using CarpaServer.Dog;

namespace CarpaServer.PH
{
    /// <summary>
    /// 需牙商品统计表服务类
    /// FLVCH_vch_09225---增加商品类型查询条件
    /// </summary>
    public class NBPHPtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["info"] = this.PageParams;
            // The data source keeps the same PageParams object, so defaults the helper writes into
            // it also show up under "info".
            base.Context["NBPHPtypeOrderListDataSource"] = new NBPHPtypeOrderListDataSource(this.PageParams);
            base.Context["enablePrint"] = UserLimit.NBSPSQTJ_DY;//获取打印权限
            // Without the cost-view permission "****" is supplied as replacement text; with it, an
            // empty string.
            base.Context["ReplaceText"] = (UserLimit.NBSPSQTJ_CBCK) ? "" : "****";
            base.Context["enableLinkPage"] = UserLimit.NBJGSQTJ;
            //FLVCH_vch_12987   配置加载小数点的问题   
            AppUtils.GetDigits(base.Context);
            // These lists, loaded with codes 222 and 224 under "00001", feed the Opid1 and Opid3
            // filters that the helper binds.
            base.Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");//获取业务员
            base.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");//获取收货人
        }
    }

    [Serializable]
    [DelayQuery]
    public class NBPHPtypeOrderListDataSource : XWDbPagerDataSource
    {
        public NBPHPtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The parameters are stored by reference, not copied.
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            NBPHPtypeOrderListDataSourceHelper helper = new NBPHPtypeOrderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Each name is a column of the procedure's result that gets totalled.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");//待送商品数量
            items.Add("dhtotal");//待送商品总金额
            items.Add("wcqty");//完成商品数量
            items.Add("wwcqty");//完成商品总金额
            items.Add("actualqty");//软牙商品总金额
            items.Add("bdhqty");//B待送商品数量
            items.Add("bdhtotal");//B待送商品总金额
            items.Add("bwcqty");//B完成商品数量
            items.Add("bwwcqty");//B完成商品总金额

        }
    }
}
