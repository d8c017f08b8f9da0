/*
 * Proxy for CombinationSaleBillListService that also implements IOrderBillListService. Code
 * holding that interface can therefore reach these calls, and signatures used by the interface
 * cannot be changed freely. It covers order execution, copying, comment editing, order download
 * and two audit checks. Handlers come in three kinds: generic ones that receive an IHashObject or
 * int reply, and non-generic ones for calls whose result is not read. Only IsExistsAuditingBill
 * also has a returning overload.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
    public class CombinationSaleBillListServiceProxy : PageServiceProxy, CarpaServer.Vch.Proxy.IOrderBillListService
    {
        public CombinationSaleBillListServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleBillListService.ajax")
        {
        }

        /// <summary>
        /// Sends the caller's order object under the key "obj", and reads the reply as an
        /// IHashObject.
        /// </summary>
        public void ExecOrder(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("ExecOrder", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }

        /// <summary>
        /// A list of orders and one stop reason shared by all of them are sent in a single request.
        /// </summary>
        public void BatchExecOrder(System.Collections.IList data, string stopreason, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("BatchExecOrder", new HashObject(new string[]{"data","stopreason"},new object[]{data,stopreason}), onSuccess, null);
        }

        /// <summary>
        /// billnumberid is a string in this class, not an int as in some other proxies, and the
        /// reply is read as an int.
        /// </summary>
        public void IsOrderCanEdit(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("IsOrderCanEdit", new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}), onSuccess, null);
        }

        public void Copy(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Copy", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }

        /// <summary>
        /// No arguments are needed, so an empty HashObject is sent, and the non-generic handler
        /// gets no result.
        /// </summary>
        public void AddDownLoadOrderBill(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("AddDownLoadOrderBill", new HashObject(), onSuccess, null);
        }

        public void EditComment(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("EditComment", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }

        /// <summary>
        /// The download parameters travel as one data object, and the handler receives no typed
        /// reply.
        /// </summary>
        public void DownLoadOrderBill(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DownLoadOrderBill", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Checks by bill type and stypeid, and the int reply reaches onSuccess.
        /// </summary>
        public void IsExistsAuditingFlow(string billtype, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("IsExistsAuditingFlow", new HashObject(new string[]{"billtype","stypeid"},new object[]{billtype,stypeid}), onSuccess, null);
        }

        public void IsExistsAuditingBill(string billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("IsExistsAuditingBill", new HashObject(new string[]{"billnumberid"},new object[]{billnumberid}), onSuccess, null);
        }
        /// <summary>
        /// The returning overload sends the same single key and gives Invoke's int back directly.
        /// </summary>
        public int IsExistsAuditingBill(string billnumberid)
        {
            return Invoke<int>("IsExistsAuditingBill", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
        }
    }
}
