/*
 * Binds an RFGrid detail form to InVoiceHkDetailBaseAction. Besides Loading and row mouse-enter,
 * doShowBill is reached both by the grid's NonNextLayerDoubleClick and by __button1, while
 * __button2 goes to doShowInvDetail. type, stype and btnPrint are resolved into fields but get no
 * handlers here.
 */
namespace CarpaClient.Invoice {
    using System;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;

    public class InVoiceHkDetailBaseForm : Form {
        internal HiddenField type;
        internal TextLabel stype;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;

        protected override void InitializeAction() {
            type = base.GetControl<HiddenField>("type");
            stype = base.GetControl<TextLabel>("stype");
            grid = base.GetControl<RFGrid>("grid");
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            var __button1 = base.GetControl<Button>("__button1");
            var __button2 = base.GetControl<Button>("__button2");
            var first = (InVoiceHkDetailBaseAction)Action;
            Loading += first.doLoading;
            grid.NonNextLayerDoubleClick += first.doShowBill;
            grid.RowMouseEnter += first.doRowMouseEnter;
            __button1.Click += first.doShowBill;
            __button2.Click += first.doShowInvDetail;
        }
}
}
