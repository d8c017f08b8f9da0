/*
 * List screen for balance connection interface entries: a title label, a grid and five command
 * buttons, each forwarding a single event to BalanceConnectionInterFaceListAction. Search, add,
 * copy-add, modify and delete each have their own handler. A grid row double-click goes to
 * doGridRowDoubleClick rather than to the Modify handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
	public class BalanceConnectionInterFaceListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal Galbenia.Windows.Controls.Button Search;
		internal Galbenia.Windows.Controls.Button CopyAdd;
		internal Galbenia.Windows.Controls.Button Add;
		internal Galbenia.Windows.Controls.Button Modify;
		internal Galbenia.Windows.Controls.Button Delete;

		protected override void InitializeAction()
		{
			lblTitle = GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			Grid = GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			Search = GetControl<Galbenia.Windows.Controls.Button>("Search");
			CopyAdd = GetControl<Galbenia.Windows.Controls.Button>("CopyAdd");
			Add = GetControl<Galbenia.Windows.Controls.Button>("Add");
			Modify = GetControl<Galbenia.Windows.Controls.Button>("Modify");
			Delete = GetControl<Galbenia.Windows.Controls.Button>("Delete");

			// The cast must succeed before the six subscriptions below; any other Action type
			// throws here.
			BalanceConnectionInterFaceListAction action = (BalanceConnectionInterFaceListAction)base.Action;
			((Galbenia.Windows.Controls.DataGrid)Grid).RowDoubleClick += action.doGridRowDoubleClick;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Search).Click += action.doSearch;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)CopyAdd).Click += action.doCopyAdd;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Add).Click += action.doAdd;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Modify).Click += action.doModify;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)Delete).Click += action.doDelete;
		}

		/// <summary>
		/// Empty; the lookups and wiring run in InitializeAction.
		/// </summary>
		public BalanceConnectionInterFaceListForm()
		{
		}
	}
} 
