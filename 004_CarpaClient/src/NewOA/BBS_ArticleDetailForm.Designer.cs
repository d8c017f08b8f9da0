using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA {
	public class BBS_ArticleDetailForm : Form {
		internal HiddenField title;
		internal HiddenField createdate;
		internal HiddenField name;
		internal HiddenField id;
		internal WebBrowser wb;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			title = GetControl<HiddenField>("title");
			createdate = GetControl<HiddenField>("createdate");
			name = GetControl<HiddenField>("name");
			id = GetControl<HiddenField>("id");
			wb = GetControl<WebBrowser>("wb");
			BBS_ArticleDetailAction action = (BBS_ArticleDetailAction)Action;

		}
	}
}
