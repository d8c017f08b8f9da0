/*
 * Binds the form's named controls to fields and locals. It then routes two grid row events and
 * three button clicks to handlers on the form's WxDzCxAction.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    public class WxDzCxForm : Form
    {
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The cast throws InvalidCastException when Action is another type, and none of the
            // handlers below are attached in that case.
            CarpaClient.Repair.WxDzCxAction __action = (CarpaClient.Repair.WxDzCxAction)Action;
            // A row double-click and a click on __button2 both call doShowBill, so the two paths
            // share one handler and a change to it affects both.
            grid.RowDoubleClick += __action.doShowBill;
            grid.RowMouseEnter += __action.doRowMouseEnter;
            __button1.Click += __action.doGridPagerRefresh;
            // __button1 and __button3 each have a handler of their own, doGridPagerRefresh and
            // doJsGc.
            __button2.Click += __action.doShowBill;
            __button3.Click += __action.doJsGc;
        }
    }
}
