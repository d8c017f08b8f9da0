namespace CarpaClient.Commission
{
    using Galbenia.Windows.Controls;
    using System;

    public class NewJ_Js_CommissionListBaseForm : Form
    {
        internal HiddenField TypeField;
        internal HiddenField ifLine;
        internal Label lblReport;
        internal Label lblData;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TypeField = base.GetControl<Galbenia.Windows.Controls.HiddenField>("TypeField");
            this.ifLine = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifLine");
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.lblData = base.GetControl<Galbenia.Windows.Controls.Label>("lblData");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.tReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("tReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            NewJ_Js_CommissionListBaseAction action = (NewJ_Js_CommissionListBaseAction) base.Action;
            base.Loading += new EventHandler(action.doLoading);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            __button1.Click += new EventHandler(action.doInput);
            __button2.Click += new EventHandler(action.doShowDist);
            __button3.Click += new EventHandler(action.doShowLine);
            __button4.Click += new EventHandler(action.doShowDetail);
        }
    }
}
