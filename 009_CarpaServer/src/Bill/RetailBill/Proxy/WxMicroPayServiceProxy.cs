using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's WxMicroPay page.
    /// </summary>
    public class WxMicroPayServiceProxy : PageServiceProxy
    {
        public WxMicroPayServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.WxMicroPayService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckWxpay(string arg0, int vchType)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckWxpay", new Carpa.Collections.HashObject(new string[] { "arg0", "vchType" }, new object[] { arg0, vchType }));
        }

        public Carpa.Collections.IHashObject GetRefundData(string tradeId, string wxTradeId, string wxMchID)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetRefundData", new Carpa.Collections.HashObject(new string[] { "tradeId", "wxTradeId", "wxMchID" }, new object[] { tradeId, wxTradeId, wxMchID }));
        }

        public Carpa.Collections.IHashObject GetWxTotalFee(string tradeId, string wxTradeId, string wxMchID)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetWxTotalFee", new Carpa.Collections.HashObject(new string[] { "tradeId", "wxTradeId", "wxMchID" }, new object[] { tradeId, wxTradeId, wxMchID }));
        }

        public Carpa.Collections.IHashObject MicroPay(Carpa.Collections.IHashObject chargeInfo, string authCode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("MicroPay", new Carpa.Collections.HashObject(new string[] { "chargeInfo", "authCode" }, new object[] { chargeInfo, authCode }));
        }
    }
}
