/*
 * Backs the sale-and-repair by-item query page. Initialize gives the page the bill type list and a
 * paged data source. That data source copies page parameters under the names the
 * QP_QuerySaleAndRepair_Line procedure expects and then runs the procedure. qty and total are
 * always summarized. costtotal and maoli are summarized only when the operator has the cost-price
 * permission.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Common;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    /// <summary>
    /// 销售修理按单品页面Service
    /// </summary>
    public class QP_SaleAndRepairLineService : PageService
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // The page must look this data source up under the BillIndexAuditCxDataSource key.
            Context["BillIndexAuditCxDataSource"] = new QP_SaleAndRepairLineServiceDataSource(PageParams);
        }
    }

    /// <summary>
    /// 销售修理按单品数据源
    /// </summary>
    [Serializable]
    public class QP_SaleAndRepairLineServiceDataSource : XWDbPagerDataSource
    {
        public QP_SaleAndRepairLineServiceDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // startdate is passed as BeginDate and typeid as PTypeid. The other ids are copied
            // under their capitalized names.
            queryParams["BeginDate"] = queryParams["startdate"];
            // OperatorID always comes from the logged-in user.
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["Etypeid"] = queryParams["etypeid"];
            queryParams["Btypeid"] = queryParams["btypeid"];
            queryParams["PTypeid"] = queryParams["typeid"];
            queryParams["Dtypeid"] = queryParams["dtypeid"];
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

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_QuerySaleAndRepair_Line", queryParams);
        }
    }
}
