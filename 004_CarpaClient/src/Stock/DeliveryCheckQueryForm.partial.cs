/*
 * Binds a criteria form to DeliveryCheckQueryAction. InitializeAction resolves the scheme
 * controls, a date range, a stype panel, four selectors (etype, dtypeFullName, ptypecategory,
 * ptype), a billstate drop-down and a default-scheme button, and stores each in an internal field.
 * Only __button1's click is routed to the action, as doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class DeliveryCheckQueryForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            // The four XWSelectorEdit lookups differ only by control name, and none of them has a
            // handler attached here.
            this.etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            // billstate is the form's only DropDownEdit; it is stored in a field but gets no event
            // subscription.
            this.billstate = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billstate");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is a plain Button held in a local, and it is the only control
            // wired to the action.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // This explicit cast throws InvalidCastException, before any handler is attached, if
            // Action is not a DeliveryCheckQueryAction.
            DeliveryCheckQueryAction action = (DeliveryCheckQueryAction)this.Action;
            button1.Click += new System.EventHandler(action.doConfirm);
        }

        internal Galbenia.Windows.Controls.VPanel schemePanel;

        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

        internal Galbenia.Windows.Controls.Button saveAsScheme;

        internal Galbenia.Windows.Controls.Button delectScheme;

        internal Galbenia.Windows.Controls.SpeedButton showScheme;

        internal Galbenia.Windows.Controls.DateEdit startdate;

        internal Galbenia.Windows.Controls.DateEdit enddate;

        internal Galbenia.Windows.Controls.HPanel stypePanel;

        internal Galbenia.Windows.Controls.XWSelectorEdit etype;

        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;

        internal Galbenia.Windows.Controls.DropDownEdit billstate;

        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
