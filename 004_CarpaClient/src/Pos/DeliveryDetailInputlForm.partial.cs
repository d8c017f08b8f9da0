/*
 * Binds a criteria form to DeliveryDetailInputlAction. InitializeAction looks up the scheme
 * controls, a start/end date pair, a stype panel and five selectors (ptypecategory, ptype, etype,
 * dtypeFullName, billTypeName) by name, and stores each in an internal field. Only __button1 gets
 * a handler, doConfirm. No other control on this form reaches the action through events set up
 * here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Pos
{
    public class DeliveryDetailInputlForm : Galbenia.Windows.Controls.Form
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
            // stypePanel is looked up, but unlike the other input forms this one fetches no
            // stypeFullName selector.
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            // All five selectors share the XWSelectorEdit type and differ only in the control name
            // passed to GetControl.
            this.etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.billTypeName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("billTypeName");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is not kept in a field, so other code cannot reach it through the
            // form.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            DeliveryDetailInputlAction action = (DeliveryDetailInputlAction)this.Action;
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

        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;

        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;

        internal Galbenia.Windows.Controls.XWSelectorEdit etype;

        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;

        internal Galbenia.Windows.Controls.XWSelectorEdit billTypeName;

        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
