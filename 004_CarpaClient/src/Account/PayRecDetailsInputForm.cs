/*
 * Binds the pay/receive detail query form's controls by name: the scheme panel and grid, date
 * range, selectors, currency drop-down and bill type list. Exactly one event is wired, the click
 * of a button with no field of its own, which goes to PayRecDetailsInputAction.doConfirm.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class PayRecDetailsInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit Btype;
        internal HPanel CPanel;
        internal DropDownEdit accurrency;
        internal RadioButtonList billtypelist;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.Btype = base.GetControl<XWSelectorEdit>("Btype");
            this.CPanel = base.GetControl<HPanel>("CPanel");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.billtypelist = base.GetControl<RadioButtonList>("billtypelist");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // This button is looked up by its fixed name "__button1" and kept only as a local,
            // because the form needs it just for the subscription below.
            Button button1 = base.GetControl<Button>("__button1");
            PayRecDetailsInputAction action = (PayRecDetailsInputAction)base.Action;
            // saveAsScheme, delectScheme, showScheme and defaultScheme are bound but get no
            // handler in this method.
            button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
