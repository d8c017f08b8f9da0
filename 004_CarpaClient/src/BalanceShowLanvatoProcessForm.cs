/*
 * Looks up the hidden ids, labels and grid of a balance display screen by name and keeps them in
 * internal fields, where other code in the assembly can reach them. No control events are wired
 * here.
 */
namespace CarpaClient {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// BalanceShowLanvatoProcessForm
    /// </summary>	
    public class BalanceShowLanvatoProcessForm : Form {
        internal HiddenField MoneyBillNumberId;
        internal HiddenField GoodsBillNumberId;
        internal Label BillCode;
        internal Label BillName;
        internal Label EfullName;
        internal Label CompleteTotal;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            // Each field is filled from the control whose layout name matches the string. The
            // string decides which control is found, not the field name, so changing one does not
            // change the other.
            this.MoneyBillNumberId = this.GetControl<HiddenField>("MoneyBillNumberId");
            this.GoodsBillNumberId = this.GetControl<HiddenField>("GoodsBillNumberId");
            this.BillCode = this.GetControl<Label>("BillCode");
            this.BillName = this.GetControl<Label>("BillName");
            this.EfullName = this.GetControl<Label>("EfullName");
            this.CompleteTotal = this.GetControl<Label>("CompleteTotal");
            this.grid = this.GetControl<XWGrid>("grid");
            // The cast fails unless the action is a BalanceShowLanvatoProcessAction.
            BalanceShowLanvatoProcessAction action = (BalanceShowLanvatoProcessAction)this.Action;
        }
    }
    
}
