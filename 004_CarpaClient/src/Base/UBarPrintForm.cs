/*
 * Fetches hidden fields, a barcode print control, a grid, one of its text columns, a selector and
 * six buttons by name, then hands grid, column and button events to a UBarPrintAction. The six
 * buttons live only in local variables, so after set-up the form keeps no field for any of them.
 * Edit start is observed for the whole grid, while value changes are observed only on the single
 * column.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.Base
{
    public class UBarPrintForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField ExpandInfo;
        internal Galbenia.Windows.Controls.HiddenField HFdPrintNo;
        internal Galbenia.Windows.Controls.HiddenField bartype;
        internal Galbenia.Windows.Controls.BarcodePrint barcodePrint;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;

        protected override void InitializeAction()
        {
            ExpandInfo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ExpandInfo");
            HFdPrintNo = this.GetControl<Galbenia.Windows.Controls.HiddenField>("HFdPrintNo");
            bartype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bartype");
            barcodePrint = this.GetControl<Galbenia.Windows.Controls.BarcodePrint>("barcodePrint");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The column is fetched from the form by a composite name that contains both the
            // grid's name and the column's name, not taken from the grid object itself.
            Galbenia.Windows.Controls.TextColumn textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            Galbenia.Windows.Controls.Button button6 = this.GetControl<Galbenia.Windows.Controls.Button>("__button6");
            UBarPrintAction action = (UBarPrintAction)this.Action;
            // OnCellBeginEdit covers every column, but ColChanged hears only textColumn1, so
            // changes in any other column reach no change handler set up here.
            grid.CellBeginEdit += action.OnCellBeginEdit;
            textColumn1.Change += action.ColChanged;
            // Each button maps to its own handler; if InitializeAction ran a second time, every
            // handler would be subscribed again and run twice per click.
            button1.Click += action.doSelectProduct;
            button2.Click += action.doPrintSet;
            button3.Click += action.doPrint;
            button4.Click += action.doDelete;
            button5.Click += action.doSetParameter;
            button6.Click += action.ExportToExcel;
        }

        public UBarPrintForm()
        {
        }
    }
}
