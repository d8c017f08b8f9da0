namespace CarpaClient.Init {
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using GraspControls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public partial class PtypeEditInputPhysicalForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// 控件 Ktype
        /// </summary>
        internal Galbenia.Windows.Controls.Label Ktype;
        
        /// <summary>
        /// 控件 MainGrid
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid MainGrid;
        
        /// <summary>
        /// 控件 Select
        /// </summary>
        internal GraspButton Select;
        
        /// <summary>
        /// 控件 Detail
        /// </summary>
        internal GraspButton Detail;
        
        /// <summary>
        /// 控件 Save
        /// </summary>
        internal GraspButton Save;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.Ktype = this.GetControl<Galbenia.Windows.Controls.Label>("Ktype");
            this.MainGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("MainGrid");
            Galbenia.Windows.Controls.TextColumn __卍MainGrid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍MainGrid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn __卍MainGrid卍textColumn2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍MainGrid卍textColumn2");
            this.Select = this.GetControl<GraspControls.GraspButton>("Select");
            this.Detail = this.GetControl<GraspControls.GraspButton>("Detail");
            this.Save = this.GetControl<GraspControls.GraspButton>("Save");
            var action = (PtypeEditInputPhysicalAction)this.Action;
            this.Closing+= new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.FormCancel);
            this.MainGrid.SelectionBeforeChanged+= new System.EventHandler(action.DoSelectionBeforeChanged);
			__卍MainGrid卍textColumn1.DoubleClick+= new System.EventHandler(action.DoChangeData);
			__卍MainGrid卍textColumn2.DoubleClick+= new System.EventHandler(action.DoChangeData);
			this.Select.Click+= new System.EventHandler(action.DoSelect);
			this.Detail.Click+= new System.EventHandler(action.DoDetail);
			this.Save.Click+= new System.EventHandler(action.DoSave);
        }
    }
}
