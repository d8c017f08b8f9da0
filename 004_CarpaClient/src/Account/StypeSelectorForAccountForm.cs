/*
 * Connects a filtered multi-select grid selector to StypeSelectorForAccountAction. Controls are
 * looked up by name first, then the action's handlers are attached to form loading, filter entry,
 * the clear button, grid double-click, the check column header and cells, and the select button.
 * The lookups must come first because each subscription attaches to the fetched control instance.
 */
namespace CarpaClient.Account
{
	public class StypeSelectorForAccountForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		protected override void InitializeAction() {
			this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button cleared = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn ck = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button btnSelect = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			
			StypeSelectorForAccountAction action = (StypeSelectorForAccountAction)this.Action;
			this.Loading += new System.EventHandler(action.onLoading);
			this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			// doFilter is also bound to the filter's EnterPress above, so its second parameter
			// must accept plain EventArgs and cannot assume EnterPressEventArgs.
			cleared.Click += new System.EventHandler(action.doFilter);
			// Row double-clicks reach doRowDblClick through NonNextLayerDoubleClick, not a plain
			// row double-click event.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDblClick);
			ck.HeaderClick += new System.EventHandler(action.ckHeaderOnChange);
			ck.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.ckOnChange);
			btnSelect.Click += new System.EventHandler(action.doBtnSelectClick);
		}
		#endregion
	}
}
