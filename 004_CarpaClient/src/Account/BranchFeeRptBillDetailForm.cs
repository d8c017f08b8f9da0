/*
 * Binds the named controls of a bill detail report form to fields and sends its button clicks and
 * grid row events to the handlers of a BranchFeeRptBillDetailAction. The class does nothing beyond
 * finding controls by name and attaching events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Account
{
    public class BranchFeeRptBillDetailForm : Form
    {
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnBill;

        public BranchFeeRptBillDetailForm()
        {
        }

        protected override void InitializeAction()
        {
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            ifshowred = GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            var statButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnBill = GetControl<Galbenia.Windows.Controls.Button>("btnBill");

            // The cast throws InvalidCastException if Action is any other action type, so this
            // form only works when paired with BranchFeeRptBillDetailAction.
            var action = (BranchFeeRptBillDetailAction)Action;
            statButton.Click += action.doStat;
            // doShowBill serves both the row double-click and the btnBill click, so its signature
            // has to fit both event delegate types.
            grid.RowDoubleClick += action.doShowBill;
            grid.RowRendering += action.doRowRendering;
            btnBill.Click += action.doShowBill;
        }
    }
}
