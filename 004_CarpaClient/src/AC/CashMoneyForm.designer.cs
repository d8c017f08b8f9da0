namespace CarpaClient.AC
{
    using Galbenia.Windows.Controls;

    public class CashMoneyForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField Details;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button Reduction;
        internal Galbenia.Windows.Controls.Button AddRow;
        internal Galbenia.Windows.Controls.Button deleteRow;
        internal Galbenia.Windows.Controls.Button ok;
        internal Galbenia.Windows.Controls.CloseButton close;

        protected override void InitializeAction()
        {
            #region Generated code
            Details = GetControl<Galbenia.Windows.Controls.HiddenField>("Details");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            grid = GetControl<XWGrid>("grid");
            var 卍grid卍dropDownColumn1 = GetControl<DropDownColumn>("__卍grid卍dropDownColumn1");
            Reduction = GetControl<Galbenia.Windows.Controls.Button>("Reduction");
            AddRow = GetControl<Galbenia.Windows.Controls.Button>("AddRow");
            deleteRow = GetControl<Galbenia.Windows.Controls.Button>("deleteRow");
            ok = GetControl<Galbenia.Windows.Controls.Button>("ok");
            close = GetControl<Galbenia.Windows.Controls.CloseButton>("close");
            var action = (CarpaClient.AC.CashMoneyAction)Action;
            Closing += action.doFormClose;
            grid.CellBeginEdit += action.DoCellBeginEdit;
            卍grid卍dropDownColumn1.Change += action.doACChange;
            Reduction.Click += action.doReduction;
            AddRow.Click += action.doAddRow;
            deleteRow.Click += action.deleteRow;
            ok.Click += action.doSave;
            #endregion
        }
    }
}
