/*
 * Binds the showTree speed button from the layout by name when the action initializes, without
 * subscribing to any of its events.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.AC
{
	public class ThreeFinancialSummaryListForm : Form
	{
		internal SpeedButton showTree;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.showTree = this.GetControl<SpeedButton>("showTree");
		}
		#endregion


	}
}
