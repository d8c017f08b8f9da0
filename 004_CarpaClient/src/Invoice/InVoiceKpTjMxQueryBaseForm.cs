/*
 * Wires a query grid to InVoiceKpTjMxQueryBaseAction: Loading and row mouse-enter go to their own
 * handlers, and doShowBill serves both grid row double-clicks and btnMx clicks.
 */
namespace CarpaClient.Invoice {
    using System;
    using Galbenia.Windows.Controls;

    public class InVoiceKpTjMxQueryBaseForm : Form {
        internal HiddenField viewBill;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnMx;

        protected override void InitializeAction() {
            viewBill = base.GetControl<HiddenField>("viewBill");
            grid = base.GetControl<XWGrid>("grid");
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            printPannel = base.GetControl<HSpacer>("printPannel");
            btnMx = base.GetControl<Button>("btnMx");
            var first = (InVoiceKpTjMxQueryBaseAction)Action;
            Loading += first.doLoading;
            // Here the grid's RowDoubleClick event, not NonNextLayerDoubleClick, feeds doShowBill,
            // the same handler btnMx uses.
            grid.RowDoubleClick += first.doShowBill;
            grid.RowMouseEnter += first.doRowMouseEnter;
            btnMx.Click += first.doShowBill;
        }
}
}
