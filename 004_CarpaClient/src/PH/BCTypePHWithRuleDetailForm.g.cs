namespace CarpaClient.PH {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class BCTypePHWithRuleDetailForm : Form {
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal DropDownEdit sendtype;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWGrid gridP;
        internal XWGrid gridB;
        internal RadioButtonList getQtyType;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sendtype = this.GetControl<DropDownEdit>("sendtype");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            Button item = this.GetControl<Button>("__button1");
            this.gridP = this.GetControl<XWGrid>("gridP");
            this.gridB = this.GetControl<XWGrid>("gridB");
            XWNumberColumn column = this.GetControl<XWNumberColumn>("__卍gridB卍xWNumberColumn1");
            XWNumberColumn column2 = this.GetControl<XWNumberColumn>("__卍gridB卍xWNumberColumn2");
            XWNumberColumn column3 = this.GetControl<XWNumberColumn>("__卍gridB卍xWNumberColumn3");
            this.getQtyType = this.GetControl<RadioButtonList>("getQtyType");
            Button button = this.GetControl<Button>("__button2");
            Button button2 = this.GetControl<Button>("__button3");
            Button button3 = this.GetControl<Button>("__button4");
            Button button4 = this.GetControl<Button>("__button5");
            Button button5 = this.GetControl<Button>("__button6");
            BCTypePHWithRuleDetailAction action = (BCTypePHWithRuleDetailAction) this.Action;
            this.sendtype.Change += new EventHandler(action.doChange);
            this.startdate.Change += new EventHandler(action.doChange);
            this.enddate.Change += new EventHandler(action.doChange);
            item.Click += new EventHandler(action.getSaleQTY);
            this.gridP.SelectionChanged += new EventHandler(action.onChanged);
            this.gridP.RowDoubleClick += new EventHandler(action.onChanged);
            this.gridB.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginCellEditBranch);
            this.gridB.SelectionChanged += new EventHandler(action.doSelectionChaged);
            this.gridB.Change += new EventHandler(action.doChange);
            this.gridB.SelectedRowDeleting += new EventHandler<CancelEventArgs>(action.OnSelectedRowDeleting);
            column.Change += new EventHandler<ColumnChangeEventArgs>(action.doDataChanged);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(action.doDataChanged);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(action.doDataChanged);
            button.Click += new EventHandler(action.SetQtyType);
            button2.Click += new EventHandler(action.PreviousProcess);
            button3.Click += new EventHandler(action.SaveTempBill);
            button4.Click += new EventHandler(action.CreatOrder);
            button5.Click += new EventHandler(action.CloseForm);
        }
    }
}
