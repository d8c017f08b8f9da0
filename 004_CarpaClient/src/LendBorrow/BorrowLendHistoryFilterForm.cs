/*
 * Fetches a filter form's controls by control name: the hidden emp, btype and stock fields, the
 * scheme panel, grid and buttons, a drop-down, the stype panel and selector, and a radio list. It
 * wires a single unnamed button to BorrowLendHistoryFilterAction.doConfirm. That confirm click is
 * the only subscription here, and the other controls are just stored in internal fields.
 */
namespace CarpaClient.LendBorrow
{
    using System;
    using Galbenia.Windows.Controls;

    public class BorrowLendHistoryFilterForm : Form
    {
        internal HiddenField emp;
        internal HiddenField btype;
        internal HiddenField stock;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DropDownEdit listItem1;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal RadioButtonList showway;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // These assignments omit the this. prefix, which changes nothing: the names resolve to
            // the instance fields declared above.
            emp = base.GetControl<HiddenField>("emp");
            btype = base.GetControl<HiddenField>("btype");
            stock = base.GetControl<HiddenField>("stock");
            schemePanel = base.GetControl<VPanel>("schemePanel");
            SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = base.GetControl<Button>("saveAsScheme");
            delectScheme = base.GetControl<Button>("delectScheme");
            showScheme = base.GetControl<SpeedButton>("showScheme");
            listItem1 = base.GetControl<DropDownEdit>("listItem1");
            stypePanel = base.GetControl<HPanel>("stypePanel");
            stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            showway = base.GetControl<RadioButtonList>("showway");
            defaultScheme = base.GetControl<Button>("defaultScheme");
            // The confirm button has no field, so it is held only in a local for the subscription
            // below.
            Button button_button1 = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException if Action is another type, so it fails before
            // the click handler is attached.
            BorrowLendHistoryFilterAction action = (BorrowLendHistoryFilterAction) this.Action;
            button_button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
