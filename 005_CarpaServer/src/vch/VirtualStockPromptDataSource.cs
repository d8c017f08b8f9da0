/*
 * A paged data source comparing virtual stock. The constructor stores the page parameter object
 * and adds the operator id plus four comma-style lists for ptypes, ktypes, quantities and units.
 * DoQuery passes these, together with billnumberid from the page parameters, positionally to
 * Web_QueryCompareVirtualStock.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 虚拟库存数据分页数据源
    /// </summary>
    [Serializable()]
    public class VirtualStockPromptDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 创建虚拟库存数据源
        /// </summary>
        /// <param name="pageParams"></param>
        /// <param name="ptypeids"></param>
        /// <param name="ktypeids"></param>
        /// <param name="qtys"></param>
        /// <param name="units"></param>
        public VirtualStockPromptDataSource(IHashObject pageParams, string ptypeids, string ktypeids, string qtys, string units)
            : base(UserInfo.ConnectionString)
        {
            // This keeps the caller's object itself, so the added keys also appear in pageParams.
            this.queryParams = pageParams;

            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["ktypeids"] = ktypeids;
            queryParams["ptypeids"] = ptypeids;
            queryParams["qtys"] = qtys;
            queryParams["units"] = units;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The arguments are positional, so their order must match the procedure's parameters.
            // The operator id is read from UserInfo at query time rather than from the stored
            // OperatorId.
            return dbHelper.ExecuteProcedure("Web_QueryCompareVirtualStock", new object[]{
                UserInfo.UserID,
                queryParams["ktypeids"], 
                queryParams["ptypeids"],
                queryParams["qtys"],
                queryParams["units"], 
                queryParams["billnumberid"]
            });
        }
    }
}
