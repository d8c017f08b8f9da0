/*
 * Binds an entry layout to PosAtypeAddAction: the hdRecID hidden field, the Branch and Atype
 * selectors, a TaxRate number box and a remark text box. It attaches doOk to btnOk's Click, which
 * is the only event wired.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Pos {
    public class PosAtypeAddForm : Form {
        internal HiddenField hdRecID;

        internal XWSelectorEdit Branch;

        internal XWSelectorEdit Atype;

        internal NumberEdit TaxRate;

        internal TextEdit txtRemark;

        internal Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.hdRecID = this.GetControl<HiddenField>("hdRecID");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.Atype = this.GetControl<XWSelectorEdit>("Atype");
            this.TaxRate = this.GetControl<NumberEdit>("TaxRate");
            this.txtRemark = this.GetControl<TextEdit>("txtRemark");
            // btnOk is stored in an internal field, so other types in the same assembly can reach
            // it.
            this.btnOk = this.GetControl<Button>("btnOk");
            PosAtypeAddAction Action = (PosAtypeAddAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(Action.doOk);
        }
    }
}
