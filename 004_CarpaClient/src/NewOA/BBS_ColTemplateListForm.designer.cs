namespace CarpaClient.NewOA {
	public class BBS_ColTemplateListForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.Button btnadd;
		
		internal global::Galbenia.Windows.Controls.Button btnedit;
		
		internal global::Galbenia.Windows.Controls.Button btndel;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnadd = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnadd");
			this.btnedit = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnedit");
			this.btndel = base.GetControl<global::Galbenia.Windows.Controls.Button>("btndel");
			CarpaClient.NewOA.BBS_ColTemplateListAction action = ((CarpaClient.NewOA.BBS_ColTemplateListAction)(this.Action));
			this.btnadd.Click += new global::System.EventHandler(action.doadd);
			this.btnedit.Click += new global::System.EventHandler(action.doedit);
			this.btndel.Click += new global::System.EventHandler(action.dodel);
		}
	}
}
