namespace CarpaClient.Common {
	using System;
	using Carpa.Silverlight.Framework;
	using Galbenia.Windows.Controls;
	using System.Windows.Controls;
	using System.Windows;
	
	public partial class TransPortModalForm 
	{ 
		internal Galbenia.Windows.Controls.HiddenField id;
		internal Galbenia.Windows.Controls.HiddenField fullname;
		internal Galbenia.Windows.Controls.HiddenField btypeid;
		internal Galbenia.Windows.Controls.TextEdit content;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button add;
		internal Galbenia.Windows.Controls.HSpacer addSpacer;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		
		protected override void InitializeAction() {
			this.id = GetControl<Galbenia.Windows.Controls.HiddenField>("id");
			this.fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			this.btypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
			this.content = GetControl<Galbenia.Windows.Controls.TextEdit>("content");
			Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.add = GetControl<Galbenia.Windows.Controls.Button>("add");
			this.addSpacer = GetControl<Galbenia.Windows.Controls.HSpacer>("addSpacer");
			Galbenia.Windows.Controls.OkButton __okButton1 = GetControl<Galbenia.Windows.Controls.OkButton>("__okButton1");
			TransPortModalAction action = ((TransPortModalAction)(this.Action));
			this.content.EnterPress += action.doQuery;
			__button1.Click += action.doQuery;
			this.grid.RowDoubleClick += action.doRowDbClick;
			this.add.Click += action.doAdd;
			__okButton1.Click += action.doRowDbClick;
		}
	}
}
