/*******************************************************************************
*** 文 件 名 : QuerybuyListServiceProxy.cs
*** 功能描述 : 查询本期采退货列表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Buy.QuerybuyListService.ajax)
*** 完成日期 : 2022-11-18 14:15:34
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Buy.Proxy
{
    /// <summary>
    /// Proxy for the QuerybuyListService path, offering two check calls that each report an int.
    /// </summary>
    public class QuerybuyListServiceProxy : PageServiceProxy
    {
        public QuerybuyListServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.QuerybuyListService.ajax")
        {
        }

        public void CheckGetData(string Mode, string Typeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Mode and Typeid are both sent as strings, and the int result arrives in onSuccess.
            this.Invoke<int>("CheckGetData", new HashObject("Mode"
                , Mode, "Typeid"
                    , Typeid)
                , onSuccess, null);
        }

        public void CheckMixPrice(IHashObject QueryPara, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The whole QueryPara object is nested under one key instead of being spread into
            // separate arguments.
            this.Invoke<int>("CheckMixPrice", new HashObject("QueryPara"
                    , QueryPara)
                , onSuccess, null);

        }
    }
}
