namespace CarpaClient.Service {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Ink;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    public class WarnListForm : Form {
        
        internal HiddenField parid;
        
        internal Label tableTitle;
        
        internal PageControl Page;
        
        internal TabPage WDSH;
        
        internal XWGrid grid9;
        
        internal TabPage KCSXXBJ;
        
        internal RadioButtonList bjLimit;
        
        internal CheckBox ZDBJ1;
        
        internal XWGrid grid1;
        
        internal XWGrid grid2;
        
        internal TabPage YSYFSX;
        
        internal RadioButtonList shLimit;
        
        internal CheckBox ZDBJ2;
        
        internal Button btnCancel;
        
        internal Button btnReset;
        
        internal Button btnDelay;
        
        internal XWGrid grid3;
        
        internal XWGrid grid4;
        
        internal TabPage DDBJ;
        
        internal CheckBox ZDBJ3;
        
        internal NumberEdit daytxt;
        
        internal Button btn;
        
        internal Button btnCancel2;
        
        internal Button btnReset2;
        
        internal Button btnDelay2;
        
        internal XWGrid grid5;
        
        internal TabPage CQYSK;
        
        internal CheckBox ZDBJ4;
        
        internal Button btnCancel3;
        
        internal Button btnReset3;
        
        internal Button btnDelay3;
        
        internal XWGrid grid6;
        
        internal TabPage DMBJ;
        
        internal CheckBox ZDBJ5;
        
        internal XWGrid grid7;
        
        internal TabPage HYSRBJ;
        
        internal CheckBox ZDBJ6;
        
        internal HPanel birthDayVisiable;
        
        internal NumberEdit txtDays;
        
        internal Button btnUpdateDays;
        
        internal XWGrid grid8;
        
        internal XWPrintButton printBtn;
        
        internal ReportAction reportAction;
        
        internal Scheduler scheduler;
        
        internal XWGrid xwgrid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.parid = base.GetControl<HiddenField>("parid");
            this.tableTitle = base.GetControl<Label>("tableTitle");
            this.Page = base.GetControl<PageControl>("Page");
            this.WDSH = base.GetControl<TabPage>("WDSH");
            this.grid9 = base.GetControl<XWGrid>("grid9");
            this.KCSXXBJ = base.GetControl<TabPage>("KCSXXBJ");
            this.bjLimit = base.GetControl<RadioButtonList>("bjLimit");
            this.ZDBJ1 = base.GetControl<CheckBox>("ZDBJ1");
            this.grid1 = base.GetControl<XWGrid>("grid1");
            this.grid2 = base.GetControl<XWGrid>("grid2");
            this.YSYFSX = base.GetControl<TabPage>("YSYFSX");
            this.shLimit = base.GetControl<RadioButtonList>("shLimit");
            this.ZDBJ2 = base.GetControl<CheckBox>("ZDBJ2");
            this.btnCancel = base.GetControl<Button>("btnCancel");
            this.btnReset = base.GetControl<Button>("btnReset");
            this.btnDelay = base.GetControl<Button>("btnDelay");
            this.grid3 = base.GetControl<XWGrid>("grid3");
            this.grid4 = base.GetControl<XWGrid>("grid4");
            this.DDBJ = base.GetControl<TabPage>("DDBJ");
            this.ZDBJ3 = base.GetControl<CheckBox>("ZDBJ3");
            this.daytxt = base.GetControl<NumberEdit>("daytxt");
            this.btn = base.GetControl<Button>("btn");
            this.btnCancel2 = base.GetControl<Button>("btnCancel2");
            this.btnReset2 = base.GetControl<Button>("btnReset2");
            this.btnDelay2 = base.GetControl<Button>("btnDelay2");
            this.grid5 = base.GetControl<XWGrid>("grid5");
            this.CQYSK = base.GetControl<TabPage>("CQYSK");
            this.ZDBJ4 = base.GetControl<CheckBox>("ZDBJ4");
            this.btnCancel3 = base.GetControl<Button>("btnCancel3");
            this.btnReset3 = base.GetControl<Button>("btnReset3");
            this.btnDelay3 = base.GetControl<Button>("btnDelay3");
            this.grid6 = base.GetControl<XWGrid>("grid6");
            this.DMBJ = base.GetControl<TabPage>("DMBJ");
            this.ZDBJ5 = base.GetControl<CheckBox>("ZDBJ5");
            this.grid7 = base.GetControl<XWGrid>("grid7");
            this.HYSRBJ = base.GetControl<TabPage>("HYSRBJ");
            this.ZDBJ6 = base.GetControl<CheckBox>("ZDBJ6");
            this.birthDayVisiable = base.GetControl<HPanel>("birthDayVisiable");
            this.txtDays = base.GetControl<NumberEdit>("txtDays");
            this.btnUpdateDays = base.GetControl<Button>("btnUpdateDays");
            this.grid8 = base.GetControl<XWGrid>("grid8");
            this.printBtn = base.GetControl<XWPrintButton>("printBtn");
            this.reportAction = base.GetControl<ReportAction>("reportAction");
            this.scheduler = base.GetControl<Scheduler>("scheduler");
            this.xwgrid = base.GetControl<XWGrid>("xwgrid");
            WarnListAction action = ((WarnListAction)(base.Action));
            this.Page.Selected += new System.EventHandler(action.doSelected);
            this.ZDBJ1.Click += new System.EventHandler(action.doUpdate1);
            this.ZDBJ2.Click += new System.EventHandler(action.doUpdate2);
            this.btnCancel.Click += new System.EventHandler(action.doCancel);
            this.btnReset.Click += new System.EventHandler(action.doReset);
            this.btnDelay.Click += new System.EventHandler(action.doDelay);
            this.ZDBJ3.Click += new System.EventHandler(action.doUpdate3);
            this.btn.Click += new System.EventHandler(action.UpdateDays1);
            this.btnCancel2.Click += new System.EventHandler(action.doCancel);
            this.btnReset2.Click += new System.EventHandler(action.doReset);
            this.btnDelay2.Click += new System.EventHandler(action.doDelay);
            this.ZDBJ4.Click += new System.EventHandler(action.doUpdate4);
            this.btnCancel3.Click += new System.EventHandler(action.doCancel);
            this.btnReset3.Click += new System.EventHandler(action.doReset);
            this.btnDelay3.Click += new System.EventHandler(action.doDelay);
            this.ZDBJ5.Click += new System.EventHandler(action.doUpdate5);
            this.ZDBJ6.Click += new System.EventHandler(action.doUpdate6);
            this.btnUpdateDays.Click += new System.EventHandler(action.UpdateDays);
            this.scheduler.DeleteButtonClick += new System.EventHandler<SechedulerEventArgs>(action.doDelButtonClick);
            this.scheduler.DayLabelClick += new System.EventHandler<SechedulerEventArgs>(action.doDayClick);
            this.scheduler.ScheduleItemClick += new System.EventHandler<SechedulerEventArgs>(action.doItemClick);
            this.xwgrid.RowDoubleClick += new System.EventHandler(action.doRowClick);
        }
    }
}
