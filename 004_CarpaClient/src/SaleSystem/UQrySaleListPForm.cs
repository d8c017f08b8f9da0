/*
 * Fetches a grid and two buttons by name and sends btnMonth's click to doShowMonth and btnDetail's
 * click to doShowDetail on a UQrySaleListPAction. This form has no filter controls and no stat
 * button of its own, and the grid gets no handler.
 */
using System;

namespace CarpaClient.SaleSystem {
    public class UQrySaleListPForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnMonth;
        internal Galbenia.Windows.Controls.Button btnDetail;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnMonth = GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
            btnDetail = GetControl<Galbenia.Windows.Controls.Button>("btnDetail");
            UQrySaleListPAction action = (UQrySaleListPAction)Action;
            btnMonth.Click += action.doShowMonth;
            btnDetail.Click += action.doShowDetail;
        }

        public UQrySaleListPForm() {
        }
    }
}
