/*
 * Collects the scheme panel and grid, the scheme buttons, and the type, level, year and period
 * inputs of a balance query condition form. It then wires the form's load event and the controls'
 * change and click events to the Ac_BalanceQueryConditionAction. Both period drop-downs feed one
 * PeriodChange handler. The submit button is the only control held only as a local. The save-as,
 * delete, show and default scheme buttons are stored but given no handler in this method.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class Ac_BalanceQueryConditionForm : Form
    {
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Leveal = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
            this.LevealCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
            this.Fyear = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.FPeriodStart = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            this.FPeriodEnd = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            this.ShowQueryButton = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("ShowQueryButton");
            this.hpIsShowQuery = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpIsShowQuery");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Action must be an Ac_BalanceQueryConditionAction, or this cast throws before any
            // event is wired.
            Ac_BalanceQueryConditionAction _action_local = (Ac_BalanceQueryConditionAction)this.Action;
            // The form's own Loaded event is hooked alongside the control events; doLoaded sees
            // whatever the fields above hold when that event fires.
            this.Loaded += _action_local.doLoaded;
            this.Stype.Change += _action_local.doStypeChange;
            // LevealCheck's Change goes to CheckAll, while the Leveal spin edit it sits beside has
            // no handler of its own here.
            this.LevealCheck.Change += _action_local.CheckAll;
            this.Fyear.Change += _action_local.doFyearChange;
            // FPeriodStart and FPeriodEnd share PeriodChange, so one handler runs when either end
            // of the period range changes.
            this.FPeriodStart.Change += _action_local.PeriodChange;
            this.FPeriodEnd.Change += _action_local.PeriodChange;
            this.ShowQueryButton.Click += _action_local.doShowQueryButton;
            // The unnamed button is not stored, so doSubmit is reached from it only through this
            // subscription.
            __button1.Click += _action_local.doSubmit;
        }
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        
        internal Galbenia.Windows.Controls.SpinEdit Leveal;
        
        internal Galbenia.Windows.Controls.CheckBox LevealCheck;
        
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        
        internal Galbenia.Windows.Controls.SpeedButton ShowQueryButton;
        
        internal Galbenia.Windows.Controls.HPanel hpIsShowQuery;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
    }
}
