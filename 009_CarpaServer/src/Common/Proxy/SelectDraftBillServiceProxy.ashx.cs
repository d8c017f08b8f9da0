/*
 * Proxy for the draft bill selection service. Each method wraps its arguments in a HashObject
 * whose key and value arrays line up by position, then passes it with the operation name to the
 * inherited Invoke. CheckLendBillSerial and UpdateLendBillComment come in pairs: one overload
 * delivers an int to a callback, and the other returns it from Invoke<int> directly. No fields are
 * kept, so calls can be made in any order.
 */
using System.Collections.Generic;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class SelectDraftBillServiceProxy : PageServiceProxy
    {
        public SelectDraftBillServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SelectDraftBillService.ajax")
        {
        }

        /// <summary>
        /// All five settings go as strings under their own keys. The handler is the non-generic
        /// kind, so no typed result is delivered.
        /// </summary>
        public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveUserConfigData", new Carpa.Collections.HashObject(new string[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" }, new object[] { url, loadbilltype, begindate, loadbillstate, nflag }), onSuccess);
        }

        public void ReverseAudit(Carpa.Collections.IHashObject paramObject, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("ReverseAudit", new Carpa.Collections.HashObject(new string[] { "paramObject" }, new object[] { paramObject }), onSuccess);
        }

        public void CheckLendBillSerial(string nbillid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("CheckLendBillSerial", new Carpa.Collections.HashObject(new string[] { "nbillid" }, new object[] { nbillid }), onSuccess);
        }

        /// <summary>
        /// Uses the same key and operation name as the callback overload above; only the way the
        /// int comes back differs.
        /// </summary>
        public int CheckLendBillSerial(string nbillid)
        {
            return base.Invoke<int>("CheckLendBillSerial", new Carpa.Collections.HashObject(new string[] { "nbillid" }, new object[] { nbillid }));
        }

        public void UpdateLendBillComment(string nbillid, string explain, string comment, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("UpdateLendBillComment", new Carpa.Collections.HashObject(new string[] { "nbillid", "explain", "comment" }, new object[] { nbillid, explain, comment }), onSuccess);
        }

        public int UpdateLendBillComment(string nbillid, string explain, string comment)
        {
            return base.Invoke<int>("UpdateLendBillComment", new Carpa.Collections.HashObject(new string[] { "nbillid", "explain", "comment" }, new object[] { nbillid, explain, comment }));
        }

        /// <summary>
        /// Unlike the two-argument Search in the borrow and lend history filter proxy, this one
        /// also sends a billtype key.
        /// </summary>
        public void Search(string dbname, string usercodeOrfullname, string billtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("Search", new Carpa.Collections.HashObject(new string[] { "dbname", "usercodeOrfullname", "billtype" }, new object[] { dbname, usercodeOrfullname, billtype }), onSuccess);
        }

        /// <summary>
        /// The result arrives as an untyped IList rather than a hash object.
        /// </summary>
        public void SelectCar(string platenumber, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke("SelectCar", new Carpa.Collections.HashObject(new string[] { "platenumber" }, new object[] { platenumber }), onSuccess);
        }
    }
}
