namespace CarpaClient.NewOA {
	public class BBS_ColAddForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.TextEdit catalogName;
		
		internal global::Galbenia.Windows.Controls.MemoEdit menuDescrtion;
		
		internal global::Galbenia.Windows.Controls.CheckBoxList purviewList;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit edBackColor;
		
		internal global::Galbenia.Windows.Controls.RadioButtonList rdioImg;
		
		internal global::Galbenia.Windows.Controls.Button btnOk;
		
		internal global::Galbenia.Windows.Controls.CloseButton btnClose;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.catalogName = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("catalogName");
			this.menuDescrtion = base.GetControl<global::Galbenia.Windows.Controls.MemoEdit>("menuDescrtion");
			this.purviewList = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxList>("purviewList");
			this.edBackColor = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("edBackColor");
			this.rdioImg = base.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("rdioImg");
			this.btnOk = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			this.btnClose = base.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
			CarpaClient.NewOA.BBS_ColAddAction action = ((CarpaClient.NewOA.BBS_ColAddAction)(this.Action));
			this.edBackColor.ListItemRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.ListItemRenderingEventArgs>(action.DoBackColorListItemRendering);
			this.edBackColor.Change += new global::System.EventHandler(action.DoBackColorChange);
			this.rdioImg.ListItemRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.ListItemRenderingEventArgs>(action.DoListItemRendering);
			this.btnOk.Click += new global::System.EventHandler(action.DoBtnOkClick);
		}
	}
}
