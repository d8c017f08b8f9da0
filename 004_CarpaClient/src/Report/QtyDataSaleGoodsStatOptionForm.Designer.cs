namespace CarpaClient.Report {
    using System;
    using Galbenia.Windows.Controls;
    using GraspControls;
    
    
    public partial class QtyDataSaleGoodsStatOptionForm : Form {
        
        /// <summary>
        /// 控件 rb1
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rb1;
        
        /// <summary>
        /// 控件 rb2
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rb2;
        
        /// <summary>
        /// 控件 rb3
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rb3;
        
        /// <summary>
        /// 控件 rb4
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rb4;
        
        /// <summary>
        /// 控件 lb1
        /// </summary>
        internal Galbenia.Windows.Controls.Label lb1;
        
        /// <summary>
        /// 控件 lblPercent
        /// </summary>
        internal Galbenia.Windows.Controls.SpinEdit lblPercent;
        
        /// <summary>
        /// 控件 lb2
        /// </summary>
        internal Galbenia.Windows.Controls.Label lb2;
        
        /// <summary>
        /// 控件 lblDiscount
        /// </summary>
        internal Galbenia.Windows.Controls.SpinEdit lblDiscount;
        
        /// <summary>
        /// 初始化设计器生成的控件。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.rb1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rb1");
            this.rb2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rb2");
            this.rb3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rb3");
            this.rb4 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rb4");
            this.lb1 = this.GetControl<Galbenia.Windows.Controls.Label>("lb1");
            this.lblPercent = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("lblPercent");
            this.lb2 = this.GetControl<Galbenia.Windows.Controls.Label>("lb2");
            this.lblDiscount = this.GetControl<Galbenia.Windows.Controls.SpinEdit>("lblDiscount");
            GraspControls.GraspOkButton __graspOkButton1 = this.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
            var action = (QtyDataSaleGoodsStatOptionAction)this.Action;
			__graspOkButton1.Click+= new EventHandler(action.DoOK);
        }
    }
}
