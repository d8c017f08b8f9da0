/*
 * Fetches labels, text labels and a grid, then sends row hover to doRowMouseEnter and the
 * show-bill button's click to doShowBill on the PosDaySaleDetailAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public class PosDaySaleDetailForm : Form
    {
        internal Label lblStype;
        internal TextLabel StypeName;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel pty;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            lblStype = GetControl<Label>("lblStype");
            StypeName = GetControl<TextLabel>("StypeName");
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            pty = GetControl<TextLabel>("pty");
            grid = GetControl<XWGrid>("grid");
            // The show-bill button lives only in this local. Unlike VipSaleForm, a row
            // double-click is not wired here.
            Button btnShowBill = GetControl<Button>("__button1");
            PosDaySaleDetailAction action = (PosDaySaleDetailAction)Action;
            grid.RowMouseEnter += action.doRowMouseEnter;
            btnShowBill.Click += action.doShowBill;
        }
    }
}
