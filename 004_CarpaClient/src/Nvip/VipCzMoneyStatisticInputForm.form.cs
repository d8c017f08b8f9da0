/*
 * Binds the controls of a query input form to fields: a scheme panel with its grid and buttons,
 * the date range, a selector and three check boxes. After casting Action to
 * VipCzMoneyStatisticInputAction, it subscribes doCheckState to the Change event of r1, r2 and r3.
 * It also subscribes doConfirm to the unnamed button's Click.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Nvip
{
    public class VipCzMoneyStatisticInputForm : Form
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
        internal CheckBox r1;
        internal CheckBox r2;
        internal CheckBox r3;
        internal Button defaultScheme;
        protected override void InitializeAction()
        {
            // The fields are internal, so other code in the same assembly can reach these controls
            // through the form.
            this.schemePanel = GetControl<VPanel>("schemePanel");
            this.SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = GetControl<Button>("saveAsScheme");
            this.delectScheme = GetControl<Button>("delectScheme");
            this.showScheme = GetControl<SpeedButton>("showScheme");
            this.startdate = GetControl<DateEdit>("startdate");
            this.enddate = GetControl<DateEdit>("enddate");
            this.stypePanel = GetControl<HPanel>("stypePanel");
            this.stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            this.r1 = GetControl<CheckBox>("r1");
            this.r2 = GetControl<CheckBox>("r2");
            this.r3 = GetControl<CheckBox>("r3");
            this.defaultScheme = GetControl<Button>("defaultScheme");
            Button __button1 = GetControl<Button>("__button1");





           // The cast throws InvalidCastException for an Action of another type. It comes after
           // the lookups because the subscriptions below dereference r1 to r3 and __button1.
           VipCzMoneyStatisticInputAction theAction = (VipCzMoneyStatisticInputAction)this.Action;


            // All three check boxes share one handler.
            this.r1.Change += theAction.doCheckState;
            this.r2.Change += theAction.doCheckState;
            this.r3.Change += theAction.doCheckState;
            __button1.Click += theAction.doConfirm;
        }
    }
}
