/*
 * Fetches ten named controls of a brand query-input form into internal fields and routes the OK
 * button's click to QueryTypeInputBrandAction.doConfirm. InitializeAction is the only method: it
 * looks up each control by its name string through GetControl, then casts the form's Action and
 * attaches the single handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account {
    public class QueryTypeInputBrandForm:Form {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.HPanel stype;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        /// <summary>
        /// Order matters here: btnOk must be assigned before its Click is subscribed, or the +=
        /// would dereference a null field. The other nine fields get no handler in this class but
        /// stay reachable through their internal fields.
        /// </summary>
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.HPanel>("stype");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast fails if the form's Action holds any other action type, and then doConfirm
            // is never attached.
            QueryTypeInputBrandAction action = ((QueryTypeInputBrandAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
