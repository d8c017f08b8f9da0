namespace CarpaClient.Nvip {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using CarpaClient.Nvip;
    using Galbenia.Windows.Controls;
    
    
    public class VipCzMoneySummaryDetailForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label querydate;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.querydate = this.GetControl<Galbenia.Windows.Controls.Label>("querydate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button 卍BillInput卍veryQueryToolbarButton1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Nvip.VipCzMoneySummaryDetailAction action = ((CarpaClient.Nvip.VipCzMoneySummaryDetailAction)(this.Action));

            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            卍BillInput卍veryQueryToolbarButton1.Click += new System.EventHandler(action.doShowDetail);
		}
	}
}
