using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 预订单支付: shows the pay barcode of a pre-order (JcOrderBillAction.doPay, a sale bill paid on
    /// the spot); the opener goes on when it closes. The barcode image is fetched for the page's
    /// code string and pre-order, and deleted on the server when the page closes.
    /// </summary>
    public class PayBarcodeAction : PageAction<PayBarcodeForm, PayBarcodeServiceProxy>
    {
        /// <summary>The barcode image the server made for this page (deleted when it closes).</summary>
        private string payBarcodePath;

        private string PreOrderId
        {
            get
            {
                string preorderid = Convert.ToString(Form.hidPreorderid.Value);
                return string.IsNullOrEmpty(preorderid) ? PageParams.GetValue<string>("preorderid", "") : preorderid;
            }
        }

        /// <summary>Fetches the pay barcode for the page's code string and pre-order and shows it.</summary>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            Service.getBarcodeAgain(Convert.ToString(Form.enCodeString.Value), PreOrderId, path =>
            {
                if (string.IsNullOrEmpty(path))
                    return;
                payBarcodePath = path;
                Form.img.Url = path;
            });
        }

        /// <summary>Deletes the barcode image on the server as the page closes.</summary>
        internal void doFormClosing(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(payBarcodePath))
                return;
            string path = payBarcodePath;
            payBarcodePath = null;
            Service.DeletePayBarcode(path, () => { });
        }

        /// <summary>
        /// Asks the pre-order's state: a failure (negative erpcode) shows the server's errmsg, as
        /// the pre-order upload does; otherwise the page closes with OK.
        /// </summary>
        internal void doCheckPreOrderStatus(object sender, EventArgs e)
        {
            Service.GetPreOrderStatus(PageParams.GetValue<int>("billnumberid", 0), PreOrderId, status =>
            {
                if (status != null && status.GetValue<int>("erpcode", 0) < 0)
                {
                    MessageBox.Show(status.GetValue<string>("errmsg", ""));
                    return;
                }
                Form.DoOk();
            });
        }

        /// <summary>Closes the page with OK.</summary>
        internal void doComfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
