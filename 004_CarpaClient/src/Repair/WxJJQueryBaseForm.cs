/*
 * Fetches a date label, the grid, a print button and nine command buttons by name. It then wires
 * each command button's click to its own handler on the form's WxJJQueryBaseAction. The grid,
 * queryDate and btnPrint get no handler here. Each button has a separate handler, and no two
 * buttons share one.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    public class WxJJQueryBaseForm : Form
    {
        internal Galbenia.Windows.Controls.Label queryDate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button change;
        internal Galbenia.Windows.Controls.Button person;
        internal Galbenia.Windows.Controls.Button repairMode;
        internal Galbenia.Windows.Controls.Button repair;
        internal Galbenia.Windows.Controls.Button sRepair;
        internal Galbenia.Windows.Controls.Button get;
        internal Galbenia.Windows.Controls.Button visit;
        internal Galbenia.Windows.Controls.Button bill;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            queryDate = GetControl<Galbenia.Windows.Controls.Label>("queryDate");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // __button1 is held only in this local, while the other eight buttons are also stored
            // in internal fields for code in the same assembly.
            Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            change = GetControl<Galbenia.Windows.Controls.Button>("change");
            person = GetControl<Galbenia.Windows.Controls.Button>("person");
            repairMode = GetControl<Galbenia.Windows.Controls.Button>("repairMode");
            repair = GetControl<Galbenia.Windows.Controls.Button>("repair");
            sRepair = GetControl<Galbenia.Windows.Controls.Button>("sRepair");
            get = GetControl<Galbenia.Windows.Controls.Button>("get");
            visit = GetControl<Galbenia.Windows.Controls.Button>("visit");
            bill = GetControl<Galbenia.Windows.Controls.Button>("bill");
            // The cast throws InvalidCastException if Action is not a WxJJQueryBaseAction. Every
            // subscription comes after it, so in that case no click gets wired.
            CarpaClient.Repair.WxJJQueryBaseAction __action = (CarpaClient.Repair.WxJJQueryBaseAction)Action;
            // Each line targets a different button's Click event, so the order of these
            // subscriptions does not change which handler a click reaches.
            __button1.Click += __action.doGridPagerRefresh;
            change.Click += __action.doChange;
            person.Click += __action.doPerson;
            repairMode.Click += __action.doRepairMode;
            repair.Click += __action.doRepair;
            sRepair.Click += __action.doSrepair;
            get.Click += __action.doGet;
            visit.Click += __action.doVisit;
            bill.Click += __action.doBill;
        }
    }
}
