using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.ComponentModel;

namespace CarpaClient.CarMgr
{
	public class CarBaseForm : Galbenia.Windows.Controls.Form
	{
		#region Windows Form Designer generated code

		#region InitializeComponent
		internal Galbenia.Windows.Controls.HiddenField enableEdit;
		internal Galbenia.Windows.Controls.Label titleLable;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.ReportAction report;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnAddNew;
		internal Galbenia.Windows.Controls.Button btnCopyNew;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnDelete;
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			enableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
			titleLable = GetControl<Galbenia.Windows.Controls.Label>("titleLable");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			report = GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			btnAddNew = GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
			btnCopyNew = GetControl<Galbenia.Windows.Controls.Button>("btnCopyNew");
			btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");

			CarBaseAction action = (CarBaseAction)Action;
			
			grid.RowDoubleClick += action.doRowDbClick;
			grid.RowMouseEnter += action.doRowMouseEnter;
			btnAddNew.Click += action.doAdd;
			btnCopyNew.Click += action.doReplicate;
			btnEdit.Click += action.doEdit;
			btnDelete.Click += action.doDelete;
		}
		#endregion
		#endregion
	}
}
