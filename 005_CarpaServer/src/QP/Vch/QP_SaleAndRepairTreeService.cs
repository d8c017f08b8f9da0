/*
 * Serves a sale-and-repair tree report. Initialize publishes the bill type list and a paging data
 * source built from the page parameters. The data source adds the operator ID and copies ptypeid
 * into parid when it is non-empty. On each query it runs the tree procedure and reformats cost
 * price, cost total, margin and margin percentage in every row before returning the table. Cost
 * total and margin are summed only when the cost-price permission flag is set.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_SaleAndRepairTreeService : PageService
    {

        /// <summary>
        /// 服务器初始化。 当新的服务被创建实例化时执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["billTypes"] = AppUtils.GetBillTypeList();

            // The page binds to this context key, so renaming it means changing the page as well.
            Context["BillIndexAuditCxDataSource"] = new QP_SaleAndRepairTreeServiceDataSource(PageParams);
        }
    }


    [Serializable]
    public class QP_SaleAndRepairTreeServiceDataSource : XWDbPagerDataSource
    {
        private int intBillCount = 0;

        public QP_SaleAndRepairTreeServiceDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            queryParams ["operatorid"] = UserInfo.UserID;
            queryParams["etypeid"] = this.queryParams["etypeid"];
            queryParams["btypeid"] = this.queryParams["btypeid"];
            queryParams["ptypeid"] = this.queryParams["ptypeid"];
            queryParams["dtypeid"] = this.queryParams["dtypeid"];
            // Example: a ptypeid of 'abc' sets parid to 'abc', while an empty ptypeid leaves parid
            // as the page sent it.
            if (queryParams["ptypeid"].ToString() != "")
                queryParams["parid"] = queryParams["ptypeid"];
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                items.Add("costtotal");
                items.Add("maoli");
            }
        }

        public DataTable GetResultDataTable(DataTable dt, out int intBillCount)
        {

            intBillCount = 0;

            foreach (DataRow dr in dt.Rows)
            {
                // Cost price is formatted to four decimals and totals and margins to two. The rows
                // are changed in place and the same table is returned.
                dr["costprice"] = AppUtils.FormatNumberZero(dr["costprice"], 4);
                dr["costtotal"] = AppUtils.FormatNumberZero(dr["costtotal"], 2);
                dr["maoli"] = AppUtils.FormatNumberZero(dr["maoli"], 2);
                dr["maoliper"] = AppUtils.FormatNumberZero(dr["maoliper"], 2);
            }

            return dt;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("QP_QuerySaleAndRepair_Tree", queryParams), out intBillCount);
        }
    }
}
