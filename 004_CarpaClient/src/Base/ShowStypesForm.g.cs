using CarpaClient.Vch;
namespace CarpaClient.Base
{
	
	
	public class ShowStypesForm : Galbenia.Windows.Controls.Form
	{
		
		internal Galbenia.Windows.Controls.XWGrid StypeList;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			StypeList = base.GetControl<Galbenia.Windows.Controls.XWGrid>("StypeList");
			ShowStypesAction action = ((ShowStypesAction)(this.Action));
		}
	}
}
