/*
 * Supplies the size-by-size quantity page for one product's colors. The data source is a
 * distributing pager: each row is keyed by pctypeid, and qty is spread into columns by pstypeid
 * with size ordering and no sorting. Its DoQuery hands the request to
 * QuantityDetailDataSourceHelper. The helper calls FN_FZGoodsQtyCSdetail with the page filters and
 * the current user.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 商品分色码按尺码表汇总
    /// </summary>
    public class QuantityDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["QuantityDetailDataSource"] = new QuantityDetailDataSource(PageParams);
        }
    }

    [Serializable()]
    public class QuantityDetailDataSource : CarpaServer.DbPage.DistributingDbPagerDataSource
    {
        public QuantityDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The key, distributing and base-type names must match the columns that
            // FN_FZGoodsQtyCSdetail returns, or the expansion into size columns has nothing to
            // group on.
            KeyField = "pctypeid";
            DistributingField = "pstypeid";
            ShowFields.Add("qty");
            AllowSort = false;
            DistributingExpandColumnName = "DistributingExpand";
            DistributingBaseTypeName = "pstype";
            ISSizeSort = true;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QuantityDetailDataSourceHelper helper = new QuantityDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    public class QuantityDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public QuantityDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameter list.
            // The fixed literals and empty strings are passed as they are, and the filter values
            // come straight from queryParams without checks.
            DataTable dtb = dbHelper.ExecuteProcedure("FN_FZGoodsQtyCSdetail"
                , 'K'
                , "0000100001"
                , queryParams["ptypeid"]
                , queryParams["btypeid"]
                , queryParams["etypeid"]
                , queryParams["ktypeid"]
                , queryParams["branchid"]
                , ""
                , queryParams["startdate"]
                , queryParams["enddate"]
                , string.Empty
                , string.Empty
                , string.Empty
                , 0
                , AppUtils.UserInfo.UserID);
            return dtb;
        }
    }
}
