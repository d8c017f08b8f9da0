// Written after GatheringAction (a scan-code charge) and the WxMicroPay/AlipayMicroPay proxies, for PassRetailClient and VipPayFeeAction.
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// 扫码付款/退款: sends the wallet charge (type "PAY", with the customer's pay code) or refund
    /// (type "BACK") that PageParams describe (total, vchcode, body, vchtype, guid, ...). The opener
    /// reads Success and out_trade_no when the page closes.
    /// </summary>
    public abstract class MicroPayAction : PageAction<MicroPayForm>
    {
        /// <summary>True once the wallet accepted the charge or refund.</summary>
        public bool Success { get; private set; }

        /// <summary>The merchant trade number of the accepted charge or refund.</summary>
        public string out_trade_no { get; private set; }

        /// <summary>The page's view.</summary>
        protected abstract string GamlName { get; }

        /// <summary>Sends the charge or refund to the wallet's page service.</summary>
        protected abstract IHashObject MicroPay(IHashObject chargeInfo, string authCode);

        protected override MicroPayForm CreateForm()
        {
            return GamlReader.LoadForm<MicroPayForm>(GamlName);
        }

        internal void doOk(object sender, EventArgs e)
        {
            bool pay = PageParams.GetValue<string>("type", "PAY") == "PAY";
            string authCode = Convert.ToString(Form.PayCode.Value);
            UIUtils.CheckError(pay && string.IsNullOrEmpty(authCode), "请输入支付码");
            IHashObject result = MicroPay(PageParams, pay ? authCode : string.Empty);
            Success = result.GetValue<bool>("result", false);
            out_trade_no = result.GetValue<string>("out_trade_no", string.Empty);
            UIUtils.CheckError(!Success, result.GetValue<string>("msg", string.Empty));
            Form.DoOk();
        }
    }

    /// <summary>微信扫码付款/退款.</summary>
    public class WxMicroPayAction : MicroPayAction
    {
        protected override string GamlName
        {
            get { return "Bill/RetailBill/WxMicroPay.gaml"; }
        }

        protected override IHashObject MicroPay(IHashObject chargeInfo, string authCode)
        {
            return new WxMicroPayServiceProxy().MicroPay(chargeInfo, authCode);
        }
    }

    /// <summary>支付宝扫码付款/退款 (the charge carries the bill's goods).</summary>
    public class AlipayMicroPayAction : MicroPayAction
    {
        protected override string GamlName
        {
            get { return "Bill/RetailBill/AlipayMicroPay.gaml"; }
        }

        protected override IHashObject MicroPay(IHashObject chargeInfo, string authCode)
        {
            return new AlipayMicroPayServiceProxy().MicroPay(chargeInfo, authCode);
        }
    }
}
