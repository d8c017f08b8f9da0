/*
 * Supplies the stock-count summary grid. The constructor clears the code and name filters, sets
 * flag to "1" and fills stypeid. DoQuery passes these, together with the operator, the warehouse
 * typeid, the current date and ifwx, to Gp_StockCheckHzBill. AddSummaryItems registers the
 * quantity and money columns to total.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 盘点汇总数据提供类
    /// </summary>
    [Serializable]
    public class StockCheckHzDataSource : XWDbPagerDataSource
    {
        public StockCheckHzDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Code and name filters are always blanked and flag is forced to "1", whatever the
            // page sent.
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["flag"] = "1";
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

#region  重写DoQUery
        /// <summary>
        /// 重写执行数据库查询
        /// </summary>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Arguments are positional, so their order must match the procedure's parameter list.
            // The date is always the current date from AppUtils.GetCruDate.
            return dbHelper.ExecuteProcedure("Gp_StockCheckHzBill",
                UserInfo.UserID,
                queryParams["typeid"],
                AppUtils.GetCruDate(),
                queryParams["usercode"],
                queryParams["fullname"],
                queryParams["flag"],
                queryParams["ifwx"],
                queryParams["stypeid"]);
            
        }
#endregion

#region  统计
        /// <summary>
        /// 添加统计
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("mqty");
            items.Add("nqty");
            items.Add("checkqty");
            items.Add("checkmqty");
            items.Add("checknqty");
            items.Add("countmqty");
            items.Add("countqty");
            items.Add("countnqty");
            items.Add("qtymoney");
            items.Add("countmoney");
        }
#endregion
    }

}
