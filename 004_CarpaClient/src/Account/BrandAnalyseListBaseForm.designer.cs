namespace CarpaClient.Account {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using CarpaClient.Account;
    using Galbenia.Windows.Controls;
    
    
    public class BrandAnalyseListBaseForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label DateLable;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal Galbenia.Windows.Controls.Button btnQuery;
        
        internal Galbenia.Windows.Controls.Button btnConfig;
        
        internal Galbenia.Windows.Controls.Button btnDetail;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.DateLable = this.GetControl<Galbenia.Windows.Controls.Label>("DateLable");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.btnConfig = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
            this.btnDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnDetail");
            CarpaClient.Account.BrandAnalyseListBaseAction action = ((CarpaClient.Account.BrandAnalyseListBaseAction)(this.Action));

            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doDetail);
            
            this.btnQuery.Click += new System.EventHandler(action.doInput);
            this.btnConfig.Click += new System.EventHandler(action.doConfig);
            this.btnDetail.Click += new System.EventHandler(action.doDetail);
        }
    }
}
