using System;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public partial class BombillInputForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Hotkey KeyIns;
        
        internal Galbenia.Windows.Controls.HiddenField limit;
        
        internal Galbenia.Windows.Controls.HiddenField limittype;
        
        internal Galbenia.Windows.Controls.HiddenField IsPrintPost;
        
        internal GraspControls.GraspTextEdit BomFullName;
        
        internal GraspControls.GraspTextEdit BomUserCode;
        
        internal GraspControls.GraspXWSelectorEdit pfullname;
        
        internal GraspControls.GraspXWSelectorEdit pusercode;
        
        internal GraspControls.GraspTextEdit Standard;
        
        internal GraspControls.GraspTextEdit Type;
        
        internal Galbenia.Windows.Controls.NumberEdit Qty;
        
        internal GraspControls.GraspXWSelectorEdit bomname;
        
        internal GraspControls.GraspTextEdit summary;
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspButton BillHelp;
        
        internal GraspControls.GraspXWPrintButton XWPrint;
        
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        
        internal GraspControls.GraspButton Sure;
        
        internal GraspControls.GraspCancelButton Quit;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            Galbenia.Windows.Controls.Hotkey __hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.KeyIns = base.GetControl<Galbenia.Windows.Controls.Hotkey>("KeyIns");
            this.limit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            this.limittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            this.IsPrintPost = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IsPrintPost");
            this.BomFullName = base.GetControl<GraspControls.GraspTextEdit>("BomFullName");
            this.BomUserCode = base.GetControl<GraspControls.GraspTextEdit>("BomUserCode");
            this.pfullname = base.GetControl<GraspControls.GraspXWSelectorEdit>("pfullname");
            this.pusercode = base.GetControl<GraspControls.GraspXWSelectorEdit>("pusercode");
            this.Standard = base.GetControl<GraspControls.GraspTextEdit>("Standard");
            this.Type = base.GetControl<GraspControls.GraspTextEdit>("Type");
            this.Qty = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Qty");
            this.bomname = base.GetControl<GraspControls.GraspXWSelectorEdit>("bomname");
            this.summary = base.GetControl<GraspControls.GraspTextEdit>("summary");
            this.Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
            this.BillHelp = base.GetControl<GraspControls.GraspButton>("BillHelp");
            this.XWPrint = base.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            this.PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            this.Sure = base.GetControl<GraspControls.GraspButton>("Sure");
            this.Quit = base.GetControl<GraspControls.GraspCancelButton>("Quit");
            BombillInputAction action = ((BombillInputAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoLoading);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.DoCloseing);
            __hotkey1.Execute += new System.EventHandler(action.DoKeyCtrlU);
            this.KeyIns.Execute += new System.EventHandler(action.DoKeyInsert);
            this.Qty.Change += new System.EventHandler(action.DoQtyChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.DoSelectionChanged);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.DoSelectionBeforeChanged);
            this.BillHelp.Click += new System.EventHandler(action.DoHelp);
            this.Sure.Click += new System.EventHandler(action.DoSure);
        }
    }
}
