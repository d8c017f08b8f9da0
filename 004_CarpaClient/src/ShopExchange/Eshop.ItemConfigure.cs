/*
 * Binds a drop-down and eleven selector editors of a configuration form to an
 * EshopItemConfigureAction. Only three events are attached: the stype change, the Eshop change and
 * the submit button. The other selectors are read by the action through their internal fields.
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
    public class EshopItemConfigureForm : Form
    {
        /// <summary>
        /// Each XWSelectorEdit field is looked up by a key equal to its field name, so renaming a
        /// field without the layout key leaves the lookup broken.
        /// </summary>
        internal XWSelectorEdit stype;
        internal DropDownEdit Eshop;
        internal XWSelectorEdit payfor;
        internal XWSelectorEdit getfee;
        internal XWSelectorEdit feeitem;
        internal XWSelectorEdit comeinitem;
        internal XWSelectorEdit sale;
        internal XWSelectorEdit buyer;
        internal XWSelectorEdit mall;
        internal XWSelectorEdit freight;
        internal XWSelectorEdit freightitem;
        internal XWSelectorEdit atypeid;

        #region Initialize Code
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stype = this.GetControl<XWSelectorEdit>("stype");
            this.Eshop = this.GetControl<DropDownEdit>("Eshop");
            this.payfor = this.GetControl<XWSelectorEdit>("payfor");
            this.getfee = this.GetControl<XWSelectorEdit>("getfee");
            this.feeitem = this.GetControl<XWSelectorEdit>("feeitem");
            this.comeinitem = this.GetControl<XWSelectorEdit>("comeinitem");
            this.sale = this.GetControl<XWSelectorEdit>("sale");
            this.buyer = this.GetControl<XWSelectorEdit>("buyer");
            this.mall = this.GetControl<XWSelectorEdit>("mall");
            this.freight = this.GetControl<XWSelectorEdit>("freight");
            this.freightitem = this.GetControl<XWSelectorEdit>("freightitem");
            this.atypeid = this.GetControl<XWSelectorEdit>("atypeid");
            Button __button1 = this.GetControl<Button>("__button1");
            EshopItemConfigureAction action_ = (EshopItemConfigureAction)this.Action;
			// A change of stype calls doClearAtypeid, so the atypeid selector depends on stype and
			// is reset by the action when stype changes.
			this.stype.Change += new System.EventHandler(action_.doClearAtypeid);
			// OnShopNameChange runs whenever the Eshop drop-down value changes.
			this.Eshop.Change += new System.EventHandler(action_.OnShopNameChange);
			// __button1 submits through doSubmit, which reads the selector fields at click time.
			__button1.Click += new System.EventHandler(action_.doSubmit);
		}
        #endregion
    }
}
