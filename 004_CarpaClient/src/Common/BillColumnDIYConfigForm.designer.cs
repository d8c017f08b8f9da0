namespace CarpaClient.Common {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using CarpaClient.Common;
    using Galbenia.Windows.Controls;
    
    
    public class BillColumnDIYConfigForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.CheckBox UseAllOperator;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.UseAllOperator = this.GetControl<Galbenia.Windows.Controls.CheckBox>("UseAllOperator");
            Galbenia.Windows.Controls.Button 卍ChooseFrom卍cancelToolbarButton1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Common.BillColumnDIYConfigAction action = ((CarpaClient.Common.BillColumnDIYConfigAction)(this.Action));
           
            卍ChooseFrom卍cancelToolbarButton1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
