using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.NewOA {
    public class BBS_ColRightForm : Form {

		internal XWGrid grid;

		internal Button btnSinglePersonal;

		internal Button btnSearchEm;

		internal Button btnSearchDe;

		internal Button btnTemplateList;

		internal Button btnSelectOK;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = this.GetControl<XWGrid>("grid");
			var isfreeColumn = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn1");
			var isfreeColumn2 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn2");
			var isfreeColumn3 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn3");
			var isfreeColumn4 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn4");
			var isfreeColumn5 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn5");
			var isfreeColumn6 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn6");
			var isfreeColumn7 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn7");
			var isfreeColumn8 = this.GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn8");
			this.btnSinglePersonal = this.GetControl<Button>("btnSinglePersonal");
			this.btnSearchEm = this.GetControl<Button>("btnSearchEm");
			this.btnSearchDe = this.GetControl<Button>("btnSearchDe");
			this.btnTemplateList = this.GetControl<Button>("btnTemplateList");
			this.btnSelectOK = this.GetControl<Button>("btnSelectOK");
			var act = (BBS_ColRightAction)this.Action;
			this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(act.OnCellRendering);
			isfreeColumn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			isfreeColumn8.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(act.DoClick);
			this.btnSinglePersonal.Click += new System.EventHandler(act.doSinglePersonal);
			this.btnSearchEm.Click += new System.EventHandler(act.doSearchEm);
			this.btnSearchDe.Click += new System.EventHandler(act.doSearchDe);
			this.btnTemplateList.Click += new System.EventHandler(act.doTemplateList);
			this.btnSelectOK.Click += new System.EventHandler(act.doSelectOK);
		}
		#endregion
	}
}
