namespace CarpaClient.Buy
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class PtypeItemBuySearchInputForm : Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField pcid;
        
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal Galbenia.Windows.Controls.Button delectScheme;
        
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.HPanel Hdtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit btype;
        
        internal Galbenia.Windows.Controls.SelectorEdit sbillType;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit item_id;
        
        internal Galbenia.Windows.Controls.Button defaultScheme;
        
        protected override void InitializeAction()
        {
            this.pcid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.Hdtype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hdtype");
            this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.selectptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.dealbtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
            this.btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.sbillType = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sbillType");
            this.item_id = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("item_id");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            PtypeItemBuySearchInputAction action = ((PtypeItemBuySearchInputAction)(this.Action));
            sbillType.ButtonClick += new EventHandler(action.doBillSelect);
            sbillType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
