/*
 * Binds a detail form's controls to an EmployeeWldzCxDetailAction. InitializeAction looks up seven
 * named controls into fields and one more button into a local. It then casts the form's Action and
 * subscribes the action's handlers to grid and button events. The form holds no logic of its own;
 * all behaviour lives in the action methods it wires up.
 */
using CarpaClient.Account;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;


namespace SelneFen.Account
{
    public class EmployeeWldzCxDetailForm : Form
    {
        internal Label repLabel;
        
        internal Label startdate;
        
        internal Label enddate;
        
        internal XWGrid grid;
        
        internal ReportAction printGrid;
        
        internal Button btnHiddenZero;
        
        internal Button btnShowZero;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.repLabel = base.GetControl<Label>("repLabel");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.grid = base.GetControl<XWGrid>("grid");
            this.printGrid = base.GetControl<ReportAction>("printGrid");
            this.btnHiddenZero = base.GetControl<Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Button>("btnShowZero");
            Button __button1;
            EmployeeWldzCxDetailAction __act;
            __button1 = base.GetControl<Button>("__button1");
            // The cast requires Action to be an EmployeeWldzCxDetailAction; any other type throws
            // InvalidCastException here, before any handler is attached.
            __act = ((EmployeeWldzCxDetailAction)(this.Action));
            // doShowBill is reached two ways: by a row double-click here and by a click on
            // __button1 below.
            this.grid.RowDoubleClick += new System.EventHandler(__act.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__act.doRowMouseEnter);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__act.doRowRendering);
            this.btnHiddenZero.Click += new System.EventHandler(__act.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(__act.doShowZeroQty);
            __button1.Click += new System.EventHandler(__act.doShowBill);
        }
    }
}
