/*
 * Fetches the Branch selector, the grid and btnMx by name, casts Action to UQueryConBtypeAction
 * and sends btnMx's click to doShowMx. There is no stat button here, and no other control gets a
 * handler.
 */
using System;

namespace CarpaClient.SaleSystem {
    public class UQueryConBtypeForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnMx;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnMx = GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            UQueryConBtypeAction action = (UQueryConBtypeAction)Action;
            btnMx.Click += action.doShowMx;
        }

        public UQueryConBtypeForm() {
        }
    }
}
