using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Report {
    
    
    public partial class CheckGoodsBatchPhysicalForm : Form {
        
        internal HiddenField limit;
        
        internal HiddenField limittype;
        
        internal TextLabel Ptype;
        
        internal HPanel KBPanel;
        
        internal TextLabel Ktype;
        
        internal TextLabel SLtype;
        
        internal TextLabel Kwtype;
        
        internal GraspGrid MainGrid;
        
        internal GraspButton Selected;
        
        internal GraspButton Add;
        
        internal GraspButton Delete;
        
        internal GraspButton Modify;
        
        internal GraspButton AddBatch;
        
        internal GraspButton SnGoods;
        
        internal GraspButton ChangeSL;
        
        internal GraspXWPrintButton Print;
        
        internal ReportAction PrintReport;
        
        internal GraspButton Confirm;
        
        internal CancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.limit = this.GetControl<HiddenField>("limit");
            this.limittype = this.GetControl<HiddenField>("limittype");
            this.Ptype = this.GetControl<TextLabel>("Ptype");
            this.KBPanel = this.GetControl<HPanel>("KBPanel");
            this.Ktype = this.GetControl<TextLabel>("Ktype");
            this.SLtype = this.GetControl<TextLabel>("SLtype");
            this.Kwtype = this.GetControl<TextLabel>("Kwtype");
            this.MainGrid = this.GetControl<GraspGrid>("MainGrid");
            this.Selected = this.GetControl<GraspButton>("Selected");
            this.Add = this.GetControl<GraspButton>("Add");
            this.Delete = this.GetControl<GraspButton>("Delete");
            this.Modify = this.GetControl<GraspButton>("Modify");
            this.AddBatch = this.GetControl<GraspButton>("AddBatch");
            this.SnGoods = this.GetControl<GraspButton>("SnGoods");
            this.ChangeSL = this.GetControl<GraspButton>("ChangeSL");
            this.Print = this.GetControl<GraspXWPrintButton>("Print");
            this.PrintReport = this.GetControl<ReportAction>("PrintReport");
            this.Confirm = this.GetControl<GraspButton>("Confirm");
            this.Cancel = this.GetControl<CancelButton>("Cancel");
            Hotkey hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            CheckGoodsBatchPhysicalAction action = ((CheckGoodsBatchPhysicalAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoLoading);
            this.Selected.Click += new System.EventHandler(action.DoSelect);
            this.Add.Click += new System.EventHandler(action.DoAdd);
            this.Delete.Click += new System.EventHandler(action.DoDelete);
            this.Modify.Click += new System.EventHandler(action.DoModify);
            this.AddBatch.Click += new System.EventHandler(action.DoAddBatch);
            this.SnGoods.Click += new System.EventHandler(action.DoSnGoods);
            this.ChangeSL.Click += new System.EventHandler(action.DoChangeSL);
            this.Confirm.Click += new System.EventHandler(action.DoConfirmClick);
            this.Cancel.Click += new System.EventHandler(action.DoConfirmClick);
            hotkey1.Execute += new System.EventHandler(action.DoConfirmClick);
        }
    }
}
