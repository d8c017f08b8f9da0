using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's AlipayMicroPay page.
    /// </summary>
    public class AlipayMicroPayServiceProxy : PageServiceProxy
    {
        public AlipayMicroPayServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.AlipayMicroPayService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckAlipay(string arg0, int vchType)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckAlipay", new Carpa.Collections.HashObject(new string[] { "arg0", "vchType" }, new object[] { arg0, vchType }));
        }

        public Carpa.Collections.IHashObject GetAliTotalFee(string tradeId, string aliTradeId)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetAliTotalFee", new Carpa.Collections.HashObject(new string[] { "tradeId", "aliTradeId" }, new object[] { tradeId, aliTradeId }));
        }

        public Carpa.Collections.IHashObject MicroPay(Carpa.Collections.IHashObject chargeInfo, string authCode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("MicroPay", new Carpa.Collections.HashObject(new string[] { "chargeInfo", "authCode" }, new object[] { chargeInfo, authCode }));
        }
    }
}
