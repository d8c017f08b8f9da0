/*
 * Opens a form for copying a trading partner's tiered price-difference settings from one partner
 * to another, loading its layout from a GAML file. The confirm handler rejects a copy onto the
 * same partner, collects the form data and sends it to the service, showing a wait indicator until
 * the service callback reports success.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect;
using CarpaServer.PriceProtect.Proxy;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 往来单位阶梯差价设置复制 Action
    /// </summary>
    public class PTypeDbmSetCopyAction : PageAction<PTypeDbmSetCopyForm, PTypeDbmSetCopyServiceProxy>
    {
        public PTypeDbmSetCopyAction(PTypeDbmSetCopyForm form)
            : base(form)
        {
        }

        public PTypeDbmSetCopyAction()
        {
        }

        protected override PTypeDbmSetCopyForm CreateForm()
        {
            // The form layout is read from this GAML path.
            return GamlReader.LoadForm<PTypeDbmSetCopyForm>("PriceProtect/PTypeDbmSetCopy.gaml");
        }

        /// <summary>
        /// 初始化操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            //验证
            if (this.Form.bfullnamex.Text == this.Form.btypeFullName.Text)
                UIUtils.CheckError(true, "相同的往来单位，不能复制！");
            // The same-partner check runs before this line, so only data for two different
            // partners reaches the service.
            IHashObject data = this.Form.SaveData();
            this.Service.ShowWaiting(this.Form, "请稍候...");
            // The success message is shown only from inside this callback, after the service call
            // returns.
            this.Service.SaveCopyData(data, (r) =>
            {
                new MessageBoxDelegate().doMessageBoxDelegateOk("复制成功！", this.Form);
            });
        }
    }
}
