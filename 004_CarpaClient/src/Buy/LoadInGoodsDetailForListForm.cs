/*
 * Binds a date range, six selectors, a filter drop-down, a grid and two buttons held only in
 * locals, then connects them to a LoadInGoodsDetailForListAction. button1 runs ShowData.
 * Double-clicking a grid row and clicking button2 both call LoadBills, giving two routes into the
 * same handler.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.Buy
{
    public class LoadInGoodsDetailForListForm : Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.DropDownEdit Filter;
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        /// <summary>
        /// The grid is kept in a field, unlike the two buttons, so it stays reachable through the
        /// form after InitializeAction returns.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid InGoodsDetailGrid;

        protected override void InitializeAction()
        {
            startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Filter = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            sVtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            InGoodsDetailGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("InGoodsDetailGrid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The explicit cast throws InvalidCastException if Action is of any other type.
            LoadInGoodsDetailForListAction action = (LoadInGoodsDetailForListAction)this.Action;
            button1.Click += action.ShowData;
            // LoadBills is attached to two events on different controls, so its signature must
            // convert to both the grid's RowDoubleClick delegate and the button's Click delegate.
            // Changing either event's delegate type would break this line or the next.
            InGoodsDetailGrid.RowDoubleClick += action.LoadBills;
            button2.Click += action.LoadBills;
        }

        public LoadInGoodsDetailForListForm()
        {
        }
    }
}
