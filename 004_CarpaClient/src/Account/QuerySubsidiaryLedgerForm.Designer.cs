namespace CarpaClient.Account
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class QuerySubsidiaryLedgerForm : Form
    {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;

        internal Galbenia.Windows.Controls.XWSelectorEdit AtypeId;
        
        internal Galbenia.Windows.Controls.DropDownEdit cid;
        
        internal Galbenia.Windows.Controls.SpinEdit Leveal;
        
        internal Galbenia.Windows.Controls.CheckBox LevealCheck;
        
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        
        internal Galbenia.Windows.Controls.RadioButton Period;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        
        internal Galbenia.Windows.Controls.RadioButton BillDate;
        
        internal Galbenia.Windows.Controls.DateEdit BilldateStart;
        
        internal Galbenia.Windows.Controls.DateEdit BilldateEnd;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StypeId = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");
            this.AtypeId = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AtypeId");
            this.cid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");
            this.Leveal = base.GetControl<Galbenia.Windows.Controls.SpinEdit>("Leveal");
            this.LevealCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("LevealCheck");
            this.Fyear = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.Period = base.GetControl<Galbenia.Windows.Controls.RadioButton>("Period");
            this.FPeriodStart = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            this.FPeriodEnd = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.RadioButton>("BillDate");
            this.BilldateStart = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BilldateStart");
            this.BilldateEnd = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BilldateEnd");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.OkButton okButton1 = base.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
            QuerySubsidiaryLedgerAction action = ((QuerySubsidiaryLedgerAction)(this.Action));
            StypeId.Change += new EventHandler(action.doStypeChange);
            LevealCheck.Change += new EventHandler(action.CheckAll);
            Fyear.Change += new EventHandler(action.doYearChange);
            Period.Change += new EventHandler(action.doChange);
            FPeriodStart.Change += new EventHandler(action.PeriodChange);
            FPeriodEnd.Change += new EventHandler(action.PeriodChange);
            BillDate.Change += new EventHandler(action.doChange);
            BilldateStart.Change += new EventHandler(action.DateChange);
            BilldateEnd.Change += new EventHandler(action.DateChange);
            okButton1.Click += new EventHandler(action.doConfirm);
        }
    }
}
