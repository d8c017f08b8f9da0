using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;

using CarpaClient.PtypeSaleAnalysis;
using CarpaClient.QP.Vch;
using CarpaClient.Vch;
using CarpaClient.Stock;
using CarpaClient.Tray;
using CarpaClient.Print;
using CarpaClient.Base;


namespace CarpaClient.Stock
{
    public class PhysicalInventoryOutputSummaryDetailsInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel; 
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid; 
        internal Galbenia.Windows.Controls.Button saveAsScheme; 
        internal Galbenia.Windows.Controls.Button delectScheme; 
        internal Galbenia.Windows.Controls.SpeedButton showScheme; 
        internal Galbenia.Windows.Controls.DateEdit startdate; 
        internal Galbenia.Windows.Controls.DateEdit enddate; 
        internal Galbenia.Windows.Controls.HPanel stypePanel; 
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName; 
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype; 
        internal Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            PhysicalInventoryOutputSummaryDetailsInputAction action = (PhysicalInventoryOutputSummaryDetailsInputAction)this.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
    public class PhysicalInventoryOutputSummaryListForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextLabel txtPFullnName; 
        internal Galbenia.Windows.Controls.TextLabel txtKFullnName; 
        internal Galbenia.Windows.Controls.TextLabel txtStartDate; 
        internal Galbenia.Windows.Controls.TextLabel txtEndDate; 
        internal Galbenia.Windows.Controls.TextLabel txtEFullName; 
        internal Galbenia.Windows.Controls.DropDownEdit txtUnits; 
        internal Galbenia.Windows.Controls.XWGrid grid; 
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint; 
        internal Galbenia.Windows.Controls.HSpacer printPannel; 
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre; 
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext; 
        internal Galbenia.Windows.Controls.Button btnFilterPtype; 
        internal Galbenia.Windows.Controls.Button btnDetails;

        protected override void InitializeAction()
        {
            this.txtPFullnName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtPFullnName");
            this.txtKFullnName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtKFullnName");
            this.txtStartDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtStartDate");
            this.txtEndDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtEndDate");
            this.txtEFullName = base.GetControl<Galbenia.Windows.Controls.TextLabel>("txtEFullName");
            this.txtUnits = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("txtUnits");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnFilterPtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnFilterPtype");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.btnDetails = base.GetControl<Galbenia.Windows.Controls.Button>("btnDetails");
            PhysicalInventoryOutputSummaryListAction action = (PhysicalInventoryOutputSummaryListAction)this.Action;
            this.txtUnits.Change += new EventHandler(action.onChangeSelected);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            __button1.Click += new EventHandler(action.doFilter);
            this.btnFilterPtype.Click += new EventHandler(action.doFilterPtype);
            __button2.Click += new EventHandler(action.doConfig);
            this.btnDetails.Click += new EventHandler(action.doShowDetail);
        }
    }
}

namespace CarpaClient.Tray
{
    public class accountYunManageForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DataGrid gridata; 
        internal Galbenia.Windows.Controls.Button btnRefresh;

        protected override void InitializeAction()
        {
            this.gridata = base.GetControl<Galbenia.Windows.Controls.DataGrid>("gridata");
            this.btnRefresh = base.GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
            accountYunManageAction action = (accountYunManageAction)this.Action;
            this.Loading += new EventHandler(action.doFormLoading);
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.btnRefresh.Click += new EventHandler(action.doRefreshAccountList);
        }
    }
}

