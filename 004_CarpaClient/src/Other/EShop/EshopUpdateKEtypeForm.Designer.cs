using System;
using System.Xml.Serialization;

namespace CarpaClient.Other.EShop
{
    public partial class EshopUpdateKEtypeForm : Galbenia.Windows.Controls.Form
    {
        
        internal GraspControls.GraspLabel PageTitle;
        
        internal GraspControls.GraspGrid Grid;
        
        internal GraspControls.GraspButton Upload;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = base.GetControl<GraspControls.GraspLabel>("PageTitle");
            this.Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton __graspButton2 = base.GetControl<GraspControls.GraspButton>("__graspButton2");
            this.Upload = base.GetControl<GraspControls.GraspButton>("Upload");
            EshopUpdateKEtypeAction action = ((EshopUpdateKEtypeAction)(this.Action));
            this.Loading += new System.EventHandler(action.DoLoading);
            __graspButton1.Click += new System.EventHandler(action.DoAllSelect);
            __graspButton2.Click += new System.EventHandler(action.DoCancelSelect);
            this.Upload.Click += new System.EventHandler(action.DoUpload);
        }
    }
}
