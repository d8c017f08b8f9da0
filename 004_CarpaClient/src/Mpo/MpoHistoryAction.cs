/*
 * Shows a list of import records. Clearing asks the service to drop the history and then reloads
 * the grid's pager. Double-clicking a row, or running the query command, opens the selected row's
 * bill, and hovering over a row shows a hint to double-click for the bill's details.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;


using CarpaServer.Mpo.Proxy;
using CarpaClient.vch;

namespace CarpaClient.Mpo
{
	public class MpoHistoryAction: PageAction<MpoHistoryForm,MpoHistoryServiceProxy>
	{
		/// <summary>
		/// 初始化一个MpoHistoryAction实例
		/// </summary>
		/// <param name="form">MpoHistoryForm实例</param>
		public MpoHistoryAction(MpoHistoryForm form) : base(form)
		{
		}

		/// <summary>
		/// 初始化一个MpoHistoryAction实例
		/// </summary>
		public MpoHistoryAction()
		{
		}

		protected override MpoHistoryForm CreateForm()
		{
			return GamlReader.LoadForm<MpoHistoryForm>("Mpo/MpoHistory.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		internal void OnClear(object sender, EventArgs e)
		{
			// CheckError receives true when the clear fails, together with the failure message;
			// the pager refresh follows in the same callback.
			Service.OnClearHistory(null, delegate(bool result)
			{
				UIUtils.CheckError(!result, "清除导入记录失败,请稍后再试");
				Form.Grid.Pager.Refresh();
			});
		}

		internal void OnPrint(object sender, EventArgs e)
		{
			
		}
		internal void RowDoubleClicked(object sender, EventArgs e)
		{
			IHashObject rowData = Form.Grid.SelectedRowData;
			if (rowData == null)
				return;

			// The bill is opened by its typeno string and its billno, and a missing billno reads
			// as 0 through the default argument.
			VchUtils_OperateBill.ShowBill(rowData.GetValue<string>("typeno"), rowData.GetValue<int>("billno", 0));
		}

		internal void QueryBill(object sender, EventArgs e)
		{
			// The query command reuses the double-click handler, so both open the same bill and
			// both do nothing when no row is selected.
			RowDoubleClicked(sender, e);
		}

		internal void ShowHint(object sender, DataGridRowMouseEnterEventArgs e)
		{
			e.Hint = "双击查看单据明细";
		}
    }
}
