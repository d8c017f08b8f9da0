/*
 * Binds the named controls of a detail view to internal fields and routes user events to
 * VipCzDetailAction. InitializeAction looks up each control by its string key, then wires the
 * grid's row double-click and two unnamed buttons to handlers on the action. The grid double-click
 * and the second button both lead to doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;
namespace CarpaClient.QP.Nvip
{
    public class VipCzDetailForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if Action is any other type, and it runs before
            // any handler is attached.
            VipCzDetailAction action = (VipCzDetailAction)this.Action;
            grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            button1.Click += new System.EventHandler(action.doInput);
            button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
