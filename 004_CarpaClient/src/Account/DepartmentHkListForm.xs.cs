/*
 * Connects a grid form to a DepartmentHkListAction. The form has three hidden fields, two labels
 * and five unnamed buttons. The grid's non-next-layer double-click and row mouse-enter events go
 * to that action, and each button gets exactly one Click handler on it. The hidden fields and
 * labels are only stored in fields, and no handlers are attached to them here.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Account
{
	public class DepartmentHkListForm : Galbenia.Windows.Controls.Form
	{

		internal Galbenia.Windows.Controls.HiddenField sbillname;
		internal Galbenia.Windows.Controls.HiddenField billname;
		internal Galbenia.Windows.Controls.HiddenField BillTypeids;
		internal Galbenia.Windows.Controls.Label repLabel;
		internal Galbenia.Windows.Controls.Label accurrency;
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
		{
			this.sbillname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sbillname");
			this.billname = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billname");
			this.BillTypeids = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillTypeids");
			this.repLabel = base.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
			this.accurrency = base.GetControl<Galbenia.Windows.Controls.Label>("accurrency");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// __button1 through __button5 are kept as locals, not fields. What each one does comes
			// only from the Click handler it receives below.
			Galbenia.Windows.Controls.Button button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			Galbenia.Windows.Controls.Button button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
			// The cast throws InvalidCastException for any other action type, before any event is
			// wired.
			DepartmentHkListAction strongAction = (DepartmentHkListAction)this.Action;
			// doShowDetail also handles __button4's Click, so a grid double-click and that button
			// take the same path.
			this.grid.NonNextLayerDoubleClick += strongAction.doShowDetail;
			this.grid.RowMouseEnter += strongAction.doRowMouseEnter;
			button.Click += strongAction.doGridPagerRefresh;
			// __button2 and __button3 go to two different handlers, doConfig and doShowConfig,
			// even though their names are close.
			button2.Click += strongAction.doConfig;
			button3.Click += strongAction.doShowConfig;
			button4.Click += strongAction.doShowDetail;
			button5.Click += strongAction.doShowLine;
		}
	}
}
