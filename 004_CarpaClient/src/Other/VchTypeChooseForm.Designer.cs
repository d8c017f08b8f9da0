using System;
using System.Xml.Serialization;

namespace CarpaClient.Other
{
    public partial class VchTypeChooseForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Label pageTitle;

        internal Galbenia.Windows.Controls.XWGrid Grid;
        
        internal GraspControls.GraspButton Select;
        
        internal GraspControls.GraspButton Clear;
        
        internal GraspControls.GraspButton BtnOk;
        
        internal GraspControls.GraspCancelButton Cancel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.pageTitle = base.GetControl<Galbenia.Windows.Controls.Label>("pageTitle");
            this.Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.Select = base.GetControl<GraspControls.GraspButton>("Select");
            this.Clear = base.GetControl<GraspControls.GraspButton>("Clear");
            this.BtnOk = base.GetControl<GraspControls.GraspButton>("BtnOk");
            this.Cancel = base.GetControl<GraspControls.GraspCancelButton>("Cancel");
            VchTypeChooseAction action = ((VchTypeChooseAction)(this.Action));
            this.Select.Click += new System.EventHandler(action.DoSelect);
            this.Clear.Click += new System.EventHandler(action.DoClear);
            this.BtnOk.Click += new System.EventHandler(action.DoOk);
            this.Cancel.Click += new System.EventHandler(action.DoCancel);
        }
    }
}
