using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ItemSaleOrderSelect page.
    /// </summary>
    public class ItemSaleOrderSelectServiceProxy : PageServiceProxy
    {
        public ItemSaleOrderSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ItemSaleOrderSelectService.ajax")
        {
        }

        public int CanModiOrderBill(int code, int vchtype)
        {
            return base.Invoke<int>("CanModiOrderBill", new Carpa.Collections.HashObject(new string[] { "code", "vchtype" }, new object[] { code, vchtype }));
        }

        public bool CheckOrderAudit()
        {
            return base.Invoke<bool>("CheckOrderAudit", new Carpa.Collections.HashObject());
        }

        public void DelItemSaleOrder(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelItemSaleOrder", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }

        public void DoItemSaleOrder(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoItemSaleOrder", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }

        public int GetAuditState(int vchtype, int vchcode)
        {
            return base.Invoke<int>("GetAuditState", new Carpa.Collections.HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }));
        }

        public int GetCanChangeOrder(int vchcode, int vchtype)
        {
            return base.Invoke<int>("GetCanChangeOrder", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }

        public bool GetVchTypeAuditState()
        {
            return base.Invoke<bool>("GetVchTypeAuditState", new Carpa.Collections.HashObject());
        }

        public void ISOrderCopy(int vchtype, int vchcode, string macAddress, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ISOrderCopy", new Carpa.Collections.HashObject(new string[] { "vchtype", "vchcode", "macAddress" }, new object[] { vchtype, vchcode, macAddress }), onSuccess);
        }
    }
}
