/*
 * Binds a lookup layout to UVipFSRecordAction: the sOtype and vipcardno selectors, a btnLoad
 * button, the syBranch and Employee selectors, a Filter drop-down and a grid. btnLoad runs
 * btnLoadClick, the first unnamed button runs doStat and the second runs ShowDetail. The two
 * unnamed buttons live only in locals.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip {
    public class UVipFSRecordForm : Form {
        internal XWSelectorEdit sOtype;

        internal XWSelectorEdit vipcardno;

        internal Button btnLoad;

        internal XWSelectorEdit syBranch;

        internal XWSelectorEdit Employee;

        internal DropDownEdit Filter;

        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.sOtype = this.GetControl<XWSelectorEdit>("sOtype");
            this.vipcardno = this.GetControl<XWSelectorEdit>("vipcardno");
            this.btnLoad = this.GetControl<Button>("btnLoad");
            this.syBranch = this.GetControl<XWSelectorEdit>("syBranch");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            Button btn_ok = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button btn_cl = this.GetControl<Button>("__button2");
            // The cast throws InvalidCastException when the form carries another action type, so
            // in that case no handler is attached.
            UVipFSRecordAction Action = (UVipFSRecordAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnLoad)).Click += new System.EventHandler(Action.btnLoadClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btn_ok)).Click += new System.EventHandler(Action.doStat);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btn_cl)).Click += new System.EventHandler(Action.ShowDetail);
        }
    }
}
