/*
 * Wires a layered report list to BillIndexStatReportListAction. Loading goes to doFormLoading,
 * __button1 is bound to doGridPagerRefresh, and ShowLine and ShowDeatil each go to their own
 * handler. The grid, print button, panel and layer buttons are stored in fields without handlers
 * from this form.
 */
namespace CarpaClient.Vch {
    using System;
    using Galbenia.Windows.Controls;

    public class BillIndexStatReportListForm : Form {
        internal HiddenField repname;
        internal HiddenField showItem;
        internal Label lblTitle;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button ShowLine;
        internal Button ShowDeatil;

        protected override void InitializeAction() {
            repname = base.GetControl<HiddenField>("repname");
            showItem = base.GetControl<HiddenField>("showItem");
            lblTitle = base.GetControl<Label>("lblTitle");
            grid = base.GetControl<XWGrid>("grid");
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            printPannel = base.GetControl<HSpacer>("printPannel");
            // Unlike the other buttons, __button1 stays a local, so its click subscription is the
            // form's only hold on it.
            var __button1 = base.GetControl<Button>("__button1");
            btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            ShowLine = base.GetControl<Button>("ShowLine");
            ShowDeatil = base.GetControl<Button>("ShowDeatil");
            // The cast to BillIndexStatReportListAction throws if Action has another type, and
            // that happens before any handler is attached.
            var first = (BillIndexStatReportListAction)Action;
            Loading += first.doFormLoading;
            __button1.Click += first.doGridPagerRefresh;
            ShowLine.Click += first.doShowLine;
            ShowDeatil.Click += first.doShowDeatil;
        }
}
}
