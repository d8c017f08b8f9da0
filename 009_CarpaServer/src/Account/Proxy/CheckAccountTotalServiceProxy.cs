/*******************************************************************************
*** 文 件 名 : CheckAccountTotalServiceProxy.cs
*** 功能描述 : 往来对账汇总表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Account.CheckAccountTotalService.ajax)
*** 完成日期 : 2022-11-18 14:14:33
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Client-side proxy bound to the CheckAccountTotalService path; its one method forwards a
    /// single named server call through the inherited Invoke.
    /// </summary>
    public class CheckAccountTotalServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path passed to the base constructor decides which server service every Invoke on
        /// this instance reaches.
        /// </summary>
        public CheckAccountTotalServiceProxy()
            : base("CarpaServer/CarpaServer.Account.CheckAccountTotalService.ajax")
        {
        }
        public void GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, int includeYS, int includeYF, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            // Arguments are packed as alternating key and value pairs, and includeYS and includeYF
            // are sent as int, not bool. The result reaches onSuccess typed as decimal, and null
            // fills the last Invoke argument.
            this.Invoke<decimal>("GetBalanceValue", new HashObject("szBranchid"
                , szBranchid, "szBtypeid"
                    , szBtypeid, "lCount"
                    , lCount, "Enddate"
                    , Enddate, "includeYS"
                    , includeYS, "includeYF"
                    , includeYF)
                , onSuccess, null);
        }
    }
}
