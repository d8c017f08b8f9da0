using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's PassVchBill page.
    /// </summary>
    public class PassVchBillServiceProxy : PageServiceProxy
    {
        public PassVchBillServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.PassVchBillService.ajax")
        {
        }

        public bool CancleAliPay(string out_trade_no, int arg1)
        {
            return base.Invoke<bool>("CancleAliPay", new Carpa.Collections.HashObject(new string[] { "out_trade_no", "arg1" }, new object[] { out_trade_no, arg1 }));
        }

        public bool CancleWxPay(string out_trade_no, int arg1, string wxMchID)
        {
            return base.Invoke<bool>("CancleWxPay", new Carpa.Collections.HashObject(new string[] { "out_trade_no", "arg1", "wxMchID" }, new object[] { out_trade_no, arg1, wxMchID }));
        }

        public void PassVch(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("PassVch", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveToGatheringDlyA_UpdateDly(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveToGatheringDlyA_UpdateDly", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }

        /// <summary>
        /// Clears the server's data of a retail bill that was not saved (the POS's clear call).
        /// </summary>
        public void ClearDlyRetailData(Carpa.Collections.IHashObject data)
        {
            base.Invoke("ClearDlyRetailData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void ClearDlyRetailData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearDlyRetailData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// Saves a retail bill in the given state (draft, save, save and post); the saved bill's
        /// values come back.
        /// </summary>
        public void SaveBillData(CarpaServer.Common.Proxy.BillSaveState state, Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("SaveBillData", new Carpa.Collections.HashObject(new string[] { "state", "data" }, new object[] { state, data }), onSuccess);
        }
    }
}
