/*
 * Client proxy for the StockCheckService .ajax path. Each method builds a HashObject whose keys
 * are the argument names and passes it, with the server method name, to the inherited Invoke. Most
 * calls exist only in callback form, with the result handed to onSuccess. CheckEtypeid and
 * checkKtypeidsoncout also have overloads that return the result directly.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
    public class StockCheckServiceProxy : PageServiceProxy
    {
        public StockCheckServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockCheckService.ajax")
        {
        }

        public void ModiPass(string nid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModiPass", new HashObject("nid", nid), onSuccess, null);
        }

        /// <summary>
        /// The key keeps the capitalised spelling StockCheckID, unlike the lower-case nid used by
        /// the neighbouring bill calls.
        /// </summary>
        public void CopyBill(string StockCheckID, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("CopyBill", new HashObject("StockCheckID", StockCheckID), onSuccess, null);
        }

        public void DelBill(string nid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DelBill", new HashObject("nid", nid), onSuccess, null);
        }

        /// <summary>
        /// The whole _params object is sent as one value under the key _params, so its inner fields
        /// reach the server nested, not as top-level keys.
        /// </summary>
        public void DelPassBill(IHashObject _params, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DelPassBill", new HashObject("_params", _params), onSuccess, null);
        }

        /// <summary>
        /// The dates go as strings and isSerialCheck as an int, so the caller must format them
        /// before calling. The result arrives in onSuccess as an untyped IList.
        /// </summary>
        public void PdClBill(string nid, string startdate, string enddate, int isSerialCheck, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("PdClBill", new HashObject("nid", nid, "startdate", startdate, "enddate", enddate, "isSerialCheck", isSerialCheck), onSuccess, null);
        }

        public void CheckEtypeid(string nid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckEtypeid", new HashObject("nid", nid), onSuccess, null);
        }

        /// <summary>
        /// This returning overload sends the same nid key as the callback form, so both reach the
        /// same server method.
        /// </summary>
        public bool CheckEtypeid(string nid)
        {
            return Invoke<bool>("CheckEtypeid", new HashObject("nid", nid));
        }

        public void checkKtypeidsoncout(string ktypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("checkKtypeidsoncout", new HashObject("ktypeid", ktypeid), onSuccess, null);
        }

        /// <summary>
        /// The int result is returned directly; its meaning is defined by the server method.
        /// </summary>
        public int checkKtypeidsoncout(string ktypeid)
        {
            return Invoke<int>("checkKtypeidsoncout", new HashObject("ktypeid", ktypeid));
        }

    }
}
