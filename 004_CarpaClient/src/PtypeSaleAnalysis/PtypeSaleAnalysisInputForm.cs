using System;

namespace CarpaClient.PtypeSaleAnalysis
{
    public class PtypeSaleAnalysisInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label lblReport; 
        internal Galbenia.Windows.Controls.VPanel schemePanel; 
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid; 
        internal Galbenia.Windows.Controls.Button saveAsScheme; 
        internal Galbenia.Windows.Controls.Button delectScheme; 
        internal Galbenia.Windows.Controls.SpeedButton showScheme; 
        internal Galbenia.Windows.Controls.VSpacer vstype; 
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName; 
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName; 
        internal Galbenia.Windows.Controls.XWSelectorEdit pttypeFullName; 
        internal Galbenia.Windows.Controls.CheckBox ls; 
        internal Galbenia.Windows.Controls.CheckBox xck; 
        internal Galbenia.Windows.Controls.CheckBox xth; 
        internal Galbenia.Windows.Controls.CheckBox xhh; 
        internal Galbenia.Windows.Controls.CheckBox dj; 
        internal Galbenia.Windows.Controls.CheckBox lsth; 
        internal Galbenia.Windows.Controls.HPanel combill; 
        internal Galbenia.Windows.Controls.CheckBox cck; 
        internal Galbenia.Windows.Controls.CheckBox cth; 
        internal Galbenia.Windows.Controls.Button defaultScheme; 
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.vstype = base.GetControl<Galbenia.Windows.Controls.VSpacer>("vstype");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.pttypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("pttypeFullName");
            this.ls = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ls");
            this.xck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xck");
            this.xth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xth");
            this.xhh = base.GetControl<Galbenia.Windows.Controls.CheckBox>("xhh");
            this.dj = base.GetControl<Galbenia.Windows.Controls.CheckBox>("dj");
            this.lsth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("lsth");
            this.combill = base.GetControl<Galbenia.Windows.Controls.HPanel>("combill");
            this.cck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cck");
            this.cth = base.GetControl<Galbenia.Windows.Controls.CheckBox>("cth");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            PtypeSaleAnalysisInputAction action = (PtypeSaleAnalysisInputAction)this.Action;
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
