/*
 * Wires four buttons of EshopApplyForm to four EshopApplyAction methods; the form keeps no control
 * fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;


namespace CarpaClient.ShopExchange
{
	public class EshopApplyForm :Form
	{
        #region Initialize Code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // All four buttons are locals, so the form holds no reference to them after this
            // method; each Click calls a different action method.
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            EshopApplyAction action_ = (EshopApplyAction)this.Action;
			__button1.Click += new System.EventHandler(action_.OrderDownload);
			__button2.Click += new System.EventHandler(action_.FreightDownload);
			__button3.Click += new System.EventHandler(action_.RenewalGoods);
			__button4.Click += new System.EventHandler(action_.UpdateGoodsStock);
		}
        #endregion
    }
}
