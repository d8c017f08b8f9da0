/*
 * Client-side proxy for the voucher query page service. Each public method packs its arguments
 * into a HashObject of name/value pairs and hands it, with a remote method name, to the inherited
 * Invoke. Methods that take a success handler pass it on, with null as the fourth argument. The
 * two overloads without a handler either return the Invoke result directly or discard it. The
 * class adds no fields of its own, so its calls share no state here and need no particular order.
 */
namespace CarpaServer.AC.Proxy
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    public class VoucherQueryServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Passes the fixed .ajax service path to PageServiceProxy; the methods below supply only
        /// method names and arguments, so this path is the one place that ties every call to the
        /// server-side service class named in it.
        /// </summary>
        public VoucherQueryServiceProxy()
            : base("CarpaServer/CarpaServer.AC.VoucherQueryService.ajax")
        { }
        /// <summary>
        /// The method name and the key "limit" are sent as strings, so renaming the C# parameter
        /// changes nothing, while editing either string changes what the server is asked for.
        /// </summary>
        public void UpdateOperatorLimt(int limit, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateOperatorLimt", new HashObject(new string[] { "limit" }, new object[] { limit }), onSuccess, null);
        }
        /// <summary>
        /// Same request with no handler; the method returns void, so the caller gets no result from
        /// it.
        /// </summary>
        public void UpdateOperatorLimt(int limit)
        {
            base.Invoke("UpdateOperatorLimt", new HashObject(new string[] { "limit" }, new object[] { limit }));
        }
        /// <summary>
        /// nbillids goes out as a single string value, unchanged; the proxy neither splits nor
        /// checks it, so an empty or null string is sent as is.
        /// </summary>
        public void GetCashMoneyItems(string nbillids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("GetCashMoneyItems", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
        }
        /// <summary>
        /// Overload without a handler that hands the IHashObject from Invoke straight back to the
        /// caller.
        /// </summary>
        public IHashObject GetCashMoneyItems(string nbillids)
        {
            return base.Invoke<IHashObject>("GetCashMoneyItems", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }));
        }
        /// <summary>
        /// The result arrives as a non-generic IList, so a handler must cast its items itself.
        /// </summary>
        public void GetGoodsBillID(string nbillids, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGoodsBillID", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
        }
        /// <summary>
        /// These three batch calls share one shape (key nbillids, IHashObject result) and differ
        /// only in the remote method name string.
        /// </summary>
        public void VoucherBatchPass(string nbillids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("VoucherBatchPass", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
        }
        public void VoucherConvertBatchPass(string nbillids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("VoucherConvertBatchPass", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
        }
        public void VoucherBatchRedPass(string nbillids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("VoucherBatchRedPass", new HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
        }
        /// <summary>
        /// Only the billnumberid entry of par is forwarded, renamed to the key billId; every other
        /// entry of par stays on the client.
        /// </summary>
        public void doEdit(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The server's doEdit(billId): the voucher the page puts in par as billnumberid.
            base.Invoke<IHashObject>("doEdit", new HashObject(new string[] { "billId" }, new object[] { par["billnumberid"] }), onSuccess, null);
        }
        /// <summary>
        /// doDeleted through doReCanceled each send billIds as one unchecked string under the key
        /// billIds and differ only in the remote method name.
        /// </summary>
        public void doDeleted(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doDeleted", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doAudited(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doAudited", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doReAudited(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doReAudited", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doChecked(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doChecked", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doReChecked(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doReChecked", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doCanceled(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doCanceled", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        public void doReCanceled(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doReCanceled", new HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
        }
        /// <summary>
        /// The names and values arrays are parallel, so billIds pairs with the first value and
        /// markError with the second; reordering one array without the other swaps what the server
        /// receives.
        /// </summary>
        public void doMarkError(string billIds, string markError, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("doMarkError", new HashObject(new string[] { "billIds", "markError" }, new object[] { billIds, markError }), onSuccess, null);
        }
        /// <summary>
        /// The four doAll methods select by stypeid alone rather than by bill ids and hand an IList
        /// to their handler.
        /// </summary>
        public void doAllCheck(string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("doAllCheck", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        public void doAllReCheck(string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("doAllReCheck", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        public void doAllAudited(string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("doAllAudited", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        public void doAllReAudited(string stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("doAllReAudited", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        /// <summary>
        /// Sends an empty HashObject, so the remote method gets no arguments; the handler receives
        /// a bool.
        /// </summary>
        public void checkBatchAudited(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("checkBatchAudited", new HashObject(), onSuccess, null);
        }
        public void checkBatchRepair(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("checkBatchRepair", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Takes stypeid like the doAll methods but reports a bool instead of a list.
        /// </summary>
        public void batchRepairBeforeCheck(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("batchRepairBeforeCheck", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }
        /// <summary>
        /// The key here is spelled nbillIds with a capital I, unlike the nbillids used above; keep
        /// the string exactly as written. The result is a plain string.
        /// </summary>
        public void doCountFundAccountResult(string nbillIds, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("doCountFundAccountResult", new HashObject(new string[] { "nbillIds" }, new object[] { nbillIds }), onSuccess, null);
        }
    }
}
