/*
 * Wires a multi-select Btype picker to MultBtypeSelectorAction. A filter box and a button run the
 * same filter, and grid rows respond to Enter and double-click. A multi-select column reports
 * changes, two number columns take their display text from one shared handler, and the second
 * button goes to doBtnOkClick. The form's Loading handler comes from the form's own Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class MultBtypeSelectorForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The three column objects are fetched into locals only to subscribe their events;
            // they are not kept in fields.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.Loading += (this.Action as MultBtypeSelectorAction).onLoading;
            // Pressing Enter in filter and clicking button1 both call doFilter, so both paths
            // filter the same way.
            filter.EnterPress += (filter.Action as MultBtypeSelectorAction).doFilter;
            button1.Click += (button1.Action as MultBtypeSelectorAction).doFilter;
            grid.RowEnterPress += (grid.Action as MultBtypeSelectorAction).doRowEnterPress;
            grid.RowDoubleClick += (grid.Action as MultBtypeSelectorAction).doRowDoubleClick;
            multiSelectColumn1.Change += (multiSelectColumn1.Action as MultBtypeSelectorAction).doCheckSelect;
            // Both number columns share doSetArapTotal, so any edit to that handler changes the
            // display text of both columns.
            xWNumberColumn1.GetDisplayText += (xWNumberColumn1.Action as MultBtypeSelectorAction).doSetArapTotal;
            xWNumberColumn2.GetDisplayText += (xWNumberColumn2.Action as MultBtypeSelectorAction).doSetArapTotal;
            button2.Click+=(button2.Action as MultBtypeSelectorAction).doBtnOkClick;
        }
    }
}
