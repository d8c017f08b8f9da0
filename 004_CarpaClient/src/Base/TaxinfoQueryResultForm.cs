/*
 * Binds the tax info result form's grid, print button, report action, spacer and four buttons,
 * then routes grid and button events to TaxinfoQueryResultAction.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class TaxinfoQueryResultForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// taxReport is a ReportAction, yet it is fetched with the same GetControl lookup as the
        /// visual controls.
        /// </summary>
        internal ReportAction taxReport;
        internal HSpacer printPannel;
        internal Button btnEdit;
        internal Button btnDelete;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.taxReport = base.GetControl<ReportAction>("taxReport");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // Two buttons without fields, "__button1" and "__button2", are fetched as locals. They
            // sit between btnEdit and btnDelete only for their click wiring.
            Button button1 = base.GetControl<Button>("__button1");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            Button button2 = base.GetControl<Button>("__button2");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            TaxinfoQueryResultAction action = (TaxinfoQueryResultAction)base.Action;
            // A mouse entering a row and a double-click on a row go to separate handlers,
            // doRowMouseEnter and doRowDbClick.
            this.grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            // button1 runs doRead and button2 runs doQueryCond, while the named buttons run doEdit
            // and doDelete.
            button1.Click += new System.EventHandler(action.doRead);
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            button2.Click += new System.EventHandler(action.doQueryCond);
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
        }
    }
}
