/*
 * Looks up the scheme, date-range, selector and serial controls by name and keeps them in internal
 * fields, where other code in the same assembly can reach them. It then attaches a single handler:
 * confirm's click goes to doConfirm on the form's WxJJInputAction. The scheme buttons, showScheme
 * and defaultScheme are fetched but get no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    public class WxJJInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.TextEdit Serial;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button confirm;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // StartDate and EndDate are only stored in this method; no change event of theirs is
            // subscribed.
            StartDate = GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            EndDate = GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            Serial = GetControl<Galbenia.Windows.Controls.TextEdit>("Serial");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            confirm = GetControl<Galbenia.Windows.Controls.Button>("confirm");
            // Action is cast after every lookup. If a lookup throws, or Action is not a
            // WxJJInputAction, the method stops before confirm is wired.
            CarpaClient.Repair.WxJJInputAction __action = (CarpaClient.Repair.WxJJInputAction)Action;
            // confirm is the only control wired in this method.
            confirm.Click += __action.doConfirm;
        }
    }
}
