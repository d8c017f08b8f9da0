namespace CarpaClient.Other {
    using System;
    
    
    /// <summary>
    /// MRPOperationForm 的组件。
    /// </summary>
    public partial class MRPOperationForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.FormPanle = this.GetControl<Galbenia.Windows.Controls.VBlock>("FormPanle");
            this.PageTitle = this.GetControl<GraspControls.GraspLabel>("PageTitle");
            this.PageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("PageControl");
            this.PreGrid = this.GetControl<GraspControls.GraspGrid>("PreGrid");
            this.BomUpGrid = this.GetControl<GraspControls.GraspGrid>("BomUpGrid");
            this.BomDownGrid = this.GetControl<GraspControls.GraspGrid>("BomDownGrid");
            this.ReportGrid = this.GetControl<GraspControls.GraspGrid>("ReportGrid");
            this.PtypeFilter = this.GetControl<GraspControls.GraspDropDownEdit>("PtypeFilter");
            this.AdviseGrid = this.GetControl<GraspControls.GraspGrid>("AdviseGrid");
            this.SelectVch = this.GetControl<GraspControls.GraspXWMenuButton>("SelectVch");
            this.SelectVchMenu = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("SelectVchMenu");
            GraspControls.GraspMenuItem __graspMenuItem1 = this.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem1");
            GraspControls.GraspMenuItem __graspMenuItem2 = this.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem2");
            this.SetParam = this.GetControl<GraspControls.GraspButton>("SetParam");
            this.CreateBill = this.GetControl<GraspControls.GraspXWMenuButton>("CreateBill");
            this.CreateBillMenu = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("CreateBillMenu");
            GraspControls.GraspMenuItem __graspMenuItem3 = this.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem3");
            GraspControls.GraspMenuItem __graspMenuItem4 = this.GetControl<GraspControls.GraspMenuItem>("__graspMenuItem4");
            this.Back = this.GetControl<GraspControls.GraspButton>("Back");
            this.Next = this.GetControl<GraspControls.GraspButton>("Next");
            this.Finish = this.GetControl<GraspControls.GraspButton>("Finish");
            MRPOperationAction action = (MRPOperationAction)this.Action;
            this.Loading += new System.EventHandler(action.FormLoading);
            __graspMenuItem1.Click += new System.EventHandler(action.DoSelectVch);
            __graspMenuItem2.Click += new System.EventHandler(action.DoSelectVch);
            this.SetParam.Click += new System.EventHandler(action.DoSetParam);
            __graspMenuItem3.Click += new System.EventHandler(action.DoCreateBill);
            __graspMenuItem4.Click += new System.EventHandler(action.DoCreateBill);
            this.Back.Click += new System.EventHandler(action.DoBack);
            this.Next.Click += new System.EventHandler(action.DoNext);
            this.Finish.Click += new System.EventHandler(action.DoFinish);
        }
    }
}
