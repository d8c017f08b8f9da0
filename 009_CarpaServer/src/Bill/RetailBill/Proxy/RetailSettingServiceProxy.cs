using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailSetting page.
    /// </summary>
    public class RetailSettingServiceProxy : PageServiceProxy
    {
        public RetailSettingServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailSettingService.ajax")
        {
        }

        /// <summary>
        /// The data the POS exports.
        /// </summary>
        public string GetExportDate()
        {
            return base.Invoke<string>("GetExportDate", new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// How many stores are registered.
        /// </summary>
        public int GetMDCount()
        {
            return base.Invoke<int>("GetMDCount", new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// The unit of the store.
        /// </summary>
        public System.Collections.IList GetMenBtype(string mdtypeid)
        {
            return base.Invoke<System.Collections.IList>("GetMenBtype", new Carpa.Collections.HashObject(new string[] { "mdtypeid" }, new object[] { mdtypeid }));
        }

        /// <summary>
        /// The POS terminals of the store.
        /// </summary>
        public void GetPosInfo(string mdname, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetPosInfo", new Carpa.Collections.HashObject(new string[] { "mdname" }, new object[] { mdname }), onSuccess);
        }

        /// <summary>
        /// Whether the POS has data.
        /// </summary>
        public bool HadPosData()
        {
            return base.Invoke<bool>("HadPosData", new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// Saves the retail settings.
        /// </summary>
        public void SaveRetailConfig(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveRetailConfig", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// The other retail setting pages (RetailBillSetting, RetailOtherSetting) call the same
        /// methods on their own page services.
        /// </summary>
        protected RetailSettingServiceProxy(string servicePath)
            : base(servicePath)
        {
        }

        /// <summary>
        /// Saves the retail settings (blocking form).
        /// </summary>
        public void SaveRetailConfig(Carpa.Collections.IHashObject data)
        {
            base.Invoke("SaveRetailConfig", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// Saves the function keys ("hotkey_" fields).
        /// </summary>
        public void UpdateHotKey(Carpa.Collections.IHashObject data)
        {
            base.Invoke("UpdateHotKey", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// The function keys' initial settings.
        /// </summary>
        public void HotKeyDefaul(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("HotKeyDefaul", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
