/*
 * Wires a stock serial number page to a pager data source. Initialize stores
 * StockAgeSerialNumDataSource in Context under datasource. That data source is built from the page
 * parameters, with the current user's id added as OperatorId.
 */
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;
namespace CarpaServer.Stock

{
    /// <summary>
    /// 库存序号
    /// </summary>
    public class StockAgeSerialNumQueryService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            base.Context["datasource"] = new StockAgeSerialNumDataSource(PageParams);
        }

    }
    #region   数据集

    public class StockAgeSerialNumDataSource : XWDbPagerDataSource
    {
        public StockAgeSerialNumDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters are used directly, so OperatorId is added to that same object.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = new DataTable();
            return dt;
        }
    }

    #endregion
}
