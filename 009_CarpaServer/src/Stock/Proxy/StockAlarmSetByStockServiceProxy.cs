/*
 * Forwards stock alarm settings for a ktypeid to one remote service path. DealAlerm sends one
 * ptypeid with three decimal values and gets an int back. DealAlertPlSet sends a batch described
 * by ptypeids and a query type and gets a list back.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class StockAlarmSetByStockServiceProxy : PageServiceProxy
    {


        public StockAlarmSetByStockServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAlarmSetByStockService.ajax")
        {

        }

        public void DealAlerm(string ptypeid, decimal sx, decimal xx, decimal kc, string ktypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DealAlerm", new HashObject(new string[] { "ptypeid", "sx", "xx", "kc", "ktypeid" }, new object[] { ptypeid, sx, xx, kc, ktypeid }), onSuccess);
        }
        /// <summary>
        /// d11 to d33 form three triples of two strings and one decimal. An added triple needs both
        /// the key array and the value array extended in the same position.
        /// </summary>
        public void DealAlertPlSet(string usercode, string fullname, string ptypeids, string querytype, string ktypeid, string d11, string d12, decimal d13, string d21, string d22, decimal d23, string d31, string d32, decimal d33, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("DealAlertPlSet", new HashObject(new string[] { "usercode", "fullname", "ptypeids", "querytype", "ktypeid", "d11", "d12", "d13", "d21", "d22", "d23", "d31", "d32", "d33" }, new object[] { usercode, fullname, ptypeids, querytype, ktypeid, d11, d12, d13, d21, d22, d23, d31, d32, d33 }), onSuccess);
        }

    }
}
