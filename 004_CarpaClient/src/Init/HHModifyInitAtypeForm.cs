/*
 * Fetches a number editor and a confirm button by name and sends the button's Click to
 * DoConfirmClick on HHModifyInitAtypeAction, while the number editor gets no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Init
{
    public class HHModifyInitAtypeForm : Form
    {
        internal NumberEdit yrTotal;
        internal GraspButton Confirm;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.yrTotal = this.GetControl<NumberEdit>("yrTotal");
            this.Confirm = this.GetControl<GraspButton>("Confirm");
            HHModifyInitAtypeAction action = (HHModifyInitAtypeAction)this.Action;
            this.Confirm.Click += new EventHandler(action.DoConfirmClick);
        }
    }
}
