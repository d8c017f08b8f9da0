/*
 * Connects a grid and three buttons to an IntercourseSettingAction. The form's Loaded event, a
 * grid row double-click and the add, edit and delete clicks each go to their own handler on that
 * action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.QP.Stat
{
	public class IntercourseSettingForm : Form
	{
		#region designfields
		internal XWGrid grid;
		internal Button btnAddNew;
		internal Button btnEdit;
		internal Button btnDelete;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			grid = GetControl<XWGrid>("grid");
			btnAddNew = GetControl<Button>("btnAddNew");
			btnEdit = GetControl<Button>("btnEdit");
			btnDelete = GetControl<Button>("btnDelete");
			// Every handler below belongs to this one action instance, so any state it keeps is
			// shared across the load, grid and button events.
			IntercourseSettingAction action = (IntercourseSettingAction)Action;
			Loaded += action.doFormLoaded;
			grid.RowDoubleClick += action.doRowDbClick;
			btnAddNew.Click += action.doAdd;
			btnEdit.Click += action.doEdit;
			btnDelete.Click += action.doDelete;
		}
	}
}
