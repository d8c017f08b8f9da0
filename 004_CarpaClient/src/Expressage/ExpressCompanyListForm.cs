/*
 * Connects the express company list to ExpressCompanyListAction. The query button, render block,
 * grid, print controls and the add, modify and delete buttons are fetched into fields. Clicks go
 * to QueryData, AddExpress, EditExpress and DeleteExpress, and a grid row double-click goes to
 * GridRowDoubleClick.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.Expressage
{
    public class ExpressCompanyListForm : Form
    {
        internal Button Query;
        internal VBlock renderBlock;
        internal XWGrid grid;
        /// <summary>
        /// The print button, report action, render block and print spacer are stored in fields but
        /// get no handler in this method.
        /// </summary>
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal HSpacer printPannel;
        internal Button btnAdd;
        internal Button btnModify;
        internal Button btnDel;

        protected override void InitializeAction()
        {
            Query = this.GetControl<Button>("Query");
            renderBlock = this.GetControl<VBlock>("renderBlock");
            grid = this.GetControl<XWGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            acReport = this.GetControl<ReportAction>("acReport");
            printPannel = this.GetControl<HSpacer>("printPannel");
            btnAdd = this.GetControl<Button>("btnAdd");
            btnModify = this.GetControl<Button>("btnModify");
            btnDel = this.GetControl<Button>("btnDel");
            ExpressCompanyListAction action = (ExpressCompanyListAction)Action;

            this.Query.Click += action.QueryData;
            // The row double-click has its own handler, GridRowDoubleClick, rather than reusing
            // EditExpress.
            this.grid.RowDoubleClick += action.GridRowDoubleClick;
            this.btnAdd.Click += action.AddExpress;
            this.btnModify.Click += action.EditExpress;
            this.btnDel.Click += action.DeleteExpress;

        }
    }

}
