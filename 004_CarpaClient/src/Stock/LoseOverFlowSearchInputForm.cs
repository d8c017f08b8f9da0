/*
 * Sets up a search-input form by resolving its controls from named lookups into fields. These are
 * a title label, a scheme panel with its grid and scheme buttons, the showkcinfo checkbox, a start
 * and end date pair inside timePanel, and two selectors. Only one event is wired: clicking btnOk
 * calls doConfirm on the form's LoseOverFlowSearchInputAction. All the fields are internal, so
 * other types in the same assembly can reach the entered dates and selections through them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stock
{
    public class LoseOverFlowSearchInputForm :Form
    {
        internal Galbenia.Windows.Controls.Label titleLb;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.CheckBox showkcinfo;
        internal Galbenia.Windows.Controls.HPanel timePanel;
        internal Galbenia.Windows.Controls.DateEdit startTime;
        internal Galbenia.Windows.Controls.DateEdit endTime;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeSelecotr;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each GetControl call passes the same string as the field it fills. Renaming a field
            // therefore does not change which control is looked up; the string has to be edited
            // separately.
            titleLb = base.GetControl<Galbenia.Windows.Controls.Label>("titleLb");
            schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            showkcinfo = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showkcinfo");
            timePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("timePanel");
            startTime = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startTime");
            endTime = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endTime");
            stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeSelecotr = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeSelecotr");
            ktypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast comes after every lookup, so the fields are already set even if it throws
            // InvalidCastException for an action of another type.
            LoseOverFlowSearchInputAction action = (LoseOverFlowSearchInputAction)base.Action;
            // Unlike the "__button1" locals in similar forms, the confirm button is kept in the
            // btnOk field as well as being wired.
            btnOk.Click += action.doConfirm;
        }

        public LoseOverFlowSearchInputForm()
        {
        }
    }
}
