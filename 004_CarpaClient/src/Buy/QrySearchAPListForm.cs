/*
 * Binds a search layout to QrySearchAPListAction: a BranchGroup panel, the sBtype selector, a
 * Filter drop-down, the includeYF check box and a grid. Each of three unnamed buttons gets its own
 * handler: ShowData, ShowList and DetailBills. The buttons are kept only as locals and matched by
 * the names __button1 to __button3, so the handler each one gets depends only on that name in the
 * layout.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
    public class QrySearchAPListForm : Form {
        internal HPanel BranchGroup;

        internal XWSelectorEdit sBtype;

        internal DropDownEdit Filter;

        internal CheckBox includeYF;

        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.includeYF = this.GetControl<CheckBox>("includeYF");
            Button btnSearch = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button btnList = this.GetControl<Button>("__button2");
            Button btnDetail = this.GetControl<Button>("__button3");
            QrySearchAPListAction Action = (QrySearchAPListAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnSearch)).Click += new System.EventHandler(Action.ShowData);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnList)).Click += new System.EventHandler(Action.ShowList);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(btnDetail)).Click += new System.EventHandler(Action.DetailBills);
        }
    }
}
