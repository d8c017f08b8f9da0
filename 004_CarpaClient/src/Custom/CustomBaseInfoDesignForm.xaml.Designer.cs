namespace CarpaClient.Custom {
    using System;
    
    
    /// <summary>
    /// CustomBaseInfoDesignForm 的组件。
    /// </summary>
    public partial class CustomBaseInfoDesignForm {
        
        
        /// <summary>
        /// 初始化生成的代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = this.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.BsfCaption = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BsfCaption");
            this.DataType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DataType");
            this.NumberType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("NumberType");
            this.NumberTypeVsp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("NumberTypeVsp");
            this.Length = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Length");
            this.LengthVsp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("LengthVsp");
            this.Digit = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Digit");
            this.DigitVsp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("DigitVsp");
            this.ExpressVisible = this.GetControl<Galbenia.Windows.Controls.CheckBox>("ExpressVisible");
            this.ExpressVisibleVsp = this.GetControl<Galbenia.Windows.Controls.VSpacer>("ExpressVisibleVsp");
            this.Must = this.GetControl<Galbenia.Windows.Controls.CheckBox>("Must");
            this.ViewLog = this.GetControl<GraspControls.GraspButton>("ViewLog");
            this.Confirm = this.GetControl<GraspControls.GraspButton>("Confirm");
            CustomBaseInfoDesignAction action = (CustomBaseInfoDesignAction)this.Action;
            this.ViewLog.Click += new System.EventHandler(action.DoViewLog);
            this.Confirm.Click += new System.EventHandler(action.DoConfirm);
        }
    }
}
