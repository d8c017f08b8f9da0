/*
 * Runs Web_QueryStypePmInfo through AppUtilsFunction.ExecuteProcedure with operator, branch and
 * product id all set to 00001. The returned table is not inspected, so only an exception marks a
 * failure.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceInfo
{
    public class PriceInfo_Function_Test
    {
        /// <summary>
        /// 用于测试分支机构的商品价格动态，调用Web_QueryStypePmInfo此方法有事务控制，为测试方便将其中的开始和回滚事务给去掉
        /// PriceInfo.htm/PriceInfo.js/PriceInfoService.cs
        /// </summary>
        public void Stype_PmPriceInfoService_Test()
        {
            IHashObject requestParam = new HashObject();
            requestParam["OperatorId"] = "00001";
            requestParam["STypeId"] = "00001";
            requestParam["PTypeId"] = "00001";

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryStypePmInfo", requestParam);
        }
    }
}
