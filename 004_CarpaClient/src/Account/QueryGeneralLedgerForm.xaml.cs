/*
 * Wires a general ledger query form to QueryGeneralLedgerAction. Named controls for saved schemes,
 * the StypeId and AtypeId selectors, cid, a level spinner, the year and the start and end period
 * drop-downs are fetched into fields. Change events on the StypeId selector, the LevealCheck box,
 * the year and both period boxes are then routed to action handlers, and the OK button runs
 * doConfirm. The scheme controls, AtypeId, cid, Leveal and defaultScheme get no handlers in this
 * method.
 */
using System;

using System.Windows;

using System.Windows.Controls;




using Galbenia.Windows.Controls;



namespace CarpaClient.Account {
    public class QueryGeneralLedgerForm : Form {

        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;
        internal Galbenia.Windows.Controls.XWSelectorEdit AtypeId;
        internal Galbenia.Windows.Controls.DropDownEdit cid;
        /// <summary>
        /// Leveal and LevealCheck are separate fields. Only the check box's Change is subscribed,
        /// to CheckAll.
        /// </summary>
        internal Galbenia.Windows.Controls.SpinEdit Leveal;
        internal Galbenia.Windows.Controls.CheckBox LevealCheck;
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        internal Galbenia.Windows.Controls.Button defaultScheme;



        protected override void InitializeAction() {

            /// 通过GetControl方法获取窗体元素

            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");

            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");

            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");

            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");

            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");

            StypeId = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");

            AtypeId = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AtypeId");

            cid = GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");

            Leveal = GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");

            LevealCheck = GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");

            Fyear = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");

            FPeriodStart = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");

            FPeriodEnd = GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");

            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");

            // The OK button is needed only for its Click subscription, so it stays a local and is
            // not stored in a field.
            Galbenia.Windows.Controls.OkButton okButton1 = GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");

            // The explicit cast throws InvalidCastException if the attached Action is not a
            // QueryGeneralLedgerAction.
            QueryGeneralLedgerAction action = (QueryGeneralLedgerAction)this.Action;

            this.StypeId.Change += new EventHandler(action.doStypeChange);

            LevealCheck.Change += new EventHandler(action.CheckAll);

            Fyear.Change += new EventHandler(action.doYearChange);

            // The start and end period boxes share PeriodChange. That handler is reached from
            // either control and can tell them apart only by its sender.
            FPeriodStart.Change += new EventHandler(action.PeriodChange);

            FPeriodEnd.Change += new EventHandler(action.PeriodChange);

            okButton1.Click += new EventHandler(action.doConfirm);

        }



        /// <summary>
        /// Does no setup of its own; the controls are bound in InitializeAction.
        /// </summary>
        public QueryGeneralLedgerForm() {

        }

    }

}
