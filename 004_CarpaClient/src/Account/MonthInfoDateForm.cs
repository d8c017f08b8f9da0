/*
 * Looks up the hidden fbtPeriod field and HistoryGrid by name and wires the first unnamed button's
 * Click to SelectOk on the form's MonthInfoDateAction; the cast of this.Action throws
 * InvalidCastException if another action type is attached.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class MonthInfoDateForm : Form {
        internal HiddenField fbtPeriod;

        internal XWGrid HistoryGrid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.fbtPeriod = this.GetControl<HiddenField>("fbtPeriod");
            this.HistoryGrid = this.GetControl<XWGrid>("HistoryGrid");
            Button btn_ok = this.GetControl<Button>("__button1");
            MonthInfoDateAction Action = (MonthInfoDateAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btn_ok)).Click += new System.EventHandler(Action.SelectOk);
        }
    }
}
