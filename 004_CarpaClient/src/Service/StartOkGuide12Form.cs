/*
 * Stores a hidden UserID field and the btnCOMMISSIONSTOCKSTART button, whose click runs doIniCSSS
 * on a StartOkGuide12Action.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	#region 一键开账走查表单
	
	public class StartOkGuide12Form : Galbenia.Windows.Controls.Form
	{
		internal HiddenField UserID;
		internal Button btnCOMMISSIONSTOCKSTART;

		protected override void InitializeAction()
		{
			UserID = GetControl<HiddenField>("UserID");
			btnCOMMISSIONSTOCKSTART = GetControl<Button>("btnCOMMISSIONSTOCKSTART");
			StartOkGuide12Action action = (StartOkGuide12Action)Action;
			btnCOMMISSIONSTOCKSTART.Click += action.doIniCSSS;
		}
	}
	
	#endregion
}
