using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateOnelyInfo page.
    /// </summary>
    public class UpdateOnelyInfoServiceProxy : PageServiceProxy
    {
        public UpdateOnelyInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpdateOnelyInfoService.ajax")
        {
        }

        public void GetAllErpConfig()
        {
            base.Invoke("GetAllErpConfig", new Carpa.Collections.HashObject());
        }

        public string GetErpConfig(string name)
        {
            return base.Invoke<string>("GetErpConfig", new Carpa.Collections.HashObject(new string[] { "name" }, new object[] { name }));
        }

        /// <summary>
        /// Whether the account is bound to the e-commerce system (the menus and the base-info pages ask before they use it).
        /// </summary>
        /// <summary>Updates the bound ERP's stock of the bill's products.</summary>
        public void FUpdatePtypeQtyToErp(string vchcode, int vchtype)
        {
            base.Invoke("FUpdatePtypeQtyToErp", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }

        public bool IsERPBind()
        {
            return base.Invoke<bool>("IsERPBind", new Carpa.Collections.HashObject());
        }

        public Carpa.Collections.IHashObject DeleteMoneInfo(System.Collections.IList selectedItems, int mode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DeleteMoneInfo", new Carpa.Collections.HashObject(new string[] { "selectedItems", "mode" }, new object[] { selectedItems, mode }));
        }

        public void DeleteOnelyInfo(string typeid, int model)
        {
            base.Invoke("DeleteOnelyInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "model" }, new object[] { typeid, model }));
        }

        public Carpa.Collections.IHashObject UpdateMoneInfo(System.Collections.IList selectedItems, int mode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("UpdateMoneInfo", new Carpa.Collections.HashObject(new string[] { "selectedItems", "mode" }, new object[] { selectedItems, mode }));
        }

        public void UpdateOnelyInfo(string typeid, string isstop, string p3, int model)
        {
            base.Invoke("UpdateOnelyInfo", new Carpa.Collections.HashObject(new string[] { "typeid", "isstop", "p3", "model" }, new object[] { typeid, isstop, p3, model }));
        }

        public void UpdatePtypeQty(string erpvchs, int p2)
        {
            base.Invoke("UpdatePtypeQty", new Carpa.Collections.HashObject(new string[] { "erpvchs", "p2" }, new object[] { erpvchs, p2 }));
        }

        public void UpdateSn(string erpvchs, int p2, string p3, string p4, string p5)
        {
            base.Invoke("UpdateSn", new Carpa.Collections.HashObject(new string[] { "erpvchs", "p2", "p3", "p4", "p5" }, new object[] { erpvchs, p2, p3, p4, p5 }));
        }

        public Carpa.Collections.IHashObject UpQty(System.Collections.IList selectedItems, int index)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("UpQty", new Carpa.Collections.HashObject(new string[] { "selectedItems", "index" }, new object[] { selectedItems, index }));
        }

        public Carpa.Collections.IHashObject UpSn(System.Collections.IList selectedItems, int index)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("UpSn", new Carpa.Collections.HashObject(new string[] { "selectedItems", "index" }, new object[] { selectedItems, index }));
        }
    }
}
