/*
 * Relays calls for period lookups, a currency list, grid data, saving, balance checks and imports
 * to one remote service path. Each call wraps its argument in a HashObject under a key named after
 * the parameter. Most come in pairs: one overload hands the result to onSuccess, and the other
 * returns it directly. GetStartFperiod, GetGridDataSoure and savedata exist only in the handler
 * form.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    public class TeIniDataEntryServiceProxy : PageServiceProxy
    {


        public TeIniDataEntryServiceProxy()
            : base("CarpaServer/CarpaServer.Teller.TeIniDataEntryService.ajax")
        {

        }

        /// <summary>
        /// Sends stypeid under the key "stypeid" and passes the returned hash object to onSuccess.
        /// The overload below builds the same request and returns the object instead.
        /// </summary>
        public void GetFperiodDateByStypeID(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetFperiodDateByStypeID", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }

        public IHashObject GetFperiodDateByStypeID(string stypeid)
        {
            return Invoke<IHashObject>("GetFperiodDateByStypeID", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
        /// <summary>
        /// Both IfNoInit overloads send the same single stypeid key. The bool result goes to
        /// onSuccess here and is returned by the next overload.
        /// </summary>
        public void IfNoInit(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IfNoInit", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }

        public bool IfNoInit(string stypeid)
        {
            return Invoke<bool>("IfNoInit", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
        /// <summary>
        /// No arguments are needed, so an empty HashObject is sent, and the result is a list.
        /// </summary>
        public void GetAC_CURRENCY(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetAC_CURRENCY", new HashObject(), onSuccess);
        }

        public IList GetAC_CURRENCY()
        {
            return Invoke<IList>("GetAC_CURRENCY", new HashObject());
        }
        public void GetStartFperiod(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetStartFperiod", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess);
        }
        /// <summary>
        /// The caller's obj is nested as one value under the key "obj" rather than merged into the
        /// request, so its own keys stay inside it.
        /// </summary>
        public void GetGridDataSoure(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetGridDataSoure", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
        /// <summary>
        /// savedata gives its string result only through onSuccess; no overload returns it
        /// directly.
        /// </summary>
        public void savedata(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("savedata", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
        /// <summary>
        /// CheckBalance, CheckForImport and ImportData all wrap their argument under the key
        /// "data". The first two yield lists, and ImportData yields an int.
        /// </summary>
        public void CheckBalance(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("CheckBalance", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IList CheckBalance(IHashObject data)
        {
            return Invoke<IList>("CheckBalance", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        public void CheckForImport(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("CheckForImport", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public IList CheckForImport(IHashObject data)
        {
            return Invoke<IList>("CheckForImport", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        public void ImportData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ImportData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public int ImportData(IHashObject data)
        {
            return Invoke<int>("ImportData", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
