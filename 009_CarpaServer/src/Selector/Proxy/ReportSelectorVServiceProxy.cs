/*******************************************************************************
*** 文 件 名 : ReportSelectorVServiceProxy.cs
*** 功能描述 : 报表选择器服务适配程序
            (服务路径：CarpaServer/CarpaServer.Selector.ReportSelectorVService.ajax)
*** 完成日期 : 2022-11-18 14:18:39
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Selector.Proxy
{
    /// <summary>
    /// Inherits the selector calls of SelectorVServiceProxy, so UUServer, SetParidToStore,
    /// QuickQueryBaseInfo and GetCurOperatorInfo all go to the report selector path.
    /// </summary>
    public class ReportSelectorVServiceProxy : SelectorVServiceProxy
    {
        /// <summary>
        /// Supplies the ReportSelectorVService path to the protected base constructor.
        /// </summary>
        public ReportSelectorVServiceProxy()
            : base("CarpaServer/CarpaServer.Selector.ReportSelectorVService.ajax")
        {
        }
    }
}
