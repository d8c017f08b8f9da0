namespace CarpaClient.Base {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class SLtypeEditForm : Form {
        
        /// <summary>
        /// 控件 KtypeID
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField KtypeID;
        
        /// <summary>
        /// 控件 Fullname
        /// </summary>
        internal GraspTextEdit Fullname;
        
        /// <summary>
        /// 控件 UserCode
        /// </summary>
        internal GraspTextEdit UserCode;
        
        /// <summary>
        /// 控件 Name
        /// </summary>
        internal GraspTextEdit Name;
        
        /// <summary>
        /// 控件 KType
        /// </summary>
        internal GraspTextEdit KType;
        
        /// <summary>
        /// 控件 NamePY
        /// </summary>
        internal GraspTextEdit NamePY;
        
        /// <summary>
        /// 控件 Stop
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox Stop;
        
        /// <summary>
        /// 控件 IncreaseNumber
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox IncreaseNumber;
        
        /// <summary>
        /// 控件 Comment
        /// </summary>
        internal GraspMemoEdit Comment;
        
        /// <summary>
        /// 控件 Confirm
        /// </summary>
        internal GraspButton Confirm;
        
        /// <summary>
        /// 控件 Cancel
        /// </summary>
        internal Galbenia.Windows.Controls.CancelButton Cancel;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.KtypeID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("KtypeID");
            this.Fullname = this.GetControl<GraspControls.GraspTextEdit>("Fullname");
            this.UserCode = this.GetControl<GraspControls.GraspTextEdit>("UserCode");
            this.Name = this.GetControl<GraspControls.GraspTextEdit>("Name");
            this.KType = this.GetControl<GraspControls.GraspTextEdit>("KType");
            this.NamePY = this.GetControl<GraspControls.GraspTextEdit>("NamePY");
            this.Stop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Stop");
            this.IncreaseNumber = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IncreaseNumber");
            this.Comment = this.GetControl<GraspControls.GraspMemoEdit>("Comment");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            this.Cancel = this.GetControl<Galbenia.Windows.Controls.CancelButton>("Cancel");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            var action = (SLtypeEditAction)this.Action;
            this.Loaded+= new EventHandler(action.DoFormLoaded);
			this.Fullname.Change+= new EventHandler(action.DoFullnameChange);
			this.Fullname.LostFocus+= new EventHandler(action.DoFullnameChange);
			this.UserCode.Change+= new EventHandler(action.DoUsercodeChange);
			this.Confirm.Click+= new EventHandler(action.DoConfirmClick);
			this.Cancel.Click+= new EventHandler(action.DoCancelClick);
			__hotkey1.Execute+= new EventHandler(action.DoConfirmClick);
			__hotkey2.Execute+= new EventHandler(action.DoAltC);
        }
    }
}
