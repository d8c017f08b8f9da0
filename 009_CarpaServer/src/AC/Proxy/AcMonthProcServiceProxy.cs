/*
 * Client-side wrapper for three operations of the month-processing service, reached through the
 * ajax path given to the base constructor. Each method packs its arguments into a HashObject keyed
 * by argument name. It hands that, the operation name and the success callback to the inherited
 * Invoke, with null as the last argument. Results arrive only through the callback.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.AC.Proxy
{
    public class AcMonthProcServiceProxy : PageServiceProxy
    {
        public AcMonthProcServiceProxy()
        :base ("CarpaServer/CarpaServer.AC.AcMonthProcService.ajax") 
        {
        }

        public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "stypeid" }, new object[] { stypeid });
            Invoke<IHashObject>("GetCurrentPeroidDate", args, onSuccess, null);
        }

        public void CheckBillVoucher(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "data" }, new object[] { data });
            Invoke<IList>("CheckBillVoucher", args, onSuccess, null);
        }

        /// <summary>
        /// Only the flag value of data is sent; every other key in data stays on the client.
        /// </summary>
        public void monthProc(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The server's monthProc(flag) reads only the flag that the page puts in data.
            IHashObject args = new HashObject(new string[] { "flag" }, new object[] { data["flag"] });
            Invoke<IList>("monthProc", args, onSuccess, null);
        }
    }
}
