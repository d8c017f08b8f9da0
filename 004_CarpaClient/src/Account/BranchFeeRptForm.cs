/*
 * Binds a branch fee report screen to its BranchFeeRptAction. InitializeAction looks up the date
 * range, BranchGroup panel, Employee and Atype selectors and the grid by name. It then routes
 * __button1 to ShowData and __button2 to Detail.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class BranchFeeRptForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel BranchGroup;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Atype;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            BranchGroup = GetControl<HPanel>("BranchGroup");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Atype = GetControl<XWSelectorEdit>("Atype");
            Button __button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button __button2 = GetControl<Button>("__button2");
            // The cast throws InvalidCastException if the form holds an action of another type, so
            // a mismatch fails before any handler is attached.
            BranchFeeRptAction action = (BranchFeeRptAction)Action;
            __button1.Click += new EventHandler(action.ShowData);
            __button2.Click += new EventHandler(action.Detail);
        }
    }
}
