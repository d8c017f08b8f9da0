namespace CarpaClient.Base
{
	public class UnitEditForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.HiddenField Unitsid;
		internal Galbenia.Windows.Controls.Label title;
		internal Galbenia.Windows.Controls.TextEdit UserCode;
		internal Galbenia.Windows.Controls.TextEdit FullName;
		internal Galbenia.Windows.Controls.TextEdit Comment;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			Unitsid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Unitsid");
			title = base.GetControl<Galbenia.Windows.Controls.Label>("title");
			UserCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
			FullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
			Comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
			Galbenia.Windows.Controls.Button l_okButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			UnitEditAction action = ((UnitEditAction)(this.Action));
			l_okButton.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
