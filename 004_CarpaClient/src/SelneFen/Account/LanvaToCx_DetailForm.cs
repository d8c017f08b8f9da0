/*
 * Connects a detail report form's labels, grid, report action and buttons to handler methods on a
 * LanvaToCx_DetailAction. InitializeAction looks up each control by its string name and keeps most
 * of them in fields. It then casts the form's Action and subscribes the grid and button events to
 * that action's methods, so row double-clicks, row rendering, the query button, the two
 * zero-quantity buttons and the bill button all run code in the action.
 */
using CarpaClient.Account;
using CarpaClient.Controls;
namespace SelneFen.Account
{
    using Galbenia.Windows.Controls;
    using SelneFen.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class LanvaToCx_DetailForm : Form
    {
        
        internal Label lblTitle;

        internal Label startdate;

        internal Label enddate;

        internal Label bfullname;

        internal Label pretotal;

        internal Label npretotal;
        
        internal RFGrid grid;

        internal ReportAction report;

        internal Button btnHiddenZero;

        internal Button btnShowZero;
        
        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code, so stepping
        /// with Just My Code passes over it.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.lblTitle= this.GetControl<Label>("lblTitle");

            this.startdate= this.GetControl<Label>("startdate");

            this.enddate= this.GetControl<Label>("enddate");

            this.bfullname= this.GetControl<Label>("bfullname");

            this.pretotal= this.GetControl<Label>("pretotal");

            this.npretotal= this.GetControl<Label>("npretotal");

            this.grid= this.GetControl<RFGrid>("grid");

            this.report= this.GetControl<ReportAction>("report");
            // __button1 and __button2 are kept only as locals, so no other member of this class
            // can reach them once the handlers are attached.
            Button __button1 = this.GetControl<Button>("__button1");

            this.btnHiddenZero= this.GetControl<Button>("btnHiddenZero");

            this.btnShowZero= this.GetControl<Button>("btnShowZero");
            Button __button2 = this.GetControl<Button>("__button2");
            // An explicit cast throws InvalidCastException if Action holds any other type, so this
            // form works only with a LanvaToCx_DetailAction.
            LanvaToCx_DetailAction action = ((LanvaToCx_DetailAction)(this.Action));

            // doShowBill is also attached to __button2 below, so the same handler receives the
            // grid as sender here and the button as sender there.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            __button1.Click += new System.EventHandler(action.doQuery);
            // Hiding and showing zero-quantity rows go to two separate handlers, one per button,
            // rather than to a single toggle.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
