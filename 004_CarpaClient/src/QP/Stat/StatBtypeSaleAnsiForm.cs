/*
 * Looks up a date label, a unit drop-down, a grid, a print button and a spacer by name into fields
 * when the form's action initializes. It then routes two events to `StatBtypeSaleAnsiAction`:
 * changes of the unit drop-down go to `doonchange`, and clicks of the unnamed button `__button1`
 * go to `doGridPagerRefresh`.
 */
namespace CarpaClient.QP.Stat
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;

    public class StatBtypeSaleAnsiForm : Form
    {
        internal Label queryDate;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.queryDate = base.GetControl<Label>("queryDate");
            this.unit = base.GetControl<DropDownEdit>("unit");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            Button button = base.GetControl<Button>("__button1");
            // The cast comes after every lookup and before any subscription, so if `Action` has
            // another type, the `InvalidCastException` leaves no handler attached.
            StatBtypeSaleAnsiAction action = (StatBtypeSaleAnsiAction) base.Action;
            this.unit.Change += new EventHandler(action.doonchange);
            button.Click += new EventHandler(action.doGridPagerRefresh);
        }
    }
}
