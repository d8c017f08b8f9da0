/*
 * Binds a reception-selection dialog to its SelectReceptionAction. InitializeAction looks up each
 * named control and keeps most of them in internal fields. It then routes the load, query, grid
 * and confirm events to handler methods on the action. The form holds only references to the
 * controls, and all behaviour runs in the action's handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
	public class SelectReceptionForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField SelectedItems;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit etype;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtype;
		internal Galbenia.Windows.Controls.TextEdit billcode;
		internal Galbenia.Windows.Controls.Button btnQuery;
		internal Galbenia.Windows.Controls.XWGrid grid1;
		internal Galbenia.Windows.Controls.XWGrid grid2;

		protected override void InitializeAction()
		{
			SelectedItems = GetControl<Galbenia.Windows.Controls.HiddenField>("SelectedItems");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			etype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
			dtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
			billcode = GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
			btnQuery = GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			grid1 = GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
			grid2 = GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
			// The multi-select column and the confirm button are kept only in locals, so after
			// this method returns they are reachable only through the subscriptions made below.
			Galbenia.Windows.Controls.MultiSelectColumn selectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
			Galbenia.Windows.Controls.Button btnConfirm = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The cast throws InvalidCastException if the form's Action is any other type, and in
			// that case no handler gets attached.
			SelectReceptionAction action = (SelectReceptionAction)base.Action;
			base.Loaded += action.doLoaded;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnQuery).Click += action.doTypeChange;
			((Galbenia.Windows.Controls.DataGrid)grid1).SelectionChanged += action.doCheckBoxIndex;
			((Galbenia.Windows.Controls.DataGrid)grid2).BeforeDataBind += action.doBeforeBind;
			((Galbenia.Windows.Controls.Column)selectColumn).Change += action.doCheckBox;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnConfirm).Click += action.doConfirm;
		}

		/// <summary>
		/// Does nothing itself; all lookups and event wiring happen in InitializeAction.
		/// </summary>
		public SelectReceptionForm()
		{
		}
	}
} 
