/*
 * Only looks up the grid and stores it; no event of any control is hooked here.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
	
	/// <summary>
	/// 企业AR额度维护表单
	/// </summary>
	public class BTypeArLimitForm : Galbenia.Windows.Controls.Form
	{
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			grid = GetControl<XWGrid>("grid");
		}
	}
}
