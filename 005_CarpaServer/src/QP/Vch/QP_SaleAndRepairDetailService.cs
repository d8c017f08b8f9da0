/*
 * Sets up a query page listing the details of sale and repair bills. Initialize puts the bill type
 * list and a paging data source into Context. The data source adds aliases to the page parameters
 * under the names the QP_QuerySaleAndRepair_Detail procedure reads, runs that procedure for each
 * query, and sums quantity and total. Cost and margin are summed as well only when the cost-price
 * limit is on.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;



namespace CarpaServer.QP.Vch
{
    /// <summary>
    /// 销售单明细查询服务
    /// </summary>
    [NeedLogin]
    public class QP_SaleAndRepairDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["SaleQueryDetailDataSource"] = new QP_SaleAndRepairDetailServiceDataSource(PageParams);
        }
    }


    /// <summary>
    /// 销售单明细查询数据源
    /// </summary>
    [Serializable]
    public class QP_SaleAndRepairDetailServiceDataSource : XWDbPagerDataSource
    {
        public QP_SaleAndRepairDetailServiceDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The keys below are written onto the same object passed in as pageParams, so the
            // original lowercase keys stay next to the new aliases.
            queryParams = pageParams;
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["EtypeName"] = queryParams["etypeid"]; //业务员
            queryParams["BtypeName"] = queryParams["btypeid"];//往来单位
            queryParams["PTypeName"] = queryParams["ptypeid"];//物品
            queryParams["Department"] = queryParams["dtypeid"];  //部门
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            // The procedure receives the whole parameter hash, including both the original keys
            // and the aliases added in the constructor.
            return AppUtilsFunction.ExecuteProcedure("QP_QuerySaleAndRepair_Detail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            // Cost and margin columns are summed only when Limit.LIMIT_CHECKCOSTPRICE is set.
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                items.Add("costtotal");
                items.Add("maoli");
            }
        }
    }
}
