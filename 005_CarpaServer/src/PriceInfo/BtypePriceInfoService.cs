/*
 * Paged query page for business-unit prices; it runs Web_QueryBtypePriceInfo with the current user
 * as operator.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceInfo
{
    /// <summary>
    /// 往来单位价格查询
    /// </summary>
    [NeedLoginAttribute]
    public class BtypePriceInfoService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "BtypePriceInfoDataSource";
            ProcedureName = "Web_QueryBtypePriceInfo";
            QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
