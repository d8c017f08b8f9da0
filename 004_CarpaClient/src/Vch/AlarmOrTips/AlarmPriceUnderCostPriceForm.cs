/*
 * Binds two labels, a grid, and OK and Close buttons, then casts the form's Action to
 * AlarmPriceUnderCostPriceAction. No events are attached here.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Vch.AlarmOrTips
{
    public class AlarmPriceUnderCostPriceForm : Form
    {
        internal Label Tip;

        internal XWGrid grid;

        internal Label Tip1;

        internal OkButton btnOk;

        internal CloseButton btnClose;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Tip = base.GetControl<Label>("Tip");
            this.grid = base.GetControl<XWGrid>("grid");
            this.Tip1 = base.GetControl<Label>("Tip1");
            this.btnOk = base.GetControl<OkButton>("btnOk");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            // The cast still checks the action type: a form opened with another action throws
            // InvalidCastException here.
            AlarmPriceUnderCostPriceAction action = (AlarmPriceUnderCostPriceAction)base.Action;
        }
    }
}
