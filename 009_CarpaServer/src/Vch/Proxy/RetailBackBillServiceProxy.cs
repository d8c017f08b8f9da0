/*
 * Proxy to the RetailBackBillService endpoint, built on GoodsBillServiceProxy, whose constructor
 * takes the endpoint path. It adds IfValidateAccount in callback and blocking forms,
 * LoadOldSaleBill with five arguments, GetKtypeInfo keyed by typeid, billtype and contrlName, and
 * an untyped getLoadedData call.
 */
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class RetailBackBillServiceProxy : GoodsBillServiceProxy
    {
        public RetailBackBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.RetailBackBillService.ajax")
        {

        }

        public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The empty HashObject means the remote call is given no arguments.
            this.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
        }

        public bool IfValidateAccount()
        {
            return this.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
        }

        public void LoadOldSaleBill(string oldBillnumberid, int queryBillType, int billType, string ktypeid, string ids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // The five keys and five values are paired by position, so reordering one array
            // without the other sends values under the wrong names.
            this.Invoke<Carpa.Collections.IHashObject>("LoadOldSaleBill", new Carpa.Collections.HashObject(new string[] { "oldBillnumberid", "queryBillType", "billType", "ktypeid", "ids" }, new object[] { oldBillnumberid, queryBillType, billType, ktypeid, ids }), onSuccess, null);
        }

        public void GetKtypeInfo(string typeid, int billtype, string contrlName, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("GetKtypeInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "billtype", "contrlName" }, new object[] { typeid, billtype, contrlName }), onSuccess, null);
        }

        public void getLoadedData(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // The non-generic Invoke and handler bring no typed result back to the caller.
            this.Invoke("getLoadedData", new Carpa.Collections.HashObject(), onSuccess, null);
        }
    }
}
