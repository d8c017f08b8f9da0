/*
 * Fetches sixteen named controls of ConditionInputForm into internal fields and attaches a single
 * handler, DoClick, to the button named "__button1". The scheme, date and selector controls are
 * only stored, so any code that reads or wires them goes through these fields. The action is cast
 * from the form's Action before any handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.GiveBill
{
    public class ConditionInputForm : Form
    {
        internal HiddenField flag;
        internal HiddenField pcid;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal XWSelectorEdit btype;
        internal XWSelectorEdit dealbtype;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            // Each lookup uses the exact control name from the layout. If a lookup yields null,
            // the field stays null, and the first use of it throws NullReferenceException.
            this.flag = base.GetControl<HiddenField>("flag");
            this.pcid = base.GetControl<HiddenField>("pcid");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.selectptypecategory = base.GetControl<XWSelectorEdit>("selectptypecategory");
            this.ptype = base.GetControl<XWSelectorEdit>("ptype");
            this.btype = base.GetControl<XWSelectorEdit>("btype");
            this.dealbtype = base.GetControl<XWSelectorEdit>("dealbtype");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // Of all the buttons fetched here, only this one is given a handler in this method.
            Button btnOK = base.GetControl<Button>("__button1");

            ConditionInputAction action = (ConditionInputAction)this.Action;
            // saveAsScheme, delectScheme, showScheme and defaultScheme get no Click subscription
            // here, so their fields are all that this method provides.
            btnOK.Click += action.DoClick;
        }
    }
}
