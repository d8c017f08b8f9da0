/*
 * Wires a list form's controls to its action when the framework initializes it. Three hidden
 * fields, two labels and the grid are fetched by name into fields, and five buttons are fetched
 * into locals. Grid and button events are then routed to handlers on the DwHkFxListAction. The
 * lookups must come first, because the subscriptions use the grid field and the button locals.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Controls;

namespace CarpaClient.Account 
{
	public class DwHkFxListForm : Form 
	{
		protected override void InitializeAction()
		{
			this.sbillname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sbillname");
			this.billname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billname");
			this.BillTypeids = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillTypeids");
			this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
			this.accurrency = this.GetControl<Galbenia.Windows.Controls.Label>("accurrency");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// Buttons stay in locals because nothing in this class uses them again once their
			// Click events are subscribed.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button __button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			Galbenia.Windows.Controls.Button __button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
			
			// doShowDetail is subscribed twice, to the grid's NonNextLayerDoubleClick and to the
			// fourth button, so both gestures run the same handler.
			DwHkFxListAction __action = (DwHkFxListAction)this.Action;
			// NonNextLayerDoubleClick is reached on the grid directly, while RowMouseEnter needs a
			// cast to DataGrid to reach the event as declared there.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(__action.doShowDetail);
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(__action.doRowMouseEnter);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doGridPagerRefresh);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action.doConfig);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button3).Click += new System.EventHandler(__action.doShowConfig);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button4).Click += new System.EventHandler(__action.doShowDetail);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button5).Click += new System.EventHandler(__action.doShowLine);
		}

        /// <summary>
        /// These fields are internal, so other code in the same assembly can read them; they stay
        /// null until InitializeAction has run.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField sbillname;
        internal Galbenia.Windows.Controls.HiddenField billname;
        internal Galbenia.Windows.Controls.HiddenField BillTypeids;
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.Label accurrency;
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
