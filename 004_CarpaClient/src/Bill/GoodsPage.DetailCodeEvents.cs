/*
 * Handles double-clicks and edits on the columns of a goods bill's detail grid: the piece-detail
 * popup, the shelf-life/batch popup, the serial-number popup and edits to the batch number. Each
 * handler finds the active grid by GoodsBillState.SelectGridName and reads its selected row. It
 * then returns early on voucher type, trade version or bill state, and passes row values as page
 * parameters to a popup. Rows whose pgmancode (or snmancode) is 0 are handed to DoQtyDoubleClick
 * instead. Only the piece-detail handler writes popup results back into the row itself; the others
 * give the grid to TradeversionManager popups.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Linq;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using CarpaClient.Other;
using CarpaServer.Bill.Proxy;
using CarpaClient.Bill;
using CarpaClient;
using Carpa.Silverlight;
using Galbenia.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill {
	/// <summary>
	/// 商品业务页面
	/// </summary>
	public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy {

		/// <summary>
		/// 分录操作
		/// </summary>
		public partial class BillColumns : IDisposable {

			/// <summary>
			/// 存货编码双击事件
			/// </summary>
			internal void DoDetailCodeDoubleClick(object sender, EventArgs e) {
				GoodsBasePageAction pageAction = GoodsPageAction.Action;
				XWGrid grid = pageAction.Form.FindControl<XWGrid>(pageAction.GoodsBillState.SelectGridName);

				var selectRowData = grid.SelectedRowData;
				if (selectRowData == null) return;
				// Rows that IspgManCode rejects go no further unless the clicked column is qty.
				if (!ClientBillUtils.IspgManCode(selectRowData.GetValue<int>("pgmancode"))
						&& (sender as Column).ColumnName != "qty") return;
				// Example: a row with pgmancode 0 double-clicked on the qty column opens the plain
				// quantity editor, not the piece popup.
				if (selectRowData.GetValue<int>("pgmancode") == 0 && (sender as Column).ColumnName == "qty") {
					DoQtyDoubleClick(sender, e);
					return;
				}

				// The mode is worked out once and used twice: for the version-2 outbound check
				// below and as the popup's "mode" parameter.
				string mode = TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, grid.Name, GoodsPageAction.Action.cmode);

				if (SysData.TraDevVersion == 2 && mode == VchSubPopupModalMode.I.ToString()) {
					// 操作模式为出货
					if (ClientBillUtils.IspgManCode(selectRowData.GetValue<int>("pgmancode"), 2)) {
						return;
					}
				}
				if (GoodsPageAction.VchModel.VchType == VchType.采购请货 && grid.Name == "Grid") return;

				// 一个规格的页面，不让修改
				if (VchTypeHelper.NoDetailVchtypes(GoodsPageAction.VchModel.VchType))
					return;

				// The popup gets the row's current piece details and quantities; the row's
				// pgholqty goes in under the key "holqty".
				MxmInputAction action = new MxmInputAction();
				action.PageParams["ptypeid"] = selectRowData.GetValue<string>("ptypeid");
				action.PageParams["mode"] = mode;
				action.goodsPageAction = GoodsPageAction.Action.TargetPageAction;
				action.PageParams["view"] = TradeversionManager.GetPgView(GoodsPageAction.Action.GoodsBillState.BillCurrentState);
				action.PageParams["pgdetailstr"] = selectRowData.GetValue<string>("pgdetailstr", string.Empty);
				action.PageParams["pgdetail"] = selectRowData.GetValue<string>("pgdetail", string.Empty);
				action.PageParams["qty"] = selectRowData.GetValue<decimal>("qty", 0);
				action.PageParams["pgholinqty"] = selectRowData.GetValue<decimal>("pgholinqty", 0);
				action.PageParams["holqty"] = selectRowData.GetValue<decimal>("pgholqty", 0);
				action.PageParams["unit"] = selectRowData.GetValue<string>("unit");
				string ktypeid = "";
				// Voucher types with two stocks take the warehouse from ktypeid2, all others from
				// ktypeid.
				if (VchTypeHelper.TwoStocksVchtypes(GoodsPageAction.VchModel.VchType)) {
					ktypeid = selectRowData.GetValue<string>("ktypeid2", string.Empty);
				} else {
					ktypeid = selectRowData.GetValue<string>("ktypeid", string.Empty);
				}
				action.PageParams["ktypeid"] = ktypeid;
				action.ExecuteModal();
				// The Ok handler closes over selectRowData and grid, so results go to the row that
				// was selected when the popup opened.
				action.Form.Ok += (sender1, e1) => {
					IHashObject rowData = selectRowData;
					// The popup's Qty text is read with Convert.ToDecimal, which throws a
					// FormatException for text that is not a number.
					decimal qty = System.Convert.ToDecimal(action.Form.Qty.Text);

					// An empty retailprice counts as 0. Example: qty 20000 at a retail price of
					// 60000 gives 1,200,000,000, which is above the limit, so the change is
					// refused.
					decimal retailMoney = qty * (CustomString.Empty(rowData.GetValue<string>("retailprice", string.Empty)) ? 0 : rowData.GetValue<decimal>("retailprice", 0));
					if (retailMoney > 1000000000) {
						// The check runs before the popup's quantity and piece details are
						// written, so the row keeps its old values here.
						rowData["qty"] = selectRowData.GetValue<decimal>("qty", 0);
						grid.ModifySelectedRowData(rowData);
						GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
						// Clears the bill's grid-change flag so the refused edit does not count as
						// a change.
						GoodsPageAction.GoodsBill.gridChangeStatus = false;
						return;
					}
					// The same limit is checked on qty times the bill price, again with an empty
					// price counted as 0.
					decimal money = qty * (CustomString.Empty(rowData.GetValue<string>("price", string.Empty)) ? 0 : rowData.GetValue<decimal>("price", 0));
					if (money > 1000000000) {
						rowData["qty"] = selectRowData.GetValue<decimal>("qty", 0);
						grid.ModifySelectedRowData(rowData);
						GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值！");
						GoodsPageAction.GoodsBill.gridChangeStatus = false;
						return;
					}
					// The piece details and the new quantity are committed only after both amount
					// checks pass, and RowComput then recalculates the dependent columns from qty.
					rowData["pgdetail"] = action.pgDetailStr;
					rowData["pgholinqty"] = action.Form.PgQty.Text;
					rowData["pgholqty"] = action.Form.HolQty.Value;
					rowData["pgdetailstr"] = action.returnValue;
					rowData["qty"] = action.Form.Qty.Text;
					ClientBillUtils.RowComput(rowData, "qty");
					grid.ModifySelectedRowData(rowData);
				};
			}
			#region 计件业务分录操作

			/// <summary>
			/// 有保质期检验
			/// </summary>
			internal void DoDetailCodeMangeDoubleClick(object sender, EventArgs e) {
				GoodsBasePageAction action = GoodsPageAction.Action;
				XWGrid grid = action.Form.FindControl<XWGrid>(action.GoodsBillState.SelectGridName);

				var selectRowData = grid.SelectedRowData;
				if (selectRowData == null) return;

				// The guards below run in order, and any match ends the handler with no popup.
				if (GoodsPageAction.VchModel.VchType == VchType.生产拆装
					&& selectRowData.GetValue<int>("pgmancode") == 2)
					return;
				if (GoodsPageAction.VchModel.VchType == VchType.调价单)
					if (selectRowData.GetValue<int>("costmode") != 3)
						return;

				if (GoodsPageAction.VchModel.VchType == VchType.采购退货通知单) {
					int pgmanCode = selectRowData.GetValue<int>("pgmancode");
					if (pgmanCode == 2 && action.GoodsBillState.BillOpenState == BillOpenState.查询)
						return;
				}
				if (GoodsPageAction.VchModel.VchType == VchType.配送验收 || GoodsPageAction.VchModel.VchType == VchType.验收退货) {
					if (action.GoodsBillState.BillOpenState != BillOpenState.查询) {
						// For 配送验收 and 验收退货 outside query state, columns whose caption contains 验收
						// do not open the popup.
						if ((sender as Column).Caption.Contains("验收")) {
							return;
						}
					}
				}

				#region 业务分开先一个单号 分录里禁止操作
				if (SysData.TraDevVersion == 2) {
					if (GoodsPageAction.VchModel.VchType == VchType.销售请货) {
						return;
					}
					if (VchTypeHelper.BillDoubleGrid(GoodsPageAction.VchModel.VchType) && action.GoodsBillState.SelectGridName == "Grid"
							&& VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, VchType.采购请货)) {
						return;
					}
					// In the outbound (I) mode, rows with pgmancode 2 get no popup.
					if (TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, grid.Name, GoodsPageAction.Action.cmode) == VchSubPopupModalMode.I.ToString()) {
						//批次分解不让出现规格
						if (selectRowData.GetValue<int>("pgmancode") == 2)
							return;
					}
				}
				#endregion

				// A pgmancode-0 row goes to the quantity editor when clicked on qty; on any other
				// column it gets nothing.
				if (selectRowData.GetValue<int>("pgmancode") == 0
					&& (sender as Column).ColumnName == "qty") {
					DoQtyDoubleClick(sender, e);
					return;
				}
				if (selectRowData.GetValue<int>("pgmancode") == 0)
					return;

				IHashObject pageParams = new HashObject();
				pageParams["pgdetail"] = selectRowData.GetValue<string>("pgdetail", string.Empty);
				pageParams["qty"] = selectRowData.GetValue<string>("qty", string.Empty);
				pageParams["pgholinqty"] = selectRowData.GetValue<int>("pgholinqty", 0);
				pageParams["holqty"] = selectRowData.GetValue<int>("pgholqty", 0);
				pageParams["accholqty"] = selectRowData.GetValue<int>("acceptpgholqty", 0);
				pageParams["unit"] = selectRowData.GetValue<string>("unit", string.Empty);
				// ismultktype is written into the selected row itself, before GetPGKtypeid
				// receives that row.
				selectRowData["ismultktype"] = GoodsPageAction.CheckMutiKtype();
				// 通过getPGKtypeid方法得到分录的入库仓库
				pageParams["ktypeid"] = TradeversionManager.GetPGKtypeid(GoodsPageAction.VchModel.VchType, grid, selectRowData);
				pageParams["pgmancode"] = selectRowData.GetValue<string>("pgmancode", string.Empty);
				pageParams["ptypeid"] = selectRowData.GetValue<string>("ptypeid", string.Empty);
				// Retail bills always open the popup in view-only mode V; other bills take the
				// view from the bill's current state.
				pageParams["view"] = GoodsPageAction.VchModel.IsRetail ? VchSubPopupModalMode.V.ToString() : TradeversionManager.GetPgView(action.GoodsBillState.BillCurrentState);
				pageParams["mode"] = TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, grid.Name, GoodsPageAction.Action.cmode);

				pageParams["pgdetailstr"] = selectRowData.GetValue<string>("pgdetailstr", string.Empty);
				pageParams["costprice"] = selectRowData.GetValue<decimal>("costprice", 0);
				pageParams["blockno"] = selectRowData.GetValue<string>("blockno", string.Empty);
				pageParams["prodate"] = selectRowData.GetValue<string>("prodate", string.Empty);
				pageParams["usefulenddate"] = selectRowData.GetValue<string>("usefulenddate", string.Empty);

				// The popup gets both the parameters and the grid.
				TradeversionManager.PopupMxmMangeWindow(pageParams, grid);
			}


			/// <summary>
			/// 序列号
			/// </summary>
			internal void DoSNCodeDoubleClick(object sender, EventArgs e) {
				GoodsBasePageAction action = GoodsPageAction.Action;
				// sender is type-checked here, so a call with a sender that is not a Column skips
				// the caption test.
				if (GoodsPageAction.VchModel.VchType == VchType.配送验收 && action.GoodsBillState.BillOpenState != BillOpenState.查询) {
					if (sender is Column && (sender as Column).Caption.Contains("验收")) {
						return;
					}
				}
				if (action.GoodsBillState.BillCurrentState == BillCurrentState.审核 && !GoodsPageAction.VchModel.IsRetail) { return; }
				XWGrid grid = action.Form.FindControl<XWGrid>(action.GoodsBillState.SelectGridName);
				var selectRowData = grid.SelectedRowData;
				if (selectRowData == null) return;
				// Rows without serial-number management (snmancode 0) go to the quantity editor
				// instead.
				if (selectRowData.GetValue<int>("snmancode", 0) == 0) {
					DoQtyDoubleClick(sender, e);
					return;
				}
				// ShowSnWindow reads the grid and selected row again on its own, so it can also be
				// called without a click event.
				ShowSnWindow();
			}
			/// <summary>
			/// 打开序列号窗口
			/// </summary>
			public void ShowSnWindow() {
				// The serial-number window opens only when TraDevVersion is 3.
				if (SysData.TraDevVersion != 3) {
					return;
				}
				GoodsBasePageAction action = GoodsPageAction.Action;
				if (action.GoodsBillState.BillCurrentState == BillCurrentState.审核 && !GoodsPageAction.VchModel.IsRetail) { return; }
				XWGrid grid = action.Form.FindControl<XWGrid>(action.GoodsBillState.SelectGridName);
				var selectRowData = grid.SelectedRowData;
				if (selectRowData == null) return;
				string ptypeid = selectRowData.GetValue<string>("ptypeid", string.Empty);
				if (CustomString.Empty(ptypeid)) return;

				CostModel costMode = AppUtilsClient.GetCostModel(ptypeid);
				// Goods whose ptype type is 1 are skipped before the cost model is looked at.
				if (AppUtilsClient.GetPtypeType(ptypeid) == 1) {
					//无储商品无序列号管理
					return;
				}

				// Only the 个别计价 and 配比统计 cost models open the window; every other cost model falls
				// to default and does nothing.
				switch (costMode) {
					case CostModel.个别计价:
					case CostModel.配比统计:
						// 除特殊类型其他不允许操作
						if (VchTypeHelper.NoSNVchtypes(GoodsPageAction.VchModel.VchType))
							if (GoodsPageAction.VchModel.VchType != VchType.调价单 || costMode != CostModel.配比统计)
								return;
						// Reaching this line means the voucher type is not in NoSNVchtypes, or it
						// is 调价单 with the 配比统计 cost model.
						IHashObject pageParams = new HashObject();
						pageParams["pgmancode"] = selectRowData.GetValue<string>("pgmancode", string.Empty);
						pageParams["snmancode"] = selectRowData.GetValue<string>("snmancode", string.Empty);
						//分录序列号信息
						pageParams["sndetails"] = selectRowData.GetValue<System.Collections.IList>("sndetails", null);
						pageParams["qty"] = selectRowData.GetValue<decimal>("qty", 0);
						pageParams["ptypeid"] = selectRowData.GetValue<string>("ptypeid", string.Empty);
						pageParams["ktypeid"] = TradeversionManager.GetSNKtypeid(GoodsPageAction.VchModel.VchType, grid, selectRowData);
						pageParams["sltypeid"] = TradeversionManager.GetSNSLtypeid(GoodsPageAction.VchModel.VchType, grid,selectRowData);
						pageParams["gridName"] = grid.Name;
						pageParams["vchtype"] = selectRowData.GetValue<int>("vchtype", 0);


						// View mode V (view only) is used in query or audit state or on retail
						// bills; otherwise the window opens in mode W.
						pageParams["view"] = (action.GoodsBillState.BillCurrentState == BillCurrentState.查询 || action.GoodsBillState.BillCurrentState == BillCurrentState.审核 || GoodsPageAction.VchModel.IsRetail) ? VchSubPopupModalMode.V.ToString() : VchSubPopupModalMode.W.ToString();
						// type is 2 for 领料单 and 费用入库单, 0 for 采购订单, and 1 for every other voucher
						// type.
						if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, VchType.领料单, VchType.费用入库单)) {
							pageParams["type"] = 2;// 领料出库 || 费用入库单;
						} else if (GoodsPageAction.VchModel.VchType == VchType.采购订单) {
							pageParams["type"] = 0;
						} else {
							pageParams["type"] = 1;
						}
						pageParams["costprice"] = selectRowData.GetValue<decimal>("costprice", 0);
						pageParams["blockno"] = selectRowData.GetValue<string>("blockno", string.Empty);
						pageParams["prodate"] = selectRowData.GetValue<string>("prodate", string.Empty);
						pageParams["usefulenddate"] = selectRowData.GetValue<string>("usefulenddate", string.Empty);
                        // The mode here comes from the row's own vchtype field, not the page's
                        // voucher type.
                        string cMode = TradeversionManager.GetCModeByVchtype((VchType)selectRowData.GetValue<int>("vchtype"), grid.Name, GoodsPageAction.Action.cmode);
						TradeversionManager.PopupSnCodeWindow(pageParams, grid, cMode);
						break;
					default:
						break;
				}
			}
			#endregion
			#region 禁止修改item
			/// <summary>
			/// /id="28" 批次号不允许修改
			/// </summary>
			public void BlockNoChange(object sender, ColumnChangeEventArgs e) {
				GoodsBasePageAction action = GoodsPageAction.Action;
				// Edits made in audit or query state, or on retail bills, are left as typed.
				if (action.GoodsBillState.BillCurrentState == BillCurrentState.审核 || action.GoodsBillState.BillCurrentState == BillCurrentState.查询 || GoodsPageAction.VchModel.IsRetail) {
					return;
				}
				// The length limit is counted in bytes by GetByteLength, not in characters.
				int blockNoLength = StringUtils.GetByteLength(e.Value.ObjToString());
				IHashObject rowData = e.RowData as IHashObject;
				if (rowData == null)
					return;
				// Example: a value that GetByteLength measures at 64 bytes is cut to its first 50
				// bytes by SubstringByByte.
				if (blockNoLength > 50) {
					rowData["blockno"] = e.Value.ObjToString().SubstringByByte(50);
				}
				DataGrid grid = (sender as Column).OwningGrid;
				// Under trade version 4 in the outbound (I) mode, changing the batch number clears
				// goodsbatchid, so the row no longer carries the earlier batch link.
				if (SysData.TraDevVersion == 4 && TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, grid.Name, GoodsPageAction.Action.cmode) == VchSubPopupModalMode.I.ToString())
					rowData["goodsbatchid"] = string.Empty;
				// The row is written back even when nothing above changed it.
				grid.ModifySelectedRowData(rowData);
			}
			#endregion
		}
	}
}
