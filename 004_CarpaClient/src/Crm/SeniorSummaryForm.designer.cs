namespace CarpaClient.Crm
{
    using Galbenia.Windows.Controls;
    using System;

    public class SeniorSummaryForm : Form
    {
        internal HiddenField id;
        internal HiddenField param;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.id = base.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.param = base.GetControl<Galbenia.Windows.Controls.HiddenField>("param");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            SeniorSummaryAction action = (SeniorSummaryAction) base.Action;
            this.grid.SelectionChanged += new EventHandler(action.doSelectionChanged);
            this.grid.RowDoubleClick += new EventHandler(action.doModity);
            __button1.Click += new EventHandler(action.doQuery);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }
    }
}
