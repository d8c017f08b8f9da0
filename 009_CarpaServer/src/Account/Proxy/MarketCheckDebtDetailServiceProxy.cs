/*******************************************************************************
*** 文 件 名 : MarketCheckDebtDetailServiceProxy.cs
*** 功能描述 : 往来对账明细表服务适配程序
            (服务路径：CarpaServer/CarpaServer.Account.MarketCheckDebtDetailService.ajax)
*** 完成日期 : 2022-11-18 14:17:48
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Proxy for the MarketCheckDebtDetailService path, offering GetBalanceValue in a callback form
    /// and in a form that returns the value directly.
    /// </summary>
    public class MarketCheckDebtDetailServiceProxy : PageServiceProxy
    {
        public MarketCheckDebtDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Account.MarketCheckDebtDetailService.ajax")
        {
        }
        public void GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, WebServiceSucceedEventHandler<double> onSuccess)
        {
            // Callback form: the four values go out under the key names shown, and the reply
            // reaches onSuccess typed as double, not decimal as in the total proxy; null fills the
            // last Invoke argument.
            this.Invoke<double>("GetBalanceValue", new HashObject("szBranchid"
                , szBranchid, "szBtypeid"
                    , szBtypeid, "lCount"
                    , lCount, "Enddate"
                    , Enddate)
                , onSuccess, null);
        }
        public double GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate)
        {
            // Sends the same request as the callback overload, but the double comes back as the
            // return value of Invoke instead of through a handler.
            return this.Invoke<double>("GetBalanceValue", new HashObject("szBranchid"
                , szBranchid, "szBtypeid"
                    , szBtypeid, "lCount"
                    , lCount, "Enddate"
                    , Enddate));
        }
    }
}
