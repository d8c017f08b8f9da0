/*
 * Connects to an external Mpo web system with a URL and login code, loads its fairs into a
 * dropdown, fetches a fair's orders into a grid, and lets the user map each order row to a local
 * customer, bill type and warehouses before importing the checked rows. The private flags gate the
 * order fetch so that a successful connection test must follow any change to the connection
 * fields. The import runs one order at a time: each service callback starts the next call, and the
 * new bill numbers are written back into the grid at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Mpo.Proxy;
using CarpaClient.Mpo;

namespace CarpaClient.Mpo
{
	public class MpoAction : PageAction<MpoForm, MpoServiceProxy>
	{
		/// <summary>
		/// Becomes true only after a successful GetMpo or GetMpoOrders reply and is reset by
		/// OnChangeUrl, so GetOrder refuses to run until a test has passed.
		/// </summary>
		private bool _LineOk = false;
		/// <summary>
		/// Set by any edit to the connection fields and cleared by a successful test, so changing
		/// the URL after testing forces a retest.
		/// </summary>
		private bool _ChangeLineInfo = false;
		/// <summary>
		/// Holds the URL and login code that last passed the test, captured before the call so
		/// later edits made while the reply is pending do not change them.
		/// </summary>
		private string _Url = "";
		private string _LoginCode = "";

		/// <summary>
		/// Loaded once in Initialize; Ctm_Selected searches it by typeno.
		/// </summary>
		private IList _lstBillType = null;

		public MpoAction(MpoForm form)
            : base(form)
        {
        }

		public MpoAction()
		{ }

		protected override MpoForm CreateForm()
		{
			return GamlReader.LoadForm<MpoForm>("Mpo/Mpo.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			_lstBillType = ServerContext["BillType"] as IList;

			// Grid height follows the host window, leaving 250 pixels for the rest of the form; a
			// 900-pixel host gives a 650-pixel grid.
			Form.Grid.Height = UIUtils.ApplicationHostSize.Height - 250;

			// Prefills both Text and Value of the connection fields from the saved server value
			// when one exists; otherwise they keep their defaults.
			IHashObject objMpoUrl = ServerContext["mpourl_code"] as IHashObject;
			if (objMpoUrl != null)
			{
				Form.txtUrl.Text = objMpoUrl.GetValue<string>("mpourl", "");
				Form.txtUrl.Value = objMpoUrl.GetValue<string>("mpourl", "");
				Form.txtLoginCode.Text = objMpoUrl.GetValue<string>("mpocode", "");
				Form.txtLoginCode.Value = objMpoUrl.GetValue<string>("mpocode", "");
			}
		}

		/// <summary>
		/// Reads the live text boxes rather than _Url and _LoginCode, so every request carries
		/// whatever is currently typed.
		/// </summary>
		private IHashObject GetWebMethodParams()
		{
			IHashObject Params = new HashObject();
			Params["url"] = Form.txtUrl.Text;
			Params["logincode"] = Form.txtLoginCode.Text;
			return Params;
		}

		internal void OnChangeUrl(object sender, EventArgs e)
		{
			_LineOk = false;
			_ChangeLineInfo = true;
		}

		internal void OnLineTest(object sender, EventArgs e)
		{
			string Url = Form.txtUrl.Text;
			string LoginCode = Form.txtLoginCode.Text;

			if (UIUtils.CheckAlert(string.IsNullOrEmpty(Url), "请录入订货会系统网址。"))
				return;

			IHashObject Params = GetWebMethodParams();
			if (Params == null)
				return;

			// A returndata of "0" means success; any other value shows returnmessage and leaves
			// the flags untouched.
			Service.GetMpo(Params, (objReturn) =>
			{
				if (UIUtils.CheckAlert(objReturn.GetValue<string>("returndata") != "0", objReturn.GetValue<string>("returnmessage"))) return;

				_LineOk = true;
				_ChangeLineInfo = false;
				_Url = Url;
				_LoginCode = LoginCode;

				IList data = objReturn.GetValue<IList>("data");
				// The returned fairs fill the dropdown, whose Value later supplies mpoid.
				Form.ddeMpo.DataSource = data;
				UIUtils.CheckAlert(true, "连接成功，请选择订货会取得订单列表。");
			});
		}

		internal void OnMpoChanged(object sender, EventArgs e)
		{
		}

		internal void OnGetOrder(object sender, EventArgs e)
		{
			GetOrder();
		}

		private void GetOrder()
		{
			// The first check catches a missing test and the second catches edits made since the
			// last test.
			if (UIUtils.CheckAlert(!_LineOk, "请先进行“连接测试”后继续。")) return;
			if (UIUtils.CheckAlert(_ChangeLineInfo, "订货会Web连接信息已改变，请点击“连接测试”后继续。")) return;

			IHashObject Params = GetWebMethodParams();
			if (Params == null)
				return;

			DropDownEdit ddeMpo = Form.ddeMpo;
			// A null dropdown value is treated as an empty string, so no selection stops here.
			string mpoid = ddeMpo.Value == null ? "" : ddeMpo.Value.ToString();
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(mpoid), "请选择订货会后继续。")) return;

			Params["mpoid"] = mpoid;
			Params["ctmlinetype"] = Form.rblCtmLineType.Value;

			Service.GetMpoOrders(Params, (objReturn) =>
			{
				if (UIUtils.CheckAlert(objReturn.GetValue<string>("returndata") != "0", objReturn.GetValue<string>("returnmessage"))) return;

				IList data = objReturn.GetValue<IList>("data");
				Form.Grid.DataSource = data;

				// A successful fetch also confirms the connection, so it sets the flag again.
				_LineOk = true;
			});
		}

		internal void OnGridSelectColumnChange(object sender, ColumnChangeEventArgs e)
		{
			// Rows with no data cannot have their selection column changed.
			if (e.RowData == null)
				e.Cancel = true;
		}

		/// <summary>
		/// Works on the grid that owns the selector. It returns false when no grid row is selected;
		/// otherwise it adds ismore = 0 to the lookup parameters.
		/// </summary>
		private bool Ctm_InitParams(object sender, IHashObject Params, EventHandler CallBack)
		{
			var selector = sender as XWSelectorEdit;
			var Grid = selector.Selector.OwningGrid;

			if (Grid.SelectedRowData == null)
				return false;

			Params["ismore"] = 0;
			return true;
		}

		/// <summary>
		/// Copies the first picked customer into the selected row and derives its bill type from
		/// the customer's ppt letter, compared in upper case. G maps to DB300, D to PF100 and S to
		/// PH300. Any other letter leaves the fresh empty object in place, so billtypeno and
		/// billtypename are written from an object that holds no entries.
		/// </summary>
		private void Ctm_Selected(object sender, IList ListData)
		{
			if (ListData == null || ListData.Count == 0)
				return;

			var selector = sender as XWSelectorEdit;
			var Grid = selector.Selector.OwningGrid;

			IHashObject item = ListData[0] as IHashObject;
			IHashObject rowData = Grid.SelectedRowData;

			rowData["newctmid"] = item.GetValue<string>("ctmid");
			rowData["newctmcode"] = item.GetValue<string>("ctmcode");
			rowData["newctmname"] = item.GetValue<string>("ctmname");

			IHashObject billtypeitem = new HashObject();
			switch (item.GetValue<string>("ppt").ToUpper())
			{
				case "G":
					billtypeitem = _lstBillType.Cast<IHashObject>().FirstOrDefault(d => d.GetValue<string>("typeno") == "DB300");
					break;
				case "D":
					billtypeitem = _lstBillType.Cast<IHashObject>().FirstOrDefault(d => d.GetValue<string>("typeno") == "PF100");
					break;
				case "S":
					billtypeitem = _lstBillType.Cast<IHashObject>().FirstOrDefault(d => d.GetValue<string>("typeno") == "PH300");
					break;
				default:
					break;
			}
			rowData["billtypeno"] = billtypeitem.GetValue<string>("typeno");
			rowData["billtypename"] = billtypeitem.GetValue<string>("typename");

			Grid.ModifySelectedRowData(rowData);
		}

		internal void OnImport(object sender, EventArgs e)
		{
			// SaveData returns every grid row; CheckOrderList narrows the list to the checked rows
			// and validates them.
			IList data = Form.Grid.SaveData();
			if (data == null || data.Count == 0)
				return;

			data = CheckOrderList(data);

			if (data == null || data.Count == 0)
				return;

			// This path does not consult _LineOk; it sends the current connection fields together
			// with the fair and the two import options.
			IHashObject Params = GetWebMethodParams();
			DropDownEdit ddeMpo = Form.ddeMpo;
			string mpoid = ddeMpo.Value == null ? "" : ddeMpo.Value.ToString();
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(mpoid), "请选择订货会后继续。")) return;

			Params["mpoid"] = mpoid;
			Params["mponame"] = ddeMpo.Text;
			Params["godlinetype"] = Form.rblGodLineType.Value;
			Params["godinserttype"] = Form.rblGodInsertType.Value;

			// Starts the chain at index 0 of the checked list, not of the grid.
			OnImportOrder(Params, data, 0);
		}

		/// <summary>
		/// Because the import list holds only checked rows, each order finds its grid row through
		/// its __rowIndex value; indexes beyond the grid's row count are skipped. Only orders that
		/// received both t_no and t_code are written back, and when none did, the method returns
		/// without the completion alert.
		/// </summary>
		private void ImportOrder_WriteBackNewBill(IList lstMpoOrder)
		{
			var lstImportOK = lstMpoOrder.Cast<IHashObject>().Where(d => !string.IsNullOrEmpty(d.GetValue<string>("t_no")) && !string.IsNullOrEmpty(d.GetValue<string>("t_code")));
			if (lstImportOK.Count() == 0)
				return;

			IList lstMpoOrderGrid = Form.Grid.SaveData();
			foreach (var item in lstImportOK)
			{
				int i = item.GetValue<int>("__rowIndex");
				if (lstMpoOrderGrid.Count > i)
				{
					var i_item = lstMpoOrderGrid[i] as IHashObject;
					i_item["newbillno"] = item.GetValue<string>("t_no");
					i_item["newbillcode"] = item.GetValue<string>("t_code");

					lstMpoOrderGrid[i] = i_item;
				}
			}

			Form.Grid.DataSource = lstMpoOrderGrid;

			UIUtils.CheckAlert(true, "导入完成");

		}

		private IList CheckOrderList(IList lst)
		{
			// A lazy query over checked rows, used first to require at least one checked row and
			// later materialised as the result.
			var l = lst.Cast<IHashObject>().Where(d => d.GetValue<bool>("checked", false));
			if (UIUtils.CheckAlert(l.Count() == 0, "请勾选需要导入的订单后继续。"))
				return null;

			// Iterates over all grid rows so that the one-based numbers in the messages match the
			// grid: an error on the third grid row reports row 3 even when earlier rows are
			// unchecked.
			for (int i = 0; i < lst.Count; i++)
			{
				IHashObject item = lst[i] as IHashObject;
				if (item == null || !item.GetValue<bool>("checked"))
					continue;

				UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("newctmid", ""))
					|| string.IsNullOrEmpty(item.GetValue<string>("newctmname", "")),
					string.Format("第{0}行对应本系统客户为空，请选择后继续。", i + 1));
				UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("ktypeid", "")),
					string.Format("第{0}行对应发货仓库为空，请选择后继续。", i + 1));
				// A receiving warehouse is required only for bill type "221"; CellEditing blocks
				// ktypeid2 for bill type "8".
				UIUtils.CheckError(string.IsNullOrEmpty(item.GetValue<string>("ktypeid2", ""))
					&& item.GetValue<string>("billtypeno", "") == "221",
					string.Format("第{0}行对应收货仓库为空，请选择后继续。", i + 1));
			}

			return l.ToList();
		}

		/// <summary>
		/// Imports lstMpoOrder[nRow] and continues from the service callback, so the calls stay
		/// strictly sequential. An ok reply records the new bill number and code and moves on. An
		/// error reply asks whether to continue. A billconfirm reply asks the user to confirm, then
		/// either resends the same row or skips it. Write-back runs when the chain ends. A reply
		/// whose type matches none of these ends the chain without write-back.
		/// </summary>
		private void OnImportOrder(IHashObject Params, IList lstMpoOrder, int nRow)
		{
			int nCount = lstMpoOrder.Count;
			// Stops the chain once the index reaches the end of the list.
			if (nCount == nRow)
				return;

			IHashObject objMpoOrder = lstMpoOrder[nRow] as IHashObject;

			string billcode = objMpoOrder.GetValue<string>("billcode");
			Service.ShowWaiting(Form, string.Format("正在导入订货会订单[{0}]，请等待···", billcode));
			Service.ImportOrder(Params, objMpoOrder, (objReturn) =>
			{
				if (objReturn != null && objReturn.GetValue<string>("type", "") == "ok")
				{
					objMpoOrder["t_no"] = objReturn.GetValue<string>("billno");
					objMpoOrder["t_code"] = objReturn.GetValue<string>("billcode");
					lstMpoOrder[nRow] = objMpoOrder;

					// Example with three orders: rows 0 and 1 recurse with the incremented index,
					// and row 2 ends in write-back.
					if (nRow < nCount - 1)
						OnImportOrder(Params, lstMpoOrder, ++nRow);
					else
						ImportOrder_WriteBackNewBill(lstMpoOrder);
				}
				else  if (objReturn["type"].ToString() == "error")
				{
					string message = "导入失败，错误原因：\r\n{0}。";
					message = string.Format(message, objReturn.GetValue<string>("message"));
					// On the last order there is nothing left to continue with, so the error
					// message is shown and, once it is closed, the orders already imported are
					// written back.
					if (nCount == nRow + 1)
					{
						MessageBox.Show(message, () => ImportOrder_WriteBackNewBill(lstMpoOrder));
						return;
					}

					// Before the last order, the user chooses between continuing with the next
					// order and stopping, which writes back what has succeeded so far.
					message += "\r\n是否继续导入？";
					MessageBox.Confirm(message, (result) => {
						if (result)
							OnImportOrder(Params, lstMpoOrder, ++nRow);
						else
							ImportOrder_WriteBackNewBill(lstMpoOrder);
					});
				}
				else if (objReturn["type"].ToString() == "billconfirm")
				{
					MessageBox.Confirm(objReturn.GetValue<string>("message"), (result) =>
						{
							if (result)
							{
								// The accepted check tags build up on the order across retries:
								// after accepting tagA, a resend returning tagB leaves both tags
								// in the list for the next request.
								IList l = objMpoOrder.ContainsKey("billconfirmtag")? objMpoOrder.GetValue<IList>("billconfirmtag") : new List<string>();
								if (l.IndexOf(objReturn.GetValue<string>("checktag")) < 0)
									l.Add(objReturn.GetValue<string>("checktag"));
								objMpoOrder["billconfirmtag"] = l;

								lstMpoOrder[nRow] = objMpoOrder;

								// The same index is passed again, so the order is resent with its
								// updated confirmation tags.
								OnImportOrder(Params, lstMpoOrder, nRow);
							}
							else
							{
								if (nRow < nCount - 1)
									OnImportOrder(Params, lstMpoOrder, ++nRow);
								else
									ImportOrder_WriteBackNewBill(lstMpoOrder);
							}
						});
				}

			});
		}

		internal void OnHistory(object sender, EventArgs e)
		{
			MpoHistoryAction action = new MpoHistoryAction();
			action.ExecuteMDI();
		}

		internal void cust_changed(object sender, ColumnChangeEventArgs e)
		{
			// Clearing the customer also blanks the bill type, the new bill code and both
			// warehouses, because each of them depends on the customer.
			if (string.IsNullOrEmpty(e.Value.ToString()))
			{
				IHashObject rowData = e.RowData as IHashObject;
				rowData["newctmcode"] = string.Empty;
				rowData["newctmid"] = string.Empty;
				rowData["newctmname"] = string.Empty;
				rowData["billtypename"] = string.Empty;
				rowData["newbillcode"] = string.Empty;
				rowData["billtypeno"] = string.Empty;
				rowData["ktypeid"] = string.Empty;
				rowData["ktypeid2"] = string.Empty;
				rowData["kfullname"] = string.Empty;
				rowData["kfullname2"] = string.Empty;

				Form.Grid.ModifySelectedRowData(rowData);
			}
		}

		internal void cust_selected(object sender, SelectorSelectedEventArgs e)
		{
			// The row index is captured before the asynchronous lookup, so the reply updates the
			// row that was selected when the pick was made.
			int rowIndex = Form.Grid.SelectedRowIndex;
			string custName = e.Edit.Value.ToString();
			var rowData = Form.Grid.FindRowData(rowIndex);

			Service.GetCtm(custName, (data) =>
			{
				if (data == null)
				{
					rowData["newctmcode"] = string.Empty;
					rowData["newctmid"] = string.Empty;
					rowData["newctmname"] = string.Empty;
					rowData["billtypename"] = string.Empty;
					rowData["billtypeno"] = string.Empty;
					rowData["newbillcode"] = string.Empty;
					rowData["ktypeid"] = string.Empty;
					rowData["ktypeid2"] = string.Empty;
					rowData["kfullname"] = string.Empty;
					rowData["kfullname2"] = string.Empty;
				}
				else
				{
					rowData["newctmcode"] = data.GetValue<string>("usercode", "");
					rowData["newctmid"] = data.GetValue<string>("typeid", "");
					rowData["newctmname"] = data.GetValue<string>("fullname", "");

					// Warehouses are cleared because the bill type, and with it the choice of
					// warehouse columns, may change.
					rowData["ktypeid"] = string.Empty;
					rowData["ktypeid2"] = string.Empty;
					rowData["kfullname"] = string.Empty;
					rowData["kfullname2"] = string.Empty;

					IEnumerable<IHashObject> lst = (ServerContext["BillType"] as IList).Cast<IHashObject>();
					IHashObject revbilltype = lst.FirstOrDefault(d => d.GetValue<string>("typeno") == "8");
					IHashObject sendbilltype = lst.FirstOrDefault(d => d.GetValue<string>("typeno") == "221");

					// Customer type "2" maps to bill type "8" and type "4" maps to "221"; any
					// other type keeps the row's previous bill type.
					switch (data.GetValue<string>("usertype").ToUpper())
					{
						case "2":
							rowData["billtypeno"] = revbilltype.GetValue<string>("typeno");
							rowData["billtypename"] = revbilltype.GetValue<string>("typename");
							break;

						case "4":
							rowData["billtypeno"] = sendbilltype.GetValue<string>("typeno");
							rowData["billtypename"] = sendbilltype.GetValue<string>("typename");
							break;
						default:
							break;
					}
				}
				Form.Grid.ModifyRowData(rowIndex, rowData, true);
			});
		}

		internal void ktype_send_selected(object sender, SelectorSelectedEventArgs e)
		{
			int row = Form.Grid.SelectedRowIndex;

			IHashObject rowData = Form.Grid.FindRowData(row);
			rowData["ktypeid"] = e.Edit.Value;
			rowData["kfullname"] = e.Edit.Text;

			Form.Grid.ModifyRowData(row, rowData, true);
		}

		internal void ktype_rev_selected(object sender, SelectorSelectedEventArgs e)
		{
			int row = Form.Grid.SelectedRowIndex;

			IHashObject rowData = Form.Grid.FindRowData(row);
			rowData["ktypeid2"] = e.Edit.Value;
			rowData["kfullname2"] = e.Edit.Text;

			Form.Grid.ModifyRowData(row, rowData, true);

            // Keeps focus on the receiving-warehouse cell after the pick.
            e.FocusNext = false;
		}

		internal void ktypeid_changed(object sender, ColumnChangeEventArgs e)
		{
			// An emptied cell clears both the id and the display name, writing the change back at
			// the selected row index.
			if (string.IsNullOrEmpty(e.Value.ToString()))
			{
				int row = Form.Grid.SelectedRowIndex;

				IHashObject rowData = e.RowData as IHashObject;
				if (rowData != null)
				{
					rowData["ktypeid"] = string.Empty;
					rowData["kfullname"] = string.Empty;

					Form.Grid.ModifyRowData(row, rowData, true);
				}
			}
		}

		internal void ktypeid2_changed(object sender, ColumnChangeEventArgs e)
		{
			if (string.IsNullOrEmpty(e.Value.ToString()))
			{
				int row = Form.Grid.SelectedRowIndex;

				IHashObject rowData = e.RowData as IHashObject;
				if (rowData != null)
				{
					rowData["ktypeid2"] = string.Empty;
					rowData["kfullname2"] = string.Empty;

					Form.Grid.ModifyRowData(row, rowData, true);
				}
			}
		}

		/// <summary>
		/// Warehouse columns, matched case-insensitively by data field, cannot be edited until the
		/// row has a bill type. A row with bill type "8" also cannot edit the receiving warehouse.
		/// </summary>
		internal void CellEditing(object sender, DataGridCellBeginEditEventArgs e)
		{
			if (e.Column != null && (e.Column.DataField.ToLower() == "ktypeid" || e.Column.DataField.ToLower() == "ktypeid2"))
			{
				IHashObject rowData = e.RowData as IHashObject;
				if (rowData != null)
				{
					if (string.IsNullOrEmpty(rowData.GetValue<string>("billtypeno","")))
					{
						e.Cancel = true;
						return;
					}

					string billtypeno = rowData.GetValue<string>("billtypeno", "");
					if (billtypeno == "8" && e.Column.DataField.ToLower() == "ktypeid2")
					{
						e.Cancel = true;
					}
				}
			}
		}
	}
}
