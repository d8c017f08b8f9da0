/*
 * Supplies paged product query results: the constructor connects with the current user's
 * connection string and keeps the page parameters, and DoQuery hands them to
 * ProductAssociateDataSourceHelper.
 */
using System;
using System.Web.Script.Serialization;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.WebShop
{
    [Serializable]
    public class ProductAssociateDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 商品指定查询
        /// </summary>
        /// <param name="pageParams">查询条件{query:'关键字',wareClass:'商品类别',warehouse:'仓库'}</param>
        public ProductAssociateDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Stored in the inherited queryParams so DoQuery can use them later.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // A new helper is created for each query, using the dbHelper supplied by the base
            // class.
            ProductAssociateDataSourceHelper fs = new ProductAssociateDataSourceHelper(dbHelper);
            return fs.DoQuery(queryParams);
        }

    }


}
