/*
 * Fetches seventeen named controls of a detail-query input form into internal fields, then routes
 * __button1's click to ArApAnsiDetailInputAction.doConfirm. The controls are a scheme panel, grid
 * and buttons, a date range, two selector edits, a currency drop-down and four check boxes. Only
 * __button1 gets a handler in this class, and the rest are exposed as internal fields that any
 * code in the same assembly can reach.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat {
    public class ArApAnsiDetailInputForm:Form {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
        internal Galbenia.Windows.Controls.HPanel CPanel;
        internal Galbenia.Windows.Controls.DropDownEdit accurrency;
        internal Galbenia.Windows.Controls.CheckBox IsAccountDate;
        internal Galbenia.Windows.Controls.CheckBox noarapbill;
        internal Galbenia.Windows.Controls.CheckBox queryinvoice;
        internal Galbenia.Windows.Controls.CheckBox containysyf;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        /// <summary>
        /// The cast comes after every lookup, so a wrong Action type leaves all fields assigned but
        /// __button1 without its handler.
        /// </summary>
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // The string passed to GetControl picks the control, not the field name. Renaming a
            // field leaves the lookup unchanged, while editing a string changes which control is
            // found.
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.CPanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("CPanel");
            this.accurrency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
            // The four check boxes are held as fields only. Nothing in this method reads their
            // state or subscribes to them.
            this.IsAccountDate = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsAccountDate");
            this.noarapbill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("noarapbill");
            this.queryinvoice = base.GetControl<Galbenia.Windows.Controls.CheckBox>("queryinvoice");
            this.containysyf = base.GetControl<Galbenia.Windows.Controls.CheckBox>("containysyf");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is the only control kept in a local rather than a field, and its Click is
            // the only event here that reaches the action.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ArApAnsiDetailInputAction action = ((ArApAnsiDetailInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
