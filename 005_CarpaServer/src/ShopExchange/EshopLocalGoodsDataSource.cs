/*
 * Paging data source for searching local goods. It keeps the page parameters and, on each query,
 * passes the query text to Web_EshopLocalGoodsSelectorQuery.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.ShopExchange
{
    /// <summary>
    /// 本地商品搜索数据源
    /// </summary>
    [Serializable]
    public class EshopLocalGoodsDataSource : XWDbPagerDataSource
    {
        public EshopLocalGoodsDataSource(IHashObject pageParams)
            : base(CarpaServer.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A missing query key is sent as an empty string.
            dbHelper.AddParameter("@Query",this.queryParams.GetValue<string>("query",String.Empty));
            return dbHelper.ExecuteProcedure("Web_EshopLocalGoodsSelectorQuery");
        }
    }
}
