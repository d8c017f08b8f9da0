/*
 * Runs the paged query for other-in and other-out bills through Gp_Web_QueryOtherOutOrOutline. It
 * passes the operator, category and bill type, and sums qty and total.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.UI;
using System;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.OtherInOutBill
{
    /// <summary>
    /// 其它入库出库单查询服务
    /// </summary>
    [NeedLogin]
    public class OtherInOrOutlineService : XWDbQueryPageService
    {

        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "OtherOutOrOutlineDataSource";
            ProcedureName = "Gp_Web_QueryOtherOutOrOutline";
            // 汇总字段
            SummaryFields = "qty, total";

            // These query parameters are handed to the stored procedure together with the paging
            // values.
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["EtypeId"] = PageParams.GetValue<string>("etypeid").ToString().Equals("")?"":PageParams.GetValue<string>("etypeid").ToString();
            QueryParams["BillType"] = PageParams.GetValue<string>("billtype");

            Context["title"] = PageParams.GetValue<string>("title").ToString();
            // A billtype of "INTYPE" picks the other-in print limit, and any other value picks the
            // other-out one.
            Context["ifprint"] = PageParams.GetValue<string>("billtype").Equals("INTYPE") ? Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT : Limit.LIMIT_OTHEROUTBILLL_VCHTYPE_QUERY_PRINT;

            PagerDataProcessor = new OtherOutOrOutlineXWDbPagerDataProcessor();
        }
    }
}
