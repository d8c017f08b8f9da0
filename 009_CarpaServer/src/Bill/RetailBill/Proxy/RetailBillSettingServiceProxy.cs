// Written after RetailSettingServiceProxy and PosAccreditRightServiceProxy for RetailBillSettingAction's calls.
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailBillSetting page: the retail settings, plus the
    /// rights of each store on products, units and accounts.
    /// </summary>
    public class RetailBillSettingServiceProxy : RetailSettingServiceProxy
    {
        public RetailBillSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailBillSettingService.ajax")
        {
        }

        /// <summary>
        /// Reaches the page service before the rights grids query it.
        /// </summary>
        public void GetService(WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("GetService", new Carpa.Collections.HashObject(), onSuccess);
        }

        /// <summary>
        /// Sets a store's right on one product, unit or account (RightMode, MenID, szTypeID, RState).
        /// </summary>
        public void SetBaseRight(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SetBaseRight", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// Whether the class typeid of the table has members.
        /// </summary>
        public void IsSonNuber(string typeid, string baseName, string baseIdName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsSonNuber", new Carpa.Collections.HashObject(new string[] { "typeid", "baseName", "baseIdName" }, new object[] { typeid, baseName, baseIdName }), onSuccess);
        }
    }
}
