/*
 * Drives a paged restocking report and turns selected rows into purchase bills. Initialize fills
 * the period label and applies permission flags to the editable planned-restock column and the
 * expression button. doGenBill joins the selected rows' typeid values, opens a config dialog, and
 * merges that dialog's data with the grid's current query parameters before calling GenBill. The
 * grid is refreshed in two ways: a row edit refreshes with changejhbhl set to true, and the
 * expression dialog refreshes with it set to false.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
using Carpa.Collections;

namespace CarpaClient.QP.Stat
{
	/// <summary>
	/// 商品智能补货表Action。
	/// </summary>
	public class StockPtypeBuyAction : ReportBasePager<StockPtypeBuyForm, StockPtypeBuyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

			// Shows the query period as "start至end"; both startdate and enddate are expected in
			// PageParams.
			Form.queryLB.Text = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
			(Form.grid.FindColumn("Jhbhl") as XWNumberColumn).IsReadOnly = !Limit.LIMIT_BUY_SENTQUTY_EDIT;

			Form.btnSjbhlExpress.IsVisible = Limit.LIMIT_ACTUALBHL_EXPRESS_SET;
		}

		public override bool ExportLimit()		// 是否有导出权限
		{
			return Limit.LIMIT_QP_STOCKPTYPEBUY_EXPORT;
		}

		public override bool PrintLimit()		// 是否有打印权限
		{
			return Limit.LIMIT_QP_STOCKPTYPEBUY_PRINT;
		}

		public void doCheckSelect(object sender, ColumnChangeEventArgs e)
		{
			// The limit is checked only when a row is being checked, so unchecking is never
			// blocked.
			if ((bool)e.Value == true)
			{
				DataGrid dg = Form.grid;
				System.Collections.IList items = dg.SequenceSelectedItems;
				// Once the selection count is above 150, the new check is cancelled.
				if (items.Count > 150)
				{
					MessageBox.Show("只能选择最多150条记录！");
					e.Cancel = true;
				}
			}
		}
		public void doGenBill(object sender, System.EventArgs e)
		{
			IHashObject SelectedRowData = Form.grid.SelectedRowData;
			// With no current row the command does nothing and shows no message.
			if (SelectedRowData == null)
			{
				return;
			}
			string ptypeid = "";
			DataGrid dg = Form.grid;
			System.Collections.IList items = dg.SequenceSelectedItems;
			UIUtils.CheckError(items.Count == 0, "请先选择商品！");
			// A lone selected row is rejected only when its jhbhl reads exactly "0"; rows in a
			// multi-row selection are not checked here.
			UIUtils.CheckError(items.Count == 1 && ((IHashObject)items[0]).GetValue<string>("jhbhl") == "0", "补货量为0不能生成单据！");
			if (Convert.ToDecimal(items.Count) > 0)
			{
				// Builds a comma list in selection order, for example typeids A, B, C give
				// "A,B,C".
				for (int i = 0; i < items.Count; i++)
				{
					IHashObject item = (IHashObject) items[i];
					if (ptypeid == "")
						ptypeid = item["typeid"].ToString();
					else
						ptypeid = ptypeid + "," + item["typeid"].ToString();
				}
			}

			// 弹出生成单据
			PageAction action = ObjectFactory.Create<PageAction>(typeof (StockPtypeBuyConfigAction));
			action.ExecuteModal();
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
				{
					IHashObject param = action.Form.SaveData();
					// Copies the grid's active query conditions into the dialog data, so the
					// server builds bills under the same filters the report used.
					Form.grid.Pager.QueryParams.CopyTo(param);

					param["ptypeid"] = ptypeid;
					// Bill type is 301 when the dd option is set, otherwise 34.
					param["billtype"] = Convert.ToBoolean(param["dd"]) ? 301 : 34;
					// The chk and chj options go to the server as the strings "1" or "0".
					param["chk"] = Convert.ToBoolean(param["chk"]) ? "1" : "0";
					param["chj"] = Convert.ToBoolean(param["chj"]) ? "1" : "0";
					// The row data is also sent through SelectedItems, next to the id list taken
					// from SequenceSelectedItems.
					param["grid"] = Form.grid.SelectedItems;

					Service.ShowWaiting(Form, "请稍候...");
					Service.GenBill(param, delegate(System.Collections.IList result)
						{
							// result[0] is a status code: 0 shows the generated bill numbers from
							// result[1], each listed negative code shows its own error, and any
							// other code shows nothing.
							int code = Convert.ToInt32(result[0]);
							switch (code)
							{
								case 0:
									MessageBox.Show("系统自动生成下列编号的单据：\n\n【" + result[1] + "】", delegate
																											{
																											});
									break;
								case -1:
									UIUtils.CheckError(true, "没有数据需要生成单据！");
									break;
								case -2:
									UIUtils.CheckError(true, "获取单据编号错误！");
									break;
								case -3:
									UIUtils.CheckError(true, "写入主索引表信息错误！");
									break;
								case -33:
									UIUtils.CheckError(true, "录单日期小于本期开始日期！");
									break;
							}
						});
				};
		}

		public void doShowInput(object sender, System.EventArgs e)
		{
			LIMIT_QP_STOCKPTYPEBUY limit = new LIMIT_QP_STOCKPTYPEBUY();
			limit._Form = Form;
			limit.ExecuteCreatPage();
        }

        public void doRepHint(object sender, System.EventArgs e)
        {
            string msg = "功能描述：\n智能补货是以前段时间的销售量作为统计依据，来推算将来的补货量。\n公式如下：\n     A、实际补货量=计划补货量-库存数量+进货周期内销售数量。\n     B、实际补货量=计划补货量-虚拟库存数量+进货周期内销售数量。\n";
            msg += "      其中：\n";
            msg += "            日均销量 = (指定时间的销售量) ÷ (销售天数)\n";
            msg += "            计划补货量 = (日均销量) × (计划补货天数)\n";
            msg += "            进货周期内销售数量 = (日均销量) × (进货周期)\n";
            msg += "            虚拟库存 = 虚拟库存状况表中的虚拟库存数量\n";
            msg += "公式说明：\n";
            msg += "      a.如果将来计划补货天数的实际补货量小于等于0，则无需补货\n";
            msg += "      b.如果选择仓库，指定时间的销售量为该仓库的销售总量，否则为全部仓库的销售总量";
            MessageBox.Show(msg);
        }

        public void doonchange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject obj = Form.grid.SelectedRowData;
            int selectedrowindex = Form.grid.SelectedRowIndex;
            // An edit is cancelled when the row has no planned quantity.
            if (obj["jhbhl"] == null)
            {
                e.Cancel = true;
                return;
            }
            // Flags the refresh as one caused by a manual planned-quantity edit; doCaculateSjbhl
            // sends false instead.
            obj["changejhbhl"] = true;       
            Form.grid.Pager.RefreshPage(obj, delegate
            {
                // After the refresh, each of the row's keys is removed from the page parameters so
                // those values do not stay behind, and the row index saved before the refresh is
                // selected again.
                foreach (var item in obj)
                {
                    Form.PageParams.Remove(item.Key.ToString());
                }
                Form.grid.SetSelectedRowIndex(selectedrowindex, false);
            });
        }

        public void doCaculateSjbhl(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SjbhlExpressSetAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                // The expression dialog's page parameters become the refresh parameters.
                IHashObject param = action.Form.PageParams;
                param["changejhbhl"] = false;
                Form.grid.Pager.Refresh(param);         
            };
        }
        public StockPtypeBuyAction(StockPtypeBuyForm form) : base(form)
        {
        }
        public StockPtypeBuyAction()
        {
        }
        protected override StockPtypeBuyForm CreateForm()
        {
            // Form layout comes from the gaml file at this path.
            return GamlReader.LoadForm<StockPtypeBuyForm>("QP/Stat/StockPtypeBuy.gaml");
        }
	}
}
