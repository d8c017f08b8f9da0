/*
 * Stores the PassType drop-down in a field and sends an unnamed button's Click to doConfirm on
 * PosFilterRangeAction, which base.Action must be for the cast to succeed.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    public class PosFilterRangeForm : Form
    {
        internal DropDownEdit PassType;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.PassType = base.GetControl<DropDownEdit>("PassType");
            Button __button1 = base.GetControl<Button>("__button1");
            PosFilterRangeAction action = (PosFilterRangeAction) base.Action;
            __button1.Click += action.doConfirm;
        }
    }
}
