/*
 * Wires a grid, a selection button and add, edit and delete buttons to FixedAssetSplitAction. A
 * row double-click and the edit button both call doEdit, so editing can start from either. The
 * print controls are captured without handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Vch
{
	public class FixedAssetSplitForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		/// <summary>
		/// btnStype has its own handler, doShowStypeSelect, which is independent of the grid's row
		/// events.
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnStype;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDel;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			btnStype = GetControl<Galbenia.Windows.Controls.Button>("btnStype");
			btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			btnDel = GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			FixedAssetSplitAction action = (FixedAssetSplitAction)Action;
			// RowDoubleClick shares doEdit with btnEdit, so any change to doEdit affects both
			// routes.
			grid.RowDoubleClick += action.doEdit;
			btnStype.Click += action.doShowStypeSelect;
			btnAdd.Click += action.doAdd;
			btnEdit.Click += action.doEdit;
			// btnDel goes to doDel, which is distinct from doEdit and doAdd, so deletion has no
			// route through the grid's row events.
			btnDel.Click += action.doDel;
		}
	}
}
