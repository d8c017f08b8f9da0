/*
 * Fetches the scheme controls, a start and an end DateEdit, and an OK button into fields. It then
 * routes the OK button's click to doConfirm on the form's EmployeeLiftInputAction, the only event
 * bound here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stat;

namespace CarpaClient.Stat
{
    public class EmployeeLiftInputForm:Form
    {
        #region [InitializeAction]

        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// Here startdate and enddate are DateEdit controls, not the Label fields of the same names
        /// in SxDzCxForm. Each form declares its own fields.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException if Action is not an EmployeeLiftInputAction.
            EmployeeLiftInputAction action = ((EmployeeLiftInputAction)(this.Action));
            // The field is btnOk but the handler is doConfirm. The date editors and scheme buttons
            // get no handlers in this method.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion
    }
}
