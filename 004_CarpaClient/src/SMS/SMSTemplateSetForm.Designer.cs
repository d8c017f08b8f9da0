namespace CarpaClient.SMS {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class SMSTemplateSetForm : Form {
        
        /// <summary>
        /// 控件 SMSGrid
        /// </summary>
        internal XWGrid SMSGrid;
        
        /// <summary>
        /// 控件 Messages
        /// </summary>
        internal GraspMemoEdit Messages;
        
        /// <summary>
        /// 控件 HolderBtn
        /// </summary>
        internal GraspButton HolderBtn;
        
        /// <summary>
        /// 控件 WeiNoBtn
        /// </summary>
        internal GraspButton WeiNoBtn;
        
        /// <summary>
        /// 控件 ConsumeDateBtn
        /// </summary>
        internal GraspButton ConsumeDateBtn;
        
        /// <summary>
        /// 控件 IntegralBtn
        /// </summary>
        internal GraspButton IntegralBtn;
        
        /// <summary>
        /// 控件 WcljfBtn
        /// </summary>
        internal GraspButton WcljfBtn;
        
        /// <summary>
        /// 控件 totalBtn
        /// </summary>
        internal GraspButton totalBtn;
        
        /// <summary>
        /// 控件 SaveConsumeTotalBtn
        /// </summary>
        internal GraspButton SaveConsumeTotalBtn;
        
        /// <summary>
        /// 控件 CurSaveBtn
        /// </summary>
        internal GraspButton CurSaveBtn;
        
        /// <summary>
        /// 控件 ValiBtn
        /// </summary>
        internal GraspButton ValiBtn;
        
        /// <summary>
        /// 控件 Notice
        /// </summary>
        internal Galbenia.Windows.Controls.Label Notice;
        
        /// <summary>
        /// 控件 RdefaultBtn
        /// </summary>
        internal GraspButton RdefaultBtn;
        
        /// <summary>
        /// 控件 OkBtn
        /// </summary>
        internal GraspButton OkBtn;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.SMSGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("SMSGrid");
            this.Messages = this.GetControl<GraspControls.GraspMemoEdit>("Messages");
            this.HolderBtn = this.GetControl<GraspControls.GraspButton>("HolderBtn");
            this.WeiNoBtn = this.GetControl<GraspControls.GraspButton>("WeiNoBtn");
            this.ConsumeDateBtn = this.GetControl<GraspControls.GraspButton>("ConsumeDateBtn");
            this.IntegralBtn = this.GetControl<GraspControls.GraspButton>("IntegralBtn");
            this.WcljfBtn = this.GetControl<GraspControls.GraspButton>("WcljfBtn");
            this.totalBtn = this.GetControl<GraspControls.GraspButton>("totalBtn");
            this.SaveConsumeTotalBtn = this.GetControl<GraspControls.GraspButton>("SaveConsumeTotalBtn");
            this.CurSaveBtn = this.GetControl<GraspControls.GraspButton>("CurSaveBtn");
            this.ValiBtn = this.GetControl<GraspControls.GraspButton>("ValiBtn");
            this.Notice = this.GetControl<Galbenia.Windows.Controls.Label>("Notice");
            this.RdefaultBtn = this.GetControl<GraspControls.GraspButton>("RdefaultBtn");
            this.OkBtn = this.GetControl<GraspControls.GraspButton>("OkBtn");
            var action = (SMSTemplateSetAction)this.Action;
            this.Loading+= new EventHandler(action.DoLoading);
			this.HolderBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.WeiNoBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.ConsumeDateBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.IntegralBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.WcljfBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.totalBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.SaveConsumeTotalBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.CurSaveBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.ValiBtn.Click+= new EventHandler(action.HolderBtnClick);
			this.RdefaultBtn.Click+= new EventHandler(action.RdefaultBtnClick);
			this.OkBtn.Click+= new EventHandler(action.OkBtnClick);
        }
    }
}
