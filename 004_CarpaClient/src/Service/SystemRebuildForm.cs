/*
 * Binds a hidden field, seventeen check boxes and the rebuild button to internal fields. It then
 * hooks two handlers from the form's SystemRebuildAction: DoLoadData on the form's Loaded event
 * and doRebuild on the button's click. No check box gets a handler here, so the boxes take part
 * only through code that reads these fields.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
namespace CarpaClient.Service
{
    public class SystemRebuildForm : Form
    {
        /// <summary>
        /// Nothing in this method reads or sets IfAverageCostPrice; it is only looked up and
        /// stored.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField IfAverageCostPrice;
        internal Galbenia.Windows.Controls.CheckBox ClearInit;
        internal Galbenia.Windows.Controls.CheckBox ClearDraft;
        internal Galbenia.Windows.Controls.CheckBox ClearRecPrice;
        internal Galbenia.Windows.Controls.CheckBox ClearRecSalePrice;
        internal Galbenia.Windows.Controls.CheckBox chkstyperecbuyprice;
        internal Galbenia.Windows.Controls.CheckBox chkstyperecsaleprice;
        internal Galbenia.Windows.Controls.CheckBox ClearPriceTrack;
        internal Galbenia.Windows.Controls.CheckBox chkstypepricetrack;
        internal Galbenia.Windows.Controls.CheckBox ClearEventLog;
        internal Galbenia.Windows.Controls.CheckBox ClearMessage;
        internal Galbenia.Windows.Controls.CheckBox ClearPosData;
        internal Galbenia.Windows.Controls.CheckBox clearauditflow;
        internal Galbenia.Windows.Controls.CheckBox clearStopOrder;
        internal Galbenia.Windows.Controls.CheckBox clearCompleteOrder;
        internal Galbenia.Windows.Controls.CheckBox clearAllOrder;
        internal Galbenia.Windows.Controls.CheckBox clearCompleteAllotApply;
        internal Galbenia.Windows.Controls.CheckBox clearNoCompleteAllotApply;
        internal Galbenia.Windows.Controls.Button rebuild;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Each lookup key is a string literal separate from the field name. Renaming a field
            // does not change which control it receives; only the string selects the control.
            IfAverageCostPrice = GetControl<Galbenia.Windows.Controls.HiddenField>("IfAverageCostPrice");
            ClearInit = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearInit");
            ClearDraft = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearDraft");
            ClearRecPrice = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearRecPrice");
            ClearRecSalePrice = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearRecSalePrice");
            chkstyperecbuyprice = GetControl<Galbenia.Windows.Controls.CheckBox>("chkstyperecbuyprice");
            chkstyperecsaleprice = GetControl<Galbenia.Windows.Controls.CheckBox>("chkstyperecsaleprice");
            ClearPriceTrack = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearPriceTrack");
            chkstypepricetrack = GetControl<Galbenia.Windows.Controls.CheckBox>("chkstypepricetrack");
            ClearEventLog = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearEventLog");
            ClearMessage = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearMessage");
            ClearPosData = GetControl<Galbenia.Windows.Controls.CheckBox>("ClearPosData");
            clearauditflow = GetControl<Galbenia.Windows.Controls.CheckBox>("clearauditflow");
            clearStopOrder = GetControl<Galbenia.Windows.Controls.CheckBox>("clearStopOrder");
            clearCompleteOrder = GetControl<Galbenia.Windows.Controls.CheckBox>("clearCompleteOrder");
            clearAllOrder = GetControl<Galbenia.Windows.Controls.CheckBox>("clearAllOrder");
            clearCompleteAllotApply = GetControl<Galbenia.Windows.Controls.CheckBox>("clearCompleteAllotApply");
            clearNoCompleteAllotApply = GetControl<Galbenia.Windows.Controls.CheckBox>("clearNoCompleteAllotApply");
            rebuild = GetControl<Galbenia.Windows.Controls.Button>("rebuild");
            // The cast comes after all eighteen lookups and before both subscriptions. If Action
            // is another type, it throws InvalidCastException and neither DoLoadData nor doRebuild
            // is attached.
            CarpaClient.Service.SystemRebuildAction __action = (CarpaClient.Service.SystemRebuildAction)Action;
            // DoLoadData hangs off the form's own Loaded event rather than a control, so it is
            // triggered by the form loading, not by user input.
            this.Loaded += __action.DoLoadData;
            // rebuild is the only button here, and doRebuild is its only handler in this method.
            rebuild.Click += __action.doRebuild;
        }
    }
}
