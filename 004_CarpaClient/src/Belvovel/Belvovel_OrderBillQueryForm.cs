/*
 * Binds the order-bill query form's named controls to fields and routes grid and button events to
 * its Belvovel_OrderBillQueryAction, which receives every event this form wires. The form keeps no
 * state of its own beyond the control references. InitializeAction needs this.Action to be set
 * already, since every handler is taken from that one action instance.
 */
#pragma warning disable 1591

namespace CarpaClient.Belvovel {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// Belvovel_OrderBillQueryForm
    /// </summary>
    public class Belvovel_OrderBillQueryForm : Form {
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal XWGrid grid;
        
        internal XWGrid grid2;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.grid = this.GetControl<XWGrid>("grid");
            this.grid2 = this.GetControl<XWGrid>("grid2");
            // The six buttons are looked up only so their Click handlers can be attached, so they
            // stay locals, while the fields keep the labels and the two grids.
            Button _button1 = this.GetControl<Button>("__button1");
            Button _button2 = this.GetControl<Button>("__button2");
            Button _button3 = this.GetControl<Button>("__button3");
            Button _button4 = this.GetControl<Button>("__button4");
            Button _button5 = this.GetControl<Button>("__button5");
            Button _button6 = this.GetControl<Button>("__button6");
            // The cast throws InvalidCastException if Action is some other type, and it happens
            // before any handler is attached.
            Belvovel_OrderBillQueryAction action = ((Belvovel_OrderBillQueryAction)(this.Action));
            this.grid.SelectionChanged += new EventHandler(action.DoSelectChange);
            this.grid2.SummaryLoaded += new EventHandler(action.test);
            _button1.Click += new EventHandler(action.doQuery);
            _button2.Click += new EventHandler(action.doDownLoadBill);
            _button3.Click += new EventHandler(action.doDownLoadBillWithCondition);
            _button4.Click += new EventHandler(action.doModifyBill);
            _button5.Click += new EventHandler(action.doAuditBill);
            _button6.Click += new EventHandler(action.doCreateSaleBill);
        }
    }
}

#pragma warning restore 1591
