using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.SA
{
    public class SAPtypeBuyStatForm : Form
    {
        #region Variables

        internal Label lblTitle;
        internal Label lbldata;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal Button btnPre;
        internal Button btnNext;

        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.lblTitle = GetControl<Label>("lblTitle");
            this.lbldata = GetControl<Label>("lbldata");
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.report = GetControl<ReportAction>("report");
            this.btnPre = GetControl<Button>("btnPre");
            this.btnNext = GetControl<Button>("btnNext");

            SAPtypeBuyStatAction action = (SAPtypeBuyStatAction)Action;
            this.grid.RowKeyDown += new EventHandler<DataGridRowKeyDownEventArgs>(action.doRowKeyDown);
            this.grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.doLagerChanging);
            this.grid.RowDoubleClick += new EventHandler(action.doNext);
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doNext);
            this.grid.AfterDataBind += new EventHandler(action.doAfterBind);
            this.grid.SelectionChanged += new EventHandler(action.doChange);
            GetControl<Button>("__button1").Click += new EventHandler(action.doGridPagerRefresh);
            this.btnPre.Click += new EventHandler(action.doPre);
            this.btnNext.Click += new EventHandler(action.doNext);
        }
        #endregion
    }
}
