/*
 * Binds a report-style dialog to fields. It has two hidden fields, a title label, a page control,
 * two pairs of filter drop-downs with a bill grid each, two goods grids, bottom button panels, and
 * a print button next to a ReportAction. It then routes the form's Loading, Loaded and Closing
 * events, a hotkey, filter changes, grid row rendering and six button clicks to a
 * RationManageAction. Controls come in mirrored pairs: the first filter pair calls DoFilterChange,
 * the second pair calls DoFilterChange2, and both bill grids call DoBillGridRowRendering.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Report;

namespace CarpaClient.Report
{
    public class RationManageForm : Form
    {
        internal HiddenField limit;
        internal HiddenField limittype;
        internal VBlock FormPanle;
        internal Label PageTitle;
        internal PageControl PageControl;
        internal HPanel SecongRight;
        internal DropDownEdit RedFilter;
        internal DropDownEdit Filter;
        internal GraspGrid BillGrid;
        internal HPanel SecongRight2;
        internal DropDownEdit RedFilter2;
        internal DropDownEdit Filter2;
        internal GraspGrid BillGrid2;
        internal HBlock GridBlock;
        internal GraspGrid GoodsGrid2;
        internal GraspGrid GoodsGrid;
        internal HPanel BottomLeft;
        internal GraspButton bQuery;
        internal GraspButton bReceived;
        internal GraspButton bRedDashed;
        internal GraspButton bBillView;
        internal GraspButton bDiffAccept;
        internal HPanel BottomRightLeft;
        internal GraspButton Help;
        internal GraspControls.GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspControls.GraspCancelButton Close;
        internal HPanel BottomRightRight;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            limit = this.GetControl<HiddenField>("limit");
            limittype = this.GetControl<HiddenField>("limittype");
            // The hotkey is fetched in declaration order, before FormPanle, and kept in a local
            // that is used only to attach DoF5.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            FormPanle = this.GetControl<VBlock>("FormPanle");
            PageTitle = this.GetControl<Label>("PageTitle");
            PageControl = this.GetControl<PageControl>("PageControl");
            SecongRight = this.GetControl<HPanel>("SecongRight");
            RedFilter = this.GetControl<DropDownEdit>("RedFilter");
            Filter = this.GetControl<DropDownEdit>("Filter");
            BillGrid = this.GetControl<GraspGrid>("BillGrid");
            SecongRight2 = this.GetControl<HPanel>("SecongRight2");
            RedFilter2 = this.GetControl<DropDownEdit>("RedFilter2");
            Filter2 = this.GetControl<DropDownEdit>("Filter2");
            BillGrid2 = this.GetControl<GraspGrid>("BillGrid2");
            GridBlock = this.GetControl<HBlock>("GridBlock");
            GoodsGrid2 = this.GetControl<GraspGrid>("GoodsGrid2");
            GoodsGrid = this.GetControl<GraspGrid>("GoodsGrid");
            BottomLeft = this.GetControl<HPanel>("BottomLeft");
            bQuery = this.GetControl<GraspButton>("bQuery");
            bReceived = this.GetControl<GraspButton>("bReceived");
            bRedDashed = this.GetControl<GraspButton>("bRedDashed");
            bBillView = this.GetControl<GraspButton>("bBillView");
            bDiffAccept = this.GetControl<GraspButton>("bDiffAccept");
            BottomRightLeft = this.GetControl<HPanel>("BottomRightLeft");
            Help = this.GetControl<GraspButton>("Help");
            Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            // PrintReport is fetched with GetControl like the visual controls, though its type,
            // ReportAction, comes from the SelneFen.Report namespace imported above.
            PrintReport = this.GetControl<ReportAction>("PrintReport");
            Close = this.GetControl<GraspControls.GraspCancelButton>("Close");
            BottomRightRight = this.GetControl<HPanel>("BottomRightRight");
            RationManageAction act = (RationManageAction)this.Action;
            this.Loading += new System.EventHandler(act.DoLoading);
            // Closing takes an EventHandler<CancelEventArgs>, so DoFormClosing receives a
            // CancelEventArgs whose Cancel flag it can set. The other lifecycle events use a plain
            // EventHandler.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.DoFormClosing);
            this.Loaded += new System.EventHandler(act.DoLoaded);
            __hotkey1.Execute += new System.EventHandler(act.DoF5);
            // RedFilter and Filter share DoFilterChange, so that handler cannot tell which
            // drop-down changed unless it inspects sender.
            RedFilter.Change += new System.EventHandler(act.DoFilterChange);
            Filter.Change += new System.EventHandler(act.DoFilterChange);
            // BillGrid and BillGrid2 share DoBillGridRowRendering, so whatever it does per row
            // applies to both grids unless it checks sender.
            BillGrid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(act.DoBillGridRowRendering);
            RedFilter2.Change += new System.EventHandler(act.DoFilterChange2);
            Filter2.Change += new System.EventHandler(act.DoFilterChange2);
            BillGrid2.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(act.DoBillGridRowRendering);
            // Six buttons are wired from here on. bDiffAccept's handler is DiffAccept, the only
            // one without the Do prefix, which matters when you search for handlers.
            bQuery.Click += new System.EventHandler(act.DoQuery);
            bReceived.Click += new System.EventHandler(act.DoReceived);
            bRedDashed.Click += new System.EventHandler(act.DoRedDashed);
            bBillView.Click += new System.EventHandler(act.DoBillView);
            bDiffAccept.Click += new System.EventHandler(act.DiffAccept);
            Help.Click += new System.EventHandler(act.DoHelp);
        }
        #endregion
    }
}
