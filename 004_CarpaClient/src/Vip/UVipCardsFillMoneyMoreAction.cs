/*
 * Dialog for topping up VIP cards in one request. doConfirm checks the amount, sends the form data
 * to VIPCZMore and shows the returned text in fillmess; doClose closes the dialog.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vip.Proxy;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Vip
{
    public class UVipCardsFillMoneyMoreAction : PageAction<UVipCardsFillMoneyMoreForm, UVipCardsFillMoneyMoreServiceProxy>
    {
        public UVipCardsFillMoneyMoreAction(UVipCardsFillMoneyMoreForm form)
            : base(form)
        {
        }

        public UVipCardsFillMoneyMoreAction()
        {
        }

        protected override UVipCardsFillMoneyMoreForm CreateForm()
        {
            return GamlReader.LoadForm<UVipCardsFillMoneyMoreForm>("Vip/UVipCardsFillMoneyMore.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject hashObj = Form.SaveData();
            // The unboxing cast needs je to be stored as a decimal. Zero is always rejected, and
            // negatives are allowed only when VIPCZ_YXFSCZ is checked.
            decimal je = (decimal)hashObj["je"];
            if (je == 0)
            {
                MessageBox.Show("充值金额不能为0");
                return;
            }
            bool Is_yxfscz = (bool)Form.VIPCZ_YXFSCZ.Value;
            if (!Is_yxfscz)
            {
                if (je < 0)
                {
                    MessageBox.Show("充值金额为负数，您没有权限");
                    return;
                }
            }

            // Both limits are inclusive: -10,000,000 and 10,000,000 pass, while 10,000,000.01 is
            // rejected.
            if (je < -10000000)
            {
                MessageBox.Show("充值金额不能小于" + AppUtils.FormatNumberZeroString(-10000000m, "other", 0));
                return;
            }
            if (je > 10000000)
            {
                MessageBox.Show("充值金额不能大于" + AppUtils.FormatNumberZeroString(10000000m, "other", 0));
                return;
            }
            this.Service.AutoDisableOwningForm = true;
            this.Service.VIPCZMore(hashObj, delegate(string re)
                {
                    Form.fillmess.Text = re;
                });
            // The OK button is disabled as soon as the request is issued, before the result
            // arrives, and nothing here enables it again.
            Form.btnok.IsEnabled = false;
        }

        internal void doClose(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
