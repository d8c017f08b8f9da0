/*
 * Binds a list and the up, down, OK and close buttons by name. The clicks of the first three
 * buttons go to BBS_SetupDesktop_SXAction; btnClose and the list get no handler here.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
	public class BBS_SetupDesktop_SXForm : Form
	{
		internal ListBox catalogChildList;
		internal Button btnUp;
		internal Button btnDown;
		internal Button btnOk;
		internal CloseButton btnClose;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			catalogChildList = GetControl<ListBox>("catalogChildList");
			btnUp = GetControl<Button>("btnUp");
			btnDown = GetControl<Button>("btnDown");
			btnOk = GetControl<Button>("btnOk");
			btnClose = GetControl<CloseButton>("btnClose");

			// If Action is any other type, this cast throws and the three click handlers are never
			// attached.
			BBS_SetupDesktop_SXAction action = (BBS_SetupDesktop_SXAction)Action;
			btnUp.Click += action.DoBtnUpClick;
			btnDown.Click += action.DoBtnDownClick;
			btnOk.Click += action.DoBtnOkClick;
		}

		public BBS_SetupDesktop_SXForm()
		{
		}
	}
}
