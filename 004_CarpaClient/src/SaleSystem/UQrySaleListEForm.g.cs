namespace CarpaClient.SaleSystem {
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class UQrySaleListEForm : Form {
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.grid = this.GetControl<XWGrid>("grid");
            UQrySaleListEAction action = (UQrySaleListEAction) this.Action;
        }
    }
}
