/**
* 类名称： StockAlarmSetByStockAction
* 描述：   仓库预警设置表
* 创建日期时间：2011/1/18 
*/

using System;
using SelneFen.Stock;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{
	public class StockAlarmSetByStockAction : ReportBasePager<StockAlarmSetByStockForm, StockAlarmSetByStockServiceProxy>
	{

		/// <summary>
		/// 初始化界面
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		    // The title names the warehouse from the "kfullname" page parameter.
		    Form.lbltiltle.Text = String.Format("仓库【 {0} 】的报警设置情况表：", PageParams["kfullname"]);
		}

		public StockAlarmSetByStockAction(StockAlarmSetByStockForm form)
			: base(form)
		{ }

		public StockAlarmSetByStockAction() { }
        
		protected override StockAlarmSetByStockForm CreateForm()
		{
			return GamlReader.LoadForm<StockAlarmSetByStockForm>("Stock/StockAlarmSetByStock.gaml");;
		}


        internal void doSetInput(object sender, System.EventArgs e)
        {
            // Without a selected row, nothing happens. The row only supplies the dialog's starting
            // values and its caption.
            var obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlertSetInputAction));
            action.PageParams["caption"] = String.Format("输入该仓库下【 {0} 】的库存上下限：", obj["fullname"]);
            action.PageParams["ntype"] = 0;
            action.PageParams["uplimitqty"] = obj["uplimitqty"];
            action.PageParams["downlimitqty"] = obj["downlimitqty"];
            action.PageParams["orderqty"] = obj["orderqty"];
            action.ExecuteModal();
            string ptypeid = string.Empty;
            // The ids to update come from ServerContext["ptypeids"], not from the row. Trim(',')
            // drops leading and trailing commas, so ",12,15," becomes "12,15". ToString throws if
            // the entry is missing.
            ptypeid = ServerContext["ptypeids"].ToString();
            // The Ok handler is attached after ExecuteModal is called.
            action.Form.Ok += new System.EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                var objectmap = action.Form.SaveData();
                this.Service.ShowWaiting(this.Form, "请稍候...");
                // The dialog fields "sx", "xx" and "kc" fill the same argument slots that dochange
                // fills with uplimitqty, downlimitqty and orderqty. Convert.ToDecimal turns a null
                // into 0.
                this.Service.DealAlerm(ptypeid.Trim(',') , Convert.ToDecimal(objectmap["sx"]), Convert.ToDecimal(objectmap["xx"]), Convert.ToDecimal(objectmap["kc"]), PageParams["ktypeid"].ToString(), (r) =>
                {
                    // r == 0 means success. An editable grid reloads only the current page;
                    // otherwise the whole pager refreshes.
                    if (r == 0)
                    {
                        if (this.Form.grid.XWGridState == XWGridState.Editable)
                            this.Form.grid.Pager.RefreshPage();
                        else
                            this.Form.grid.Pager.Refresh();
                    }
                    else
                        MessageBox.Show("保存数据失败！");
                });
            });
        }


        /// <summary>
        /// Runs after a limit cell in the selected row is edited. It checks the limits, then saves
        /// that one row for the warehouse in "ktypeid".
        /// </summary>
        internal void dochange(object sender, ColumnChangeEventArgs e)
        {
            var obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            int selectedrowindex = Form.grid.SelectedRowIndex;
            // If any of the three quantities is null, the event value is set to 0.
            if (obj["uplimitqty"] == null || obj["downlimitqty"] == null || obj["orderqty"] == null)
            {
                e.Value = 0;
            }
            // A zero limit counts as unset and skips the check. A lower limit of 10 with an upper
            // limit of 10 is rejected, while a lower limit of 10 with an upper limit of 0 is
            // accepted.
            if (Convert.ToDecimal(obj["downlimitqty"]) != 0 && Convert.ToDecimal(obj["uplimitqty"]) != 0 && Convert.ToDecimal(obj["downlimitqty"]) >= Convert.ToDecimal(obj["uplimitqty"]))
            {
                string msg = string.Format("第{0}行{1}仓库，下限设置大于等于了上限设置的值！！", selectedrowindex + 1, obj["fullname"].ToString());
                MessageBox.Show(msg, () =>
                {
                    // After the message is closed, the old cell value is restored, the row is
                    // reselected and pushed back to the grid, and the edited column is focused
                    // again.
                    obj[e.Column.DataField] = e.OldValue;
                    Form.grid.SetSelectedRowIndex(selectedrowindex, false);
                    Form.grid.ModifySelectedRowData(obj);
                    Form.grid.FocusSelectedRowColumn(e.Column.DataField);
                });
            }
            else
            {
                // The form stays disabled until one of the refresh callbacks below runs, which
                // blocks further edits while the save is pending.
                this.Form.IsEnabled = false;
                this.Service.ShowWaiting(this.Form, "请稍候...");
                this.Service.DealAlerm(obj["typeid"].ToString(), Convert.ToDecimal(obj["uplimitqty"]), Convert.ToDecimal(obj["downlimitqty"]), Convert.ToDecimal(obj["orderqty"]), PageParams["ktypeid"].ToString(), (r) =>
                {
                    if (r != 0)
                    {
                        string msg = "保存数据失败！";
                        MessageBox.Show(msg, () =>
                        {
                            // On failure, the whole pager reloads with the page parameters to
                            // discard the edit, and focus returns to the edited column. On
                            // success, only the current page is reloaded.
                            Form.grid.Pager.Refresh(PageParams, () =>
                            {
                                Form.grid.FocusedColumn = e.Column;
                                Form.IsEnabled = true;
                            });
                        });
                    }
                    else
                    {
                        this.Form.grid.Pager.RefreshPage(PageParams, () =>
                        {
                            Form.IsEnabled = true;
                        });
                    }
                });
            }
        }
	}
}
