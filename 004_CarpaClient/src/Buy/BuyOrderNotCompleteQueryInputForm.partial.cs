/*
 * Binds a criteria form to BuyOrderNotCompleteQueryInputAction. InitializeAction resolves the
 * scheme controls, two date ranges, the stype, ptypecategory and ptypeFullName selectors, a cid
 * drop-down and a default-scheme button by name, and stores each in an internal field. It then
 * routes a single button's click to doConfirm. No other event is subscribed here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy
{
    public class BuyOrderNotCompleteQueryInputForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            // Two separate date ranges are fetched, startdate/enddate and
            // reachstartdate/reachenddate, and each pair is stored in its own fields.
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.reachstartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("reachstartdate");
            this.reachenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("reachenddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.cid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is a plain Button, unlike the OkButton on
            // AuditingBillMeKnowInputForm, and it is held only in a local.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // This explicit cast throws InvalidCastException during initialization if the Action
            // has a mismatched type.
            BuyOrderNotCompleteQueryInputAction action = (BuyOrderNotCompleteQueryInputAction)this.Action;
            button1.Click += new System.EventHandler(action.doConfirm);
        }

        internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.DateEdit reachstartdate;

        internal Galbenia.Windows.Controls.DateEdit reachenddate;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;

        internal Galbenia.Windows.Controls.DropDownEdit cid;

        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
