/*
 * A page that lists goods with their stop status and lets the user stop or re-enable the selected
 * goods. The stopDate editor is enabled only while ifUseDate is checked, and the date is required
 * only when the editor is enabled. ShowData sends the form values plus "stopdate" to the grid
 * pager. StopGoods and UseGoods pass the grid rows to the service with flag 1 or 0, then refresh
 * the grid on success.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
	public class StopedGoodsQueryAction : PageAction<StopedGoodsQueryForm, StopedGoodsQueryServiceProxy>
	{
		#region form events
		public override void Initialize()
		{
			base.Initialize();
			
			Form.stopDate.Validate += new EventHandler<Galbenia.Windows.Controls.ValidateEventArgs>(stopDate_Validate);
		}

		private void stopDate_Validate(object sender, Galbenia.Windows.Controls.ValidateEventArgs e)
		{
			DateEdit de = sender as DateEdit;
			// Validation fails only when the editor is enabled and its value is not a string, for
			// example when no date has been chosen.
			UIUtils.CheckError(de.IsEnabled && (de.Value as string) == null, "请选择过季日期");
		}

		internal void ifUseDateChange(object sender, EventArgs e)
		{
			Form.GetControl<DateEdit>("stopDate").IsEnabled = Form.GetControl<CheckBox>("ifUseDate").IsChecked;

		}
		internal void ShowData(object sender, EventArgs e)
		{
			IHashObject sender1 = Form.SaveData();
			// A disabled editor sends an empty "stopdate", so no date filter is applied.
			sender1["stopdate"] = Form.GetControl<DateEdit>("stopDate").IsEnabled ? Form.GetControl<DateEdit>("stopDate").Value.ToString() : "";
			Form.GetControl<DataGrid>("StopedGoodsGrid").Pager.Refresh(sender1);
		}
		internal void SelectSingle(object sender, EventArgs e)
		{
			IHashObject hashObject = Form.StopedGoodsGrid.SelectedRowData;
			if (hashObject == null) return;
			// Toggles the row: a "choose" value of "True" deselects it, and any other value
			// selects it.
			Form.StopedGoodsGrid.SetRowSelected(Form.StopedGoodsGrid.SelectedRowIndex, hashObject["choose"].ToString() == "True" ? false : true);
		}
		internal void StopGoods(object sender, EventArgs e)
		{
			StopOrUseGoods(1);
		}
		internal void UseGoods(object sender, EventArgs e)
		{
			StopOrUseGoods(0);
		}
		internal void SelectAll(object sender, EventArgs e)
		{
			Form.StopedGoodsGrid.SelectAll();
		}
		internal void CancelSelectAll(object sender, EventArgs e)
		{
			Form.StopedGoodsGrid.DeselectAll();
		}

		protected void StopOrUseGoods(int iStop)
		{
			// Nothing is sent when the grid is empty or SaveData returns no rows.
			if (Form.StopedGoodsGrid.RecordCount < 1) return;
			IList value = Form.StopedGoodsGrid.SaveData();
			if (value.Count == 0) return;
			Service.StopOrUseGoods(iStop, value, delegate(int result)
			{
				// A result of 0 means failure; the message is chosen by iStop, and the grid is not
				// refreshed.
				if (result == 0)
				{
					MessageBox.Show(iStop == 1 ? "停用商品失败！" : "启用商品失败！");
					return;
				}
				Form.StopedGoodsGrid.Pager.Refresh();
			});
		}
		#endregion

		#region construction
		public StopedGoodsQueryAction(StopedGoodsQueryForm form)
			: base(form)
		{
		}
		public StopedGoodsQueryAction()
		{
		}
		protected override StopedGoodsQueryForm CreateForm()
		{
			return GamlReader.LoadForm<StopedGoodsQueryForm>("Stock/StopedGoodsQuery.gaml");
		}
		#endregion
	}

}
