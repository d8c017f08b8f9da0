/*
 * Binds an editing form to ItemsIniEditAction, built around an XWGrid and a NumberEdit field named
 * total. InitializeAction stores the named controls and fetches three grid columns as locals. It
 * then wires grid editing, summary changes, the column changes and the OK button to the action.
 */
using CarpaClient.Service;
namespace SelneFen.Service
{

    public class ItemsIniEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.Label DisplayTitle;
        internal Galbenia.Windows.Controls.HPanel sTypeHPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.NumberEdit total;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            type = GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            DisplayTitle = GetControl<Galbenia.Windows.Controls.Label>("DisplayTitle");
            sTypeHPanel = GetControl<Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
            stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            total = GetControl<Galbenia.Windows.Controls.NumberEdit>("total");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The column lookup names embed the grid's own name, grid, between 卍 markers, matching
            // the grid resolved just above. These columns are held only as locals.
            var 下拉列1 = GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍grid卍dropDownColumn1");
            var 数值列1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            var 数值列2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            var 动作=(ItemsIniEditAction)this.Action;
            // CellBeginEdit is passed on with DataGridCellBeginEditEventArgs, so cellbegin sees
            // each cell as editing begins.
            grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(动作.cellbegin);
            grid.SummaryChanged += new System.EventHandler(动作.sumchanged);
            下拉列1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(动作.CurrencyChange);
            // Both number columns feed totalchange, so editing either one runs the same handler;
            // sumchanged separately follows the grid's SummaryChanged event.
            数值列1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(动作.totalchange);
            数值列2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(动作.totalchange);
            btnOk.Click += new System.EventHandler(动作.doOk);
		}
    }
}
