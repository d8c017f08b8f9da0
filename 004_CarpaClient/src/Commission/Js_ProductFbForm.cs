/*
 * Prepares a report form for Js_ProductFbAction by resolving labels, the grid, a print button and
 * a ReportAction control into fields. It then attaches only the form's Loading event, so the grid
 * and print button get no handlers from this form.
 */
namespace CarpaClient.Commission
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class Js_ProductFbForm : Form
    {
        internal Label lblReport;
        internal Label headTitle;
        internal Label tbheadTitle;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction tReport;

        protected override void InitializeAction()
        {
            lblReport = base.GetControl<Label>("lblReport");
            headTitle = base.GetControl<Label>("headTitle");
            tbheadTitle = base.GetControl<Label>("tbheadTitle");
            grid = base.GetControl<XWGrid>("grid");
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            tReport = base.GetControl<ReportAction>("tReport");
            Js_ProductFbAction _this = (Js_ProductFbAction)base.Action;
            base.Loading += _this.doFormLoading;
        }
    }
}
