/*
 * Supplies the paged grid for a single-stock input page. Initialize gives the page parameters a
 * parid default and passes them to SingleStockInputPagerDataSource. On each page request, its
 * DoQuery delegates to SingleStockDsHelper. The helper calls Web_QuerySearchOneBaseInfo with the
 * current user, the "K" base type, the parent id, an optional filter and ntype. The context also
 * carries the user's row count and a fixed sysCount of 5 for the page.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;

using CarpaServer.Utils;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class SingleStockInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // parid must exist before the data source is built, because the helper reads
            // queryParams["parid"] without a key check.
            if (!PageParams.ContainsKey("parid")) PageParams["parid"] = UserInfo.PublicManKty;
            Context["ktypeDataSource"] = new SingleStockInputPagerDataSource(this.PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["sysCount"] = 5;
        }
        #region ktype编辑数据源

        [Serializable]
        public class SingleStockInputPagerDataSource : XWDbPagerDataSource
        {
            public SingleStockInputPagerDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
                // ntype is always forced to "0" here, so a value supplied in the page parameters
                // never reaches the procedure.
                this.queryParams["ntype"] = "0";
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                SingleStockDsHelper helper = new SingleStockDsHelper(dbHelper);
                return helper.DoQuery(this.queryParams);
            }

            
        }

        /// <summary>
        /// ktype编辑数据库操作类
        /// </summary>
        public class SingleStockDsHelper
        {
            private DbHelper dbHelper;
            public SingleStockDsHelper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            /// <summary>
            /// 查询数据
            /// </summary>
            /// <param name="queryParams"></param>
            /// <returns></returns>
            public DataTable DoQuery(IDictionary<string, object> queryParams)
            {
                // Arguments are positional: user id, "K", parid, filter (empty string when
                // absent), "3", ntype. GetResultDataTable hands the table back unchanged.
                return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QuerySearchOneBaseInfo", UserInfo.UserID, "K", queryParams["parid"], queryParams.ContainsKey("filter") ? queryParams["filter"] : string.Empty
                    ,"3",queryParams["ntype"]));
            }

            
            private DataTable GetResultDataTable(DataTable dataTable)
            {
                return dataTable;
            }
        }
        #endregion
    }
}
