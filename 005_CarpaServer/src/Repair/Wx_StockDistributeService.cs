/*
 * Serves the repair goods stock distribution statistics. Initialize puts the pager source into the
 * context. It also sets showCostPrice to an empty string for users with the cost-price permission,
 * and to a "****" mask otherwise. At query time the data source renames page parameters to the
 * names Web_QueryWxStockDisBy23 expects. The summary row is labelled with a constant and totals
 * qty and total.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Repair {
    [NeedLogin]
    public class Wx_StockDistributeService : PageService {
        public override void Initialize() {
            base.Initialize();
            
            Context["WxStockDistributeDataSource"] = new FillWxStockDistributeDataSource(base.PageParams);

            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
    }

    /// <summary>
    /// 7.0.8.539:维修商品库存分布统计
    /// </summary>
    [Serializable]
    public class FillWxStockDistributeDataSource : XWDbPagerDataSource {
        public FillWxStockDistributeDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString) {
            queryParams = pageParams;
            // The operator is fixed to the logged-in user when the source is built.
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            // The page's flag, typeid and startdate are copied under the procedure's names.
            // KTypeID is always "00000", and stypeid falls back to the user's own value when
            // absent.
            queryParams["ntype"] = queryParams["flag"];
            queryParams["parid"] = queryParams["typeid"];
            queryParams["EndDatePoint"] = queryParams["startdate"];
            queryParams["KTypeID"] = "00000";
            queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", UserInfo.StypeID);
            return dbHelper.ExecuteProcedure("Web_QueryWxStockDisBy23", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items) {
            // The name column carries the fixed "合计" label instead of a computed value.
            items.Add("sfullname", "合计", SummaryKind.Constant);
            items.Add("qty");
            items.Add("total");
        }
    }
}
