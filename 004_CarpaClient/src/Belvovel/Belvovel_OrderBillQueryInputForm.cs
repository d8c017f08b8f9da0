/*
 * Binds a query input dialog to its action. It fetches the named controls of the layout into
 * fields and routes the one confirm button's click to the action's doConfirm handler.
 */
namespace CarpaClient.Belvovel
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using CarpaClient;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    public class Belvovel_OrderBillQueryInputForm : Form
    {
        /// <summary>
        /// References to layout controls. Each is filled in InitializeAction by looking up the
        /// control whose name matches the string passed, and each stays null until then.
        /// </summary>
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit yapibtype;
        internal Button defaultScheme;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.yapibtype = this.GetControl<XWSelectorEdit>("yapibtype");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");
            // This button has no field of its own. It is only needed long enough to attach its
            // click handler.
            Button button1 = this.GetControl<Button>("__button1");
            // The action is cast to its concrete type so its handler methods can be named in the
            // subscription below.
            Belvovel_OrderBillQueryInputAction formAction = this.Action.As<Belvovel_OrderBillQueryInputAction>();
            button1.Click += formAction.doConfirm;
        }
        
        public Belvovel_OrderBillQueryInputForm()
        {
        }
    }
}
