/*
 * Queries order details over an order date range and a delivery date range. Initialize limits the
 * voucher type selector by the IsJmOperator flag and the branch selector to SelfHelp = 0. ShowData
 * validates both ranges and refreshes the grid's pager with the form's data. EditOrder asks the
 * server for the bill's status and opens it for editing or view only. OnBeforeDataBind masks
 * totals on type 7 rows when CGDD_CBCK is false.
 */
using System;
using System.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.BillCenter.Proxy;
using Carpa.Net;
using CarpaClient.Selector;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaClient.vch;

namespace CarpaClient.BillCenter
{
	public class QueryOrderDetailAction : PageAction<QueryOrderDetailForm, QueryOrderDetailServiceProxy>
	{
		public QueryOrderDetailAction()
			: base()
		{

		}

		public QueryOrderDetailAction(QueryOrderDetailForm form)
			: base(form)
		{

		}

		public override void Initialize()
		{
			base.Initialize();
			SelectorUtils.SetSelectorIsOnlyList(base.Form.sVtype, true);
			// IsJmOperator true leaves vchtypes 8, 221 and 223; false also allows 7 and 211. The
			// cast fails if the context entry is null or not a bool.
			SelectorUtils.SetSelectorSqlForWhere(base.Form.sVtype, (bool)ServerContext["IsJmOperator"] ? "and vchtype IN (8,221,223)" : "and vchtype IN (7,8,211,221,223)");
            SelectorUtils.SetSelectorSqlForWhere(base.Form.Branch, "and SelfHelp = 0");
		}

		internal void ShowData(object sender, EventArgs e)
		{

			// Checks run in order and the first failure shows its message and stops: both order
			// dates present, start not after end, then the same for delivery dates. A start on the
			// 5th with an end on the 3rd stops at the third check.
			if (base.Form.startdate.Value == null )
			{
				MessageBox.Show("请正确设置开始日期！");
				return;
			}
			else if (base.Form.enddate.Value == null)
			{
                MessageBox.Show("请正确设置结束日期！");
				return;
			}
			else if(Convert.ToDateTime(base.Form.startdate.Value)>Convert.ToDateTime(base.Form.enddate.Value))
			{
                MessageBox.Show("开始日期不能大于结束日期！");
				return;
			}
            else if (base.Form.Jstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            else if (base.Form.Jenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            else if (Convert.ToDateTime(base.Form.Jstartdate.Value) > Convert.ToDateTime(base.Form.Jenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
			IHashObject rdata = base.Form.SaveData().Clone();
            base.Form.GetControl<DataGrid>("grid").Pager.Refresh(rdata);
		}

		internal void EditOrder(object sender, EventArgs e)
		{
			IHashObject Row = base.Form.grid.SelectedRowData;
			if (Row == null)
				return;
			string VchType = Row["vchtype"].ToString();
			// The unboxing cast needs vchcode to be stored as an int.
			int VchCode = (int)Row["vchcode"];
			// -100 only reports deletion; -101 to -104 show a message and open the bill view-only
			// once it closes; 0 opens it for editing; -601 and -602 show stock messages; other
			// codes do nothing.
			base.Service.CheckBillStatus(VchCode, (int revalue) =>
			{
				switch (revalue)
				{
					case -100:
						MessageBox.Show("订单已经被删除！");
						break;
					case -101:
						string msg = "订单已经被单据调用过，不能修改只能查看！";
						MessageBoxShowClosedHandler callback = delegate
						{
							VchUtils_OperateBill.ShowBill(VchType, VchCode);
						};
						MessageBox.Show(msg, callback);
						break;
					case -102:
						string msg1 = "该订单已经完成，不能修改只能查看！";
						MessageBoxShowClosedHandler callback1 = delegate
						{
							VchUtils_OperateBill.ShowBill(VchType, VchCode);
						};
						MessageBox.Show(msg1, callback1);
						break;
					case -103:
						string msg2 = "您没有修改他人订单的权限，不能修改只能查看！";
						MessageBoxShowClosedHandler callback2 = delegate
						{
							VchUtils_OperateBill.ShowBill(VchType, VchCode);
						};
						MessageBox.Show(msg2, callback2);
						break;
					case -104:
						string msg3 = "订单已经被单据调用过，不能修改只能查看！";
						MessageBoxShowClosedHandler callback3 = delegate
						{
							VchUtils_OperateBill.ShowBill(VchType, VchCode);
						};
						MessageBox.Show(msg3, callback3);
						break;
					case 0:
						// A status of 0 can still mean view-only: a sumtoqty of 5, for example,
						// shows the message and opens the bill without editing.
						if (Convert.ToDecimal(Row["sumtoqty"]) != 0)
						{
							string msg4 = "订单已经被单据调用过，不能修改只能查看！";
							MessageBoxShowClosedHandler callback4 = delegate
							{
								VchUtils_OperateBill.ShowBill(VchType, VchCode);
							};
							MessageBox.Show(msg4, callback4);
						}
						else
						{
							int vchType = Convert.ToInt32(VchType);
							int vchCode = VchCode;
							// When the edit window closes, OnBillOpenClosed refreshes the grid's
							// pager so the list shows the saved changes.
							VchUtils_AfterVchCloseHandler handler = this.OnBillOpenClosed;
							VchUtils_OperateBill.EditBill(vchType, vchCode, handler);
						}
						break;
					case -601:
						MessageBox.Show("复制失败！\n生成订单时，系统不允许可用库存为负！！");
						break;
					case -602:
						MessageBox.Show("复制失败！\n生成草稿时，系统不允许可用库存为负！！");
						break;
				}
			});
		}


		private void OnBillOpenClosed(IHashObject rdata)
		{
            base.Form.grid.Pager.Refresh();
		}

		internal void OnBeforeDataBind(object sender, EventArgs e)
		{
			// Runs before binding and rewrites rows in the data source itself: when CGDD_CBCK is
			// false, type "7" rows get "****" in ordtotal, comptotal and ucomptotal.
			IList ds = base.Form.grid.DataSource;
			if (ds == null)
				return;
			
			string vchtype = "";
			string empty = "****";
			foreach (IHashObject obj in ds)
			{
				vchtype = obj["vchtype"].ToString();
				if (!(bool)ServerContext["CGDD_CBCK"] && vchtype == "7")
				{
					obj["ordtotal"] = empty;
					obj["comptotal"] = empty;
					obj["ucomptotal"] = empty;
				}
			}
		}

		protected override QueryOrderDetailForm CreateForm()
		{
			return GamlReader.LoadForm<QueryOrderDetailForm>("BillCenter/QueryOrderDetail.gaml");
		}
	}
}
