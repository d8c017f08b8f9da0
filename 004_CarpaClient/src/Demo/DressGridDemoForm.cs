/*
 * Demonstrates a DressGrid. A radio list and three checkboxes switch grid options, three number
 * columns in the grid report edits, and seven buttons run load, save, delete and test routines on
 * DressGridDemoAction. All controls and columns are looked up by name first, and every handler is
 * then attached in one block, so each subscription finds its control already bound.
 */
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Demo {
    public class DressGridDemoForm : Form {
        internal RadioButtonList ddeDisplayMode;
        internal CheckBox cbShowTotal;
        internal CheckBox cbUseUniqueCode;
        internal CheckBox cbUseAllowCode;
        internal DressGrid grid;

        protected override void InitializeAction() {
            ddeDisplayMode = GetControl<RadioButtonList>("ddeDisplayMode");
            cbShowTotal = GetControl<CheckBox>("cbShowTotal");
            cbUseUniqueCode = GetControl<CheckBox>("cbUseUniqueCode");
            cbUseAllowCode = GetControl<CheckBox>("cbUseAllowCode");
            grid = GetControl<DressGrid>("grid");
            // The three number columns are found by their control names inside grid and kept as
            // locals, since only their Change events are used here.
            NumberColumn qtyCol = GetControl<NumberColumn>("__卍grid卍numberColumn1");
            NumberColumn priceCol = GetControl<NumberColumn>("__卍grid卍numberColumn2");
            NumberColumn totalMoneyCol = GetControl<NumberColumn>("__卍grid卍numberColumn3");
            // The local names describe each button's role, while the lookups still use the
            // layout's __button names.
            Button btnShowData = GetControl<Button>("__button1");
            Button btnLoadData = GetControl<Button>("__button2");
            Button btnSaveAndLoad = GetControl<Button>("__button3");
            Button btnDeleteFocusRow = GetControl<Button>("__button4");
            Button btnTestUniqueCode = GetControl<Button>("__button5");
            Button btnTestAllotCode = GetControl<Button>("__button6");
            Button btnTestGetRowData = GetControl<Button>("__button7");

            DressGridDemoAction Action = (DressGridDemoAction)base.Action;

            ddeDisplayMode.Change += new System.EventHandler(Action.DoChangeDisplayMode);
            cbShowTotal.Change += new System.EventHandler(Action.DoChangeShowTotal);
            cbUseUniqueCode.Change += new System.EventHandler(Action.DoChangeUseUniqueCode);
            cbUseAllowCode.Change += new System.EventHandler(Action.DoChangeUseAllotCode);

            // qtyCol and priceCol share DoQtyChange, while totalMoneyCol goes to DoPriceChange, so
            // an edit in either of the first two columns runs the same handler.
            qtyCol.Change += new System.EventHandler<ColumnChangeEventArgs>(Action.DoQtyChange);
            priceCol.Change += new System.EventHandler<ColumnChangeEventArgs>(Action.DoQtyChange);
            totalMoneyCol.Change += new System.EventHandler<ColumnChangeEventArgs>(Action.DoPriceChange);

            btnShowData.Click += new System.EventHandler(Action.DoShowData);
            btnLoadData.Click += new System.EventHandler(Action.DoLoadData);
            btnSaveAndLoad.Click += new System.EventHandler(Action.DoSaveAddLoad);
            btnDeleteFocusRow.Click += new System.EventHandler(Action.DeleteFocusRow);
            btnTestUniqueCode.Click += new System.EventHandler(Action.DoTestUniqueCode);
            btnTestAllotCode.Click += new System.EventHandler(Action.DoTestAllotCode);
            btnTestGetRowData.Click += new System.EventHandler(Action.DoTestSelectedRowData);
        }
    }
} 
