#pragma warning disable 1591

namespace CarpaClient.LendBorrow {
	public class Js_LendStarBaseForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.editStartEnabled = this.GetControl<Galbenia.Windows.Controls.HiddenField>("editStartEnabled");
			this.Stypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Stypeid");
			this.btypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeid");
			this.ktypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeid");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnReportName = this.GetControl<Galbenia.Windows.Controls.ReportAction>("btnReportName");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			var __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			var __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            var action = (CarpaClient.LendBorrow.Js_LendStarBaseAction)this.Action;
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			this.btypeid.Change += new System.EventHandler(action.ChangeSearch);
			this.ktypeid.Change += new System.EventHandler(action.ChangeSearch);
			this.grid.RowDoubleClick += new System.EventHandler(action.doEdit);
			this.btnModify.Click += new System.EventHandler(action.doEdit);
			__button1.Click += new System.EventHandler(action.BorrowEditSerial);
			__button2.Click += new System.EventHandler(action.doEditSerial);
			__button3.Click += new System.EventHandler(action.doStypeSelect);
			__button4.Click += new System.EventHandler(action.doTishi);
			this.btnImport.Click += new System.EventHandler(action.doImport);
		}
		
		internal Galbenia.Windows.Controls.HiddenField editStartEnabled;
		
		internal Galbenia.Windows.Controls.HiddenField Stypeid;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeid;
		
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeid;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.ReportAction btnReportName;
		
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		internal Galbenia.Windows.Controls.Button btnModify;
		
		internal Galbenia.Windows.Controls.Button btnImport;
	}
}
