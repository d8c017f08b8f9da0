/*
 * Resolves the scheme controls, stypePanel, stypeFullName and the confirm button by name into
 * internal fields. It wires only confirm's click, to doConfirm on the form's WxsxInputAction. It
 * has the same scheme controls and confirm wiring as WxJJInputForm, without the date and serial
 * fields.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    public class WxsxInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        /// <summary>
        /// defaultScheme, like the other scheme buttons, is stored but not given a handler in this
        /// method.
        /// </summary>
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
            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            confirm = GetControl<Galbenia.Windows.Controls.Button>("confirm");
            // If Action is not a WxsxInputAction, the cast throws InvalidCastException and confirm
            // stays unwired.
            CarpaClient.Repair.WxsxInputAction __action = (CarpaClient.Repair.WxsxInputAction)Action;
            confirm.Click += __action.doConfirm;
        }
    }
}
