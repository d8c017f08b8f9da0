/*
 * Two client proxies. One is for the StypeMoveInOutDetailService ajax path and has no calls of its
 * own. The other is for StockAgeInputService, whose SaveUserData sends eleven strings and returns
 * an Int32, either through a callback or directly.
 */
using System;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Stock.Proxy
{
    public class StypeMoveInOutDetailServiceProxy : PageServiceProxy
    {
        public StypeMoveInOutDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.StypeMoveInOutDetailService.ajax") { }

    }
}


namespace CarpaServer.Stock.Proxy
{
    public class StockAgeInputServiceProxy : PageServiceProxy
    {
        public StockAgeInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockAgeInputService.ajax") { }

        /// <summary>
        /// The names d through d10 and the values are listed in the same order, so the first
        /// argument goes under "d" and the eleventh under "d10". Adding a field means extending
        /// both arrays at the same position.
        /// </summary>
        public void SaveUserData(System.String d, System.String d1, System.String d2, System.String d3, System.String d4, System.String d5, System.String d6, System.String d7, System.String d8, System.String d9, System.String d10, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
            base.Invoke<System.Int32>("SaveUserData", new HashObject(new string[] { "d", "d1", "d2", "d3", "d4", "d5", "d6", "d7", "d8", "d9", "d10" },
                                    new object[] { d, d1, d2, d3, d4, d5, d6, d7, d8, d9, d10 }), onSuccess);
        }
        public System.Int32 SaveUserData(System.String d, System.String d1, System.String d2, System.String d3, System.String d4, System.String d5, System.String d6, System.String d7, System.String d8, System.String d9, System.String d10) {
            return base.Invoke<System.Int32>("SaveUserData", new HashObject(new string[] { "d", "d1", "d2", "d3", "d4", "d5", "d6", "d7", "d8", "d9", "d10" },
                                    new object[] { d, d1, d2, d3, d4, d5, d6, d7, d8, d9, d10 }));
        }

    }
}
