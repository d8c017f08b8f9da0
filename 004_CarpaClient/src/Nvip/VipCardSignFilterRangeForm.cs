using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
	/// <summary>
	/// Empty form; it only checks that its action has the expected type.
	/// </summary>
	public class VipCardSignFilterRangeForm : Form
	{
		protected override void InitializeAction()
		{
			VipCardSignFilterRangeAction action = (VipCardSignFilterRangeAction)base.Action;
		}
	}
}
