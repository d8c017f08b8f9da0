/*
 * Forwards calls to the remote CarryLossProfitService at the .ajax address set in the constructor,
 * with arguments sent in a HashObject keyed by parameter name. CheckSTypesPeriod and
 * CheckCurrentDate come as handler and returning pairs. doPostAccount has one overload with a
 * handler and one that takes no handler and returns nothing. Save exists only with a handler.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class CarryLossProfitServiceProxy : PageServiceProxy
    {
        public CarryLossProfitServiceProxy()
            : base("CarpaServer/CarpaServer.AC.CarryLossProfitService.ajax")
        {
        }

        public void doPostAccount(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler onSuccess)
        {
            // The handler type here has no type argument, unlike the string and IHashObject
            // callbacks elsewhere in this class.
            this.Invoke("doPostAccount", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        public void doPostAccount(Carpa.Collections.IHashObject par)
        {
            // With no handler and a void return, this overload gives the caller nothing back from
            // Invoke.
            this.Invoke("doPostAccount", new HashObject(new string[] { "par" }, new object[] { par }));
        }

        public void CheckSTypesPeriod(string ids, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke("CheckSTypesPeriod", new HashObject(new string[] { "ids" }, new object[] { ids }), onSuccess);
        }

        public string CheckSTypesPeriod(string ids)
        {
            return this.Invoke<string>("CheckSTypesPeriod", new HashObject(new string[] { "ids" }, new object[] { ids }));
        }

        public void CheckCurrentDate(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke("CheckCurrentDate", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public string CheckCurrentDate(string typeid)
        {
            return this.Invoke<string>("CheckCurrentDate", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
