/*
 * Prepares a query form with a text label and the grid. Row mouse-enter goes to doMouseEnter, the
 * first button goes to doFilter, and both a row double-click and the second button go to
 * doShowDetail on the PriceProtectCxAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.PriceProtect 
{
	public class PriceProtectCxForm : Form 
	{
		protected override void InitializeAction()
		{
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			
			// RowMouseEnter takes the generic handler with DataGridRowMouseEnterEventArgs, while
			// the double-click and the clicks use plain EventHandler.
			PriceProtectCxAction __action = (PriceProtectCxAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doMouseEnter);
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action.doShowDetail);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doFilter);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action.doShowDetail);
		}

        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
