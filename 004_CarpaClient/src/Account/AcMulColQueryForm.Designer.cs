namespace CarpaClient.Account
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class AcMulColQueryForm : Form
    {
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;
        
        internal Galbenia.Windows.Controls.DropDownEdit MulCol;
        
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodStart;
        
        internal Galbenia.Windows.Controls.DropDownEdit FPeriodEnd;
        
        internal Galbenia.Windows.Controls.CheckBox isori;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StypeId = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");
            this.MulCol = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("MulCol");
            this.Fyear = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.FPeriodStart = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodStart");
            this.FPeriodEnd = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("FPeriodEnd");
            this.isori = base.GetControl<Galbenia.Windows.Controls.CheckBox>("isori");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.OkButton okButton1 = base.GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
            AcMulColQueryAction action = ((AcMulColQueryAction)(this.Action));
            StypeId.Change += new EventHandler(action.doChangeAcName);
            MulCol.Change += new EventHandler(action.AcNameChange);
            Fyear.Change += new EventHandler(action.doYearChange);
            FPeriodStart.Change += new EventHandler(action.PeriodChange);
            FPeriodEnd.Change += new EventHandler(action.PeriodChange);
            okButton1.Click += new EventHandler(action.doConfirm);
        }
    }
}
