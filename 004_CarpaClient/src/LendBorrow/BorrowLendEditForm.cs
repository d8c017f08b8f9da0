/*
 * Binds the bill date, bill code and a selector of a lend or borrow edit dialog. The dialog's only
 * button sends its click to the action's doConfirm.
 */
namespace CarpaClient.LendBorrow {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// BorrowLendEditForm
    /// </summary>	
    public class BorrowLendEditForm : Form {
        internal DateEdit billdate;
        internal TextEdit billcode;
        internal XWSelectorEdit etypeFullName;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.billdate = this.GetControl<DateEdit>("billdate");
            this.billcode = this.GetControl<TextEdit>("billcode");
            this.etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            // The button stays a local because only its click is needed.
            Button button1 = this.GetControl<Button>("__button1");
            BorrowLendEditAction action = (BorrowLendEditAction)this.Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
    
}
