namespace CarpaClient.Base
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    public class BranchInfoEditForm : Form
    {
        
        internal Galbenia.Windows.Controls.HiddenField edBranchID;
        
        internal Galbenia.Windows.Controls.HiddenField edEnableEdit;
        
        internal Galbenia.Windows.Controls.PageControl pageControl;
        
        internal Galbenia.Windows.Controls.TabPage tbBranchInfo;
        
        internal Galbenia.Windows.Controls.VPanel branchinfo;
        
        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Ktype;
        
        internal Galbenia.Windows.Controls.TextEdit edPinyin;
        
        internal Galbenia.Windows.Controls.TextEdit edTel;
        
        internal Galbenia.Windows.Controls.TextEdit edaddress;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee1;
        
        internal Galbenia.Windows.Controls.TextEdit edTel1;
        
        internal Galbenia.Windows.Controls.TextEdit edemail1;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee2;
        
        internal Galbenia.Windows.Controls.TextEdit edTel2;
        
        internal Galbenia.Windows.Controls.TextEdit edemail2;
        
        internal Galbenia.Windows.Controls.MemoEdit edcomment;
        
        internal Galbenia.Windows.Controls.TabPage tbPosInfo;
        
        internal Galbenia.Windows.Controls.VPanel posinfo;
        
        internal Galbenia.Windows.Controls.Button AddGridData;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.ReportAction branchReport;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        protected override void InitializeAction()
        {
            this.edBranchID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edBranchID");
            this.edEnableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edEnableEdit");
            this.pageControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
            this.tbBranchInfo = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbBranchInfo");
            this.branchinfo = base.GetControl<Galbenia.Windows.Controls.VPanel>("branchinfo");
            this.edUserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            this.edFullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Ktype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Ktype");
            this.edPinyin = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edPinyin");
            this.edTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edTel");
            this.edaddress = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edaddress");
            this.Employee1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee1");
            this.edTel1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edTel1");
            this.edemail1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edemail1");
            this.Employee2 = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee2");
            this.edTel2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edTel2");
            this.edemail2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edemail2");
            this.edcomment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("edcomment");
            this.tbPosInfo = base.GetControl<Galbenia.Windows.Controls.TabPage>("tbPosInfo");
            this.posinfo = base.GetControl<Galbenia.Windows.Controls.VPanel>("posinfo");
            this.AddGridData = base.GetControl<Galbenia.Windows.Controls.Button>("AddGridData");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.SelectorColumn selectorColumn1 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn selectorColumn2 = base.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn2");
            Galbenia.Windows.Controls.RowDeleteColumn rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.branchReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("branchReport");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            BranchInfoEditAction action = ((BranchInfoEditAction)(this.Action));
            Loaded += new EventHandler(action.doLoad);
            edFullName.Change += new EventHandler(action.doFullNameChange);
            Stype.Change += new EventHandler(action.doStypeChange);
            AddGridData.Click += new EventHandler(action.doAddGridData);
            selectorColumn1.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectPOSInfo);
            selectorColumn2.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(action.doSelectPOSInfo);
            rowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.doDel);
            btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
