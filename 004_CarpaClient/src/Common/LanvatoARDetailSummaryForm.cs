/*
 * Fetches the btype text label and the grid by name, then casts Action to
 * LanvatoARDetailSummaryAction. No event is subscribed here; the cast still throws
 * InvalidCastException on a mismatched action.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
	public class LanvatoARDetailSummaryForm:Form
	{
		internal TextLabel btype;
		internal XWGrid grid;

		protected override void InitializeAction()
		{
			this.btype = this.GetControl<TextLabel>("btype");
            this.grid = this.GetControl<XWGrid>("grid");
			LanvatoARDetailSummaryAction action = (LanvatoARDetailSummaryAction)this.Action;
		}
	}
}
