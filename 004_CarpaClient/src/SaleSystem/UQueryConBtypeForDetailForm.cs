/*
 * Binds a date range, three selectors, a check box, a grid and two buttons, then connects them to
 * a UQueryConBtypeForDetailAction. button1 calls doStat. A row double-click in the grid and a
 * click on btnBill both call doShowBill, giving two routes to the same handler.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.SaleSystem
{
    public class UQueryConBtypeForDetailForm : Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        /// <summary>
        /// No event of ifshowred is handled here; its value is only stored in the field.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnBill;

        protected override void InitializeAction()
        {
            startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            Branch = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            ifshowred = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
            // The explicit cast throws InvalidCastException when Action is of any other type.
            UQueryConBtypeForDetailAction action = (UQueryConBtypeForDetailAction)this.Action;
            button1.Click += action.doStat;
            // doShowBill is attached to both the grid's RowDoubleClick and btnBill's Click, so its
            // signature must convert to both delegate types. Retyping either event breaks one of
            // these two lines.
            grid.RowDoubleClick += action.doShowBill;
            btnBill.Click += action.doShowBill;
        }

        public UQueryConBtypeForDetailForm()
        {
        }
    }
}
