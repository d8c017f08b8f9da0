/*
 * Binds a data grid, two of its text columns and a button, and sends four different events to the
 * action's doClick: Enter on a row, a double-click on either column, and the button click.
 */
using Galbenia.Windows.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;

namespace CarpaClient
{
    public class dblistselectForm : Form
    {
        internal Galbenia.Windows.Controls.DataGrid grid;

        protected override void InitializeAction()
        {
            grid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("grid");
            // Both columns are fetched from the form by composite names that contain the grid's
            // name and each column's name.
            Galbenia.Windows.Controls.TextColumn textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn textColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn2");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            dblistselectAction action = (dblistselectAction)this.Action;
            // The explicit delegate types make the compiler pick a doClick that fits each event:
            // EventHandler<CancelEventArgs> for row Enter, and EventHandler for the column
            // double-clicks and the button. A single method taking EventArgs can serve both types
            // through parameter contravariance.
            grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doClick);
            textColumn1.DoubleClick += new EventHandler(action.doClick);
            textColumn2.DoubleClick += new EventHandler(action.doClick);
            button1.Click += new EventHandler(action.doClick);
        }

        public dblistselectForm()
        {
        }
    }
}
