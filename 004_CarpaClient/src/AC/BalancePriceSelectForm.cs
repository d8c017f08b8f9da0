/*
 * Binds the price-entry form's named controls to fields and routes their events to a
 * BalancePriceSelectAction. Edits to the original amount and to the exchange rate share one
 * handler, edits to the standard amount have their own, and Confirm calls doConfirm.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
namespace CarpaClient.AC
{
    /// <summary>
    /// 结算价格选择-Form
    /// </summary>
    public class BalancePriceSelectForm : Form
    {
        internal NumberEdit original;
        internal NumberEdit exchangerate;
        internal NumberEdit standard;
        internal Label Fdc;
        internal Button Confirm;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.original = GetControl<NumberEdit>("original");
            this.exchangerate = GetControl<NumberEdit>("exchangerate");
            this.standard = GetControl<NumberEdit>("standard");
            this.Fdc = GetControl<Label>("Fdc");
            this.Confirm = GetControl<Button>("Confirm");
            // The cast throws InvalidCastException if the form's Action is any other type, so this
            // form works only when paired with BalancePriceSelectAction.
            BalancePriceSelectAction action = (BalancePriceSelectAction)this.Action;

            this.original.Change += new EventHandler(action.doOriginalChange);
            // The exchange rate reuses doOriginalChange, so a change to either this field or the
            // original amount runs the same handler.
            this.exchangerate.Change += new EventHandler(action.doOriginalChange);
            this.standard.Change += new EventHandler(action.doStandardChange);
            this.Confirm.Click += new EventHandler(action.doConfirm);
        }
        #endregion
    }
}
