/*
 * Proxy for BusinessReportAccountDetailService.ajax. Its single call sends four strings and
 * receives a string result through its handler.
 */
namespace CarpaServer.SaleSystem.Proxy {
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class BusinessReportAccountDetailServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BusinessReportAccountDetailServiceProxy() : 
                base("CarpaServer/CarpaServer.SaleSystem.BusinessReportAccountDetailService.ajax") {
        }
        
        /// <summary>
        /// All four arguments, including both dates, travel as strings, so any date formatting is
        /// up to the caller. The names and values arrays must keep the same order.
        /// </summary>
        public void GetBalanceValue(string flag, string startdate, string enddate, string ctypeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "flag",
                    "startdate",
                    "enddate",
                    "ctypeid"};
            object[] __paramValues1 = new object[] {
                    flag,
                    startdate,
                    enddate,
                    ctypeid};
            base.Invoke("GetBalanceValue", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
    }
}
