/*
 * Binds a panel, a date range, four selectors, a button and a grid, and connects only the button's
 * Click to UQueryRetailDateSaleForDetailAction.doStat. The grid and all the input controls get no
 * handlers in this form.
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
    public class UQueryRetailDateSaleForDetailForm : Form
    {
        /// <summary>
        /// BranchGroup is an HPanel container, not an input; it is stored as a field like the
        /// inputs and has no events attached.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel BranchGroup;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            BranchGroup = this.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sPtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            sKtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            // button1 is kept local, and its Click is the only subscription here, so doStat is the
            // single route from this form into the action.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UQueryRetailDateSaleForDetailAction action = (UQueryRetailDateSaleForDetailAction)this.Action;
            button1.Click += action.doStat;
        }

        public UQueryRetailDateSaleForDetailForm()
        {
        }
    }
}
