/*
 * Binds a query form's controls to a UQryBPEKSaleOrderCSAction. InitializeAction fetches a panel,
 * two dates, four selector edits, a button and a grid by name. It subscribes only the button's
 * click, which runs doStat.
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
    public class UQryBPEKSaleOrderCSForm : Form
    {

        /// <summary>
        /// BranchGroup is an HPanel. It is stored but gets no handler.
        /// </summary>
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit sBtype;
        internal XWGrid grid;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BranchGroup  = this.GetControl<HPanel>("BranchGroup");
            this.startdate  = this.GetControl<DateEdit>("startdate");
            this.enddate  = this.GetControl<DateEdit>("enddate");
            this.sKtype  = this.GetControl<XWSelectorEdit>("sKtype");
            this.sPtype  = this.GetControl<XWSelectorEdit>("sPtype");
            this.Employee  = this.GetControl<XWSelectorEdit>("Employee");
            this.sBtype  = this.GetControl<XWSelectorEdit>("sBtype");
            // The button exists only as a local and is the one control with a handler on this
            // form.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Button>("__button1");
            this.grid  = this.GetControl<XWGrid>("grid");
            // This cast throws InvalidCastException unless Action is a UQryBPEKSaleOrderCSAction.
            UQryBPEKSaleOrderCSAction action = (UQryBPEKSaleOrderCSAction) this.Action;
button1.Click += new System.EventHandler(action.doStat);
        }

    }
}
