/*
 * Binds a query grid form to OMBackBillQueryAction. Besides the grid, a multi-select column inside
 * it is fetched under its own name, and two buttons go to doGridPagerRefresh and DoCreateBill.
 * Changes in that column raise Change, which doCheckSelect handles.
 */
using CarpaClient.Sale;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.Sale
{
    public class OMBackBillQueryForm : Form
    {
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1;
            // The lookup string must match the column's name exactly, including the 卍 separators;
            // the column is fetched on its own so that its Change event can be subscribed
            // directly.
            __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button __button1;
            Galbenia.Windows.Controls.Button __button2;
            OMBackBillQueryAction __act;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            __act = ((OMBackBillQueryAction)(this.Action));
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__act.doCheckSelect);
            __button1.Click += new System.EventHandler(__act.doGridPagerRefresh);
            __button2.Click += new System.EventHandler(__act.DoCreateBill);
        }
    }
}
