/*
 * Binds a selector, a query button, two grids, three named buttons and a hidden field, then
 * connects them to a UWarePriceAction. button1 runs doStat. Any selection change or row
 * double-click in fdbgrid calls onChanged. pricegrid's CellRendering goes to DoCellRendering, and
 * each named button has its own handler.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.PriceSet
{
    public class UWarePriceForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField mode;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWGrid fdbgrid;
        internal Galbenia.Windows.Controls.XWGrid pricegrid;
        internal Galbenia.Windows.Controls.Button btnModifyPrice;
        internal Galbenia.Windows.Controls.Button btnPrice;
        internal Galbenia.Windows.Controls.Button btnHistory;

        protected override void InitializeAction()
        {
            mode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mode");
            sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            fdbgrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("fdbgrid");
            pricegrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("pricegrid");
            btnModifyPrice = this.GetControl<Galbenia.Windows.Controls.Button>("btnModifyPrice");
            btnPrice = this.GetControl<Galbenia.Windows.Controls.Button>("btnPrice");
            btnHistory = this.GetControl<Galbenia.Windows.Controls.Button>("btnHistory");
            UWarePriceAction action = (UWarePriceAction)this.Action;
            button1.Click += action.doStat;
            // onChanged handles both SelectionChanged and RowDoubleClick, so it must fit both
            // delegate types, and a double-click on the row already selected still reaches it.
            fdbgrid.SelectionChanged += action.onChanged;
            fdbgrid.RowDoubleClick += action.onChanged;
            // DoCellRendering is attached only to pricegrid, so fdbgrid's cells are rendered
            // without it.
            pricegrid.CellRendering += action.DoCellRendering;
            btnModifyPrice.Click += action.doModifyPrice;
            btnPrice.Click += action.doPrice;
            btnHistory.Click += action.doHistory;
        }

        public UWarePriceForm()
        {
        }
    }
}
