/*
 * Looks up the grid and close button into fields and attaches no event handlers. Unlike the other
 * forms here, it neither reads nor casts Action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Stock
{
	public class FactStocksCargoDistributionForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
		}
	}
}
