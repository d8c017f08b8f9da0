/*
 * Builds a search dialog whose hidden fields, stop checkbox, filter box and detailed query text
 * boxes sit beside a layered multi-select grid driven by SearchMoreInfoAction. Controls are
 * fetched by name first. Handlers are then attached for form loading and loaded, the checkbox
 * change, filtering, querying, grid binding, Enter, layer changes and double-click, row checks,
 * and the All, add-type and confirm buttons. The grid has two binding hooks, BeforeDataBind and
 * AfterDataBind, on either side of each bind.
 */
namespace CarpaClient.Common
{
	public class SearchMoreInfoForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		/// <summary>
		/// Hidden fields are not displayed, and nothing in this method reads or writes their
		/// values.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField userid, sysInputCount, typeid, fullname, cellphone, partypeid, big, SelectList;
		internal Galbenia.Windows.Controls.CheckBox showstop;
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.TextEdit usercode, pfullname, entrycode, dwgno, area, type, generaltype, generaldwgno;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button btnAll, btnAddType;
		protected override void InitializeAction() {
			this.userid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userid");
			this.sysInputCount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
			this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			this.fullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			this.cellphone = this.GetControl<Galbenia.Windows.Controls.HiddenField>("cellphone");
			this.partypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("partypeid");
			this.big = this.GetControl<Galbenia.Windows.Controls.HiddenField>("big");
			this.SelectList = this.GetControl<Galbenia.Windows.Controls.HiddenField>("SelectList");
			this.showstop = this.GetControl<Galbenia.Windows.Controls.CheckBox>("showstop");
			this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			// Buttons with names like __button1, __button2 and __button3 are kept as locals, so
			// the local name, not the lookup string, says which role each one has.
			Galbenia.Windows.Controls.Button cleared = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.usercode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
			this.pfullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
			this.entrycode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entrycode");
			this.dwgno = this.GetControl<Galbenia.Windows.Controls.TextEdit>("dwgno");
			this.area = this.GetControl<Galbenia.Windows.Controls.TextEdit>("area");
			this.type = this.GetControl<Galbenia.Windows.Controls.TextEdit>("type");
			this.generaltype = this.GetControl<Galbenia.Windows.Controls.TextEdit>("generaltype");
			this.generaldwgno = this.GetControl<Galbenia.Windows.Controls.TextEdit>("generaldwgno");
			Galbenia.Windows.Controls.Button query = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The grid's multi-select column is looked up under a name that embeds the grid's
			// name, and its Change event is wired to doCheckBox below.
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnAll = this.GetControl<Galbenia.Windows.Controls.Button>("btnAll");
			this.btnAddType = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddType");
			Galbenia.Windows.Controls.Button btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			
			SearchMoreInfoAction action = (SearchMoreInfoAction)this.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			this.showstop.Change += new System.EventHandler(action.onchange);
			this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
			// doFilter also serves the EnterPress above, so its event-args parameter must accept
			// plain EventArgs.
			cleared.Click += new System.EventHandler(action.doFilter);
			query.Click += new System.EventHandler(action.doQuery);
			// BeforeDataBind runs doBindHistoryData before each bind and AfterDataBind runs
			// doBinded after it, so the two handlers sit on either side of each bind of the same
			// grid.
			this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			// RowEnterPress passes CancelEventArgs, so doEnterPress can set Cancel for the grid to
			// act on.
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
			this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
			this.grid.AfterDataBind += new System.EventHandler(action.doBinded);
			this.grid.RowDoubleClick += new System.EventHandler(action.doSelectData);
			__卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
			this.btnAll.Click += new System.EventHandler(action.doAll);
			this.btnAddType.Click += new System.EventHandler(action.doAddType);
			// Confirmation comes from __button3 through doConfirm, while double-clicking a row
			// runs doSelectData instead.
			btnOk.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion
	}
}
