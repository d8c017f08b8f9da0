namespace CarpaClient.NewOA {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class ListTemplateForm : Form {
		protected override void InitializeAction() {
			var _action = ((ListTemplateAction)(this.Action));
		}
	}
}
