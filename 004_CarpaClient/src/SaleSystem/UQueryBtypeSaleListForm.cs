/*
 * Wires a small query form to a UQueryBtypeSaleListAction. InitializeAction fetches a panel, a
 * date range, one selector and a grid by name, then makes the single button run doStat.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.SaleSystem
{
    public class UQueryBtypeSaleListForm : Form
    {

        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BranchGroup  = this.GetControl<HPanel>("BranchGroup");
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            // Only this button is wired. The grid, dates and selector get no handlers here.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<XWGrid>("grid");
            // An Action of any other type makes this cast throw.
            UQueryBtypeSaleListAction action = (UQueryBtypeSaleListAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
        }

    }
}
