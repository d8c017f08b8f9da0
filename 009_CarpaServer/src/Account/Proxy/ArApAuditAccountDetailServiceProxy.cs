/*
 * Client-side wrapper for the AR/AP audit account detail service at the ajax path passed to the
 * base constructor. Several operations have two overloads. The callback form passes onSuccess and
 * null to Invoke and returns nothing. The other form returns Invoke's result straight to the
 * caller. Every call names its operation by string and sends its arguments in a HashObject whose
 * keys label each value.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Account.Proxy
{
    public class ArApAuditAccountDetailServiceProxy : PageServiceProxy
    {
        public ArApAuditAccountDetailServiceProxy()
        :base ("CarpaServer/CarpaServer.Account.ArApAuditAccountDetailService.ajax") 
        {
        }

        public void GetBtypeInfo(string btypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "btypeid" }, new object[] { btypeid });
            Invoke<IHashObject>("GetBtypeInfo", args, onSuccess, null);
        }

        public void GetHeadFieldStr(WebServiceSucceedEventHandler<string> onSuccess)
        {
            // There are no arguments, so an empty HashObject is sent instead of null.
            Invoke<string>("GetHeadFieldStr", new HashObject(), onSuccess, null);
        }

        public string GetHeadFieldStr()
        {
            return Invoke<string>("GetHeadFieldStr", new HashObject());
        }

        /// <summary>
        /// This overload sends the whole par object under a single key and yields a bool. The
        /// overload below uses the same operation name but sends billnumberid and billtype as
        /// separate keys and returns an int.
        /// </summary>
        public void SetReconciliation(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "par" }, new object[] { par });
            Invoke<bool>("SetReconciliation", args, onSuccess, null);
        }

        /// <summary>
        /// Marks one bill (billnumberid, billtype) reconciled; the rows updated, as the report pages'
        /// SetReconciliation (StatTypeBuyDetailBaseServiceProxy).
        /// </summary>
        public int SetReconciliation(string billnumberid, string billtype)
        {
            return Invoke<int>("SetReconciliation", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }));
        }

        /// <summary>
        /// The non-generic Invoke and handler are used here, so success carries no result value.
        /// The list is sent as one argument under the key "list".
        /// </summary>
        public void doSave(IList list, WebServiceSucceedEventHandler onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "list" }, new object[] { list });
            Invoke("doSave", args, onSuccess, null);
        }

        public void doSave(IList list)
        {
            IHashObject args = new HashObject(new string[] { "list" }, new object[] { list });
            Invoke("doSave", args);
        }

        /// <summary>
        /// data is wrapped whole under the key "data", not unpacked into separate keys.
        /// </summary>
        public void GetReconciliationState(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            IHashObject args = new HashObject(new string[] { "data" }, new object[] { data });
            Invoke<bool>("GetReconciliationState", args, onSuccess, null);
        }

        public bool GetReconciliationState(IHashObject data)
        {
            IHashObject args = new HashObject(new string[] { "data" }, new object[] { data });
            return Invoke<bool>("GetReconciliationState", args);
        }
    }
}
