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
    
    
    public class CustomColumnConfigForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField menuname;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.CheckBox UseAllOperator;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.menuname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("menuname");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.TextColumn 卍grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            this.UseAllOperator = this.GetControl<Galbenia.Windows.Controls.CheckBox>("UseAllOperator");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            CarpaClient.Common.CustomColumnConfigAction action = ((CarpaClient.Common.CustomColumnConfigAction)(this.Action));
            
            this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            卍grid卍textColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
            this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
