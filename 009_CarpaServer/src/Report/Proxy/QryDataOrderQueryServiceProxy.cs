using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's QryDataOrderQuery page.
    /// </summary>
    public class QryDataOrderQueryServiceProxy : PageServiceProxy
    {
        public QryDataOrderQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Report.QryDataOrderQueryService.ajax")
        {
        }

        public int CanChangeOrder(int incode, int value)
        {
            return base.Invoke<int>("CanChangeOrder", new Carpa.Collections.HashObject(new string[] { "incode", "value" }, new object[] { incode, value }));
        }

        public void CanChangeOrder(int incode, int num, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CanChangeOrder", new Carpa.Collections.HashObject(new string[] { "incode", "num" }, new object[] { incode, num }), onSuccess);
        }

        public int CanModiOrderBill(Carpa.Collections.IHashObject selectedRowData)
        {
            return base.Invoke<int>("CanModiOrderBill", new Carpa.Collections.HashObject(new string[] { "selectedRowData" }, new object[] { selectedRowData }));
        }

        public bool CheckOrderAudit(bool isBuy)
        {
            return base.Invoke<bool>("CheckOrderAudit", new Carpa.Collections.HashObject(new string[] { "isBuy" }, new object[] { isBuy }));
        }

        public void CreateRed(int vchcode, string redReason, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CreateRed", new Carpa.Collections.HashObject(new string[] { "vchcode", "redReason" }, new object[] { vchcode, redReason }), onSuccess);
        }

        public int DeleteDlyOrderForm(int incode, int vchtype)
        {
            return base.Invoke<int>("DeleteDlyOrderForm", new Carpa.Collections.HashObject(new string[] { "incode", "vchtype" }, new object[] { incode, vchtype }));
        }

        public int GetAuditState(int value, int incode)
        {
            return base.Invoke<int>("GetAuditState", new Carpa.Collections.HashObject(new string[] { "value", "incode" }, new object[] { value, incode }));
        }

        public Carpa.Collections.IHashObject GetOrderInfo(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetOrderInfo", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool GetVchTypeAuditState(int p1)
        {
            return base.Invoke<bool>("GetVchTypeAuditState", new Carpa.Collections.HashObject(new string[] { "p1" }, new object[] { p1 }));
        }

        public void OrderCopy(int vchtype, int incode, string macAddress, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("OrderCopy", new Carpa.Collections.HashObject(new string[] { "vchtype", "incode", "macAddress" }, new object[] { vchtype, incode, macAddress }), onSuccess);
        }

        public void UserFinishOrderForm(Carpa.Collections.IHashObject obj2, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("UserFinishOrderForm", new Carpa.Collections.HashObject(new string[] { "obj2" }, new object[] { obj2 }), onSuccess);
        }
    }
}
