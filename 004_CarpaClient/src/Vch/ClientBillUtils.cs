/*
 * Client-side helpers shared by goods bill forms. They open modal pickers for unit, batch number
 * and price type, then rewrite the selected grid row in the picker's Ok handler and recalculate it
 * with GridCalcRunnerNew. Rows are IHashObject maps read by string keys such as typeid, mqty,
 * munitrate and curmsaleprice, so every step that writes a key must keep the keys the calculators
 * read. Other helpers ask the form's service for book and virtual stock, build unit-quantity text,
 * lock or free form controls and grid columns, place a print-count badge, map bill types to Limit
 * permission flags, and count days to a payment or receipt date.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.AC;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Nvip;
using CarpaClient.Plug;
using CarpaClient.Pos;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Nvip.Proxy;
using CarpaServer.Pos.Proxy;
using CarpaServer.QP.Proxy;
using CarpaServer.QP.Vch.Proxy;
using CarpaServer.Vch.Proxy;
using ServerContext = Carpa.Collections.IHashObject;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

#endregion

namespace CarpaClient.Vch {
	public static partial class ClientBillUtils {
		//是否需要全部替换单价的业务类型：卡片单价调整且勾选全部盘点时
		public static bool IsChangePriceVchTypeCheckAllStock(GoodsBillUI Pack) {
			// True only for a ChangePriceBill whose ChkAllStock box exists and is checked. A
			// missing box counts as unchecked, so the method returns false without touching the
			// null control.
			if (Pack.BillType == BillType.ChangePriceBill &&  Pack.ChkAllStock != null  && Pack.ChkAllStock.IsChecked) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// 盘点单-读取商品-是否读取同种商品的功能
		/// </summary>
		/// <param name="pack"></param>
		/// <param name="grid"></param>
		/// <param name="curptype"></param>
		/// <returns>如果存在同种商品或已经选择所有同种商品 则返回true ; 如果只定位到第一个商品则返回fasle </returns>
		public static Boolean doStockCheckBillCheckSamePtype(DataGrid grid, String curptype, GoodsBillUI Pack, int flag) {
			// Only check-stock bills look for an existing row. Every other bill type returns false
			// at once, before any grid row is read or selected.
			if (Pack.BillType != BillType.CheckStockBill) {
				return false;
			}

			//盘点单先进先出，未勾选无须读取同种商品
			if (Pack.UserConfigHash.GetValue<string>("costing") == "3" &&
			    !(bool) Pack.IfWx.Value) {
				// Reached when the user config value "costing" is the string "3" and the IfWx box
				// is unchecked. The grid is then not searched at all and no row selection changes.
				return false;
			}

			// Scans rows from the top and stops at the first match. It selects that row and
			// focuses its usercode cell before returning true. Rows with no data or an empty
			// typeid are skipped, and an empty grid falls straight through to false.
			for (int i = 0, j = grid.RecordCount; i < j; i++) {
				IHashObject orgData = grid.GetRowData(i);
				if (orgData != null && !string.IsNullOrEmpty(orgData.GetValue<string>("typeid"))) {
					// The flag picks the matching rule. With 1, curptype is compared with typeid
					// here and with fullname below. With 2, it is compared with usercode or
					// entrycode, so "A01" matches a row whose usercode or entrycode is "A01". Any
					// other flag never matches and ends in false.
					if (flag == 1) {
						//根据typeid查找的
						if (curptype == orgData.GetValue<string>("typeid")) {
							grid.SelectedRowIndex = i;
							grid.FocusSelectedRowColumn("usercode");
							return true;
						}
					}

					if (flag == 2) {
						if (curptype == orgData.GetValue<string>("usercode") || curptype == orgData.GetValue<string>("entrycode")) {
							//模糊查询的  查询条件是全部代码
							grid.SelectedRowIndex = i;
							grid.FocusSelectedRowColumn("usercode");
							return true;
						}
					}

					// This fullname test runs for the same row right after the typeid test, so the
					// first row that matches either test wins. For example, row 0 matching by
					// fullname is chosen before row 3 matching by typeid.
					if (flag == 1) {
						if (curptype == orgData.GetValue<string>("fullname")) {
							grid.SelectedRowIndex = i;
							grid.FocusSelectedRowColumn("usercode");
							return true;
						}
					}
				}
			}

			// No row matched, or the grid had no rows. The selection is left as it was.
			return false;
		}

		/// <summary>
		/// 单据体-售价的提示消息
		/// </summary>
		/// <param name="priceType"></param>
		/// <returns></returns>
		public static string PriceAlertMsg(string priceType) {
			// Template whose {0} is filled with the name of the price the unit's price type points
			// at. It is shown when the user lacks the right to that sale price.
			string alert = "您选择的往来单位设置的适用价格是{0}，您没有该售价的权限！";
			// Codes "11", "12" and "13" map to the retail, highest and lowest sale price names.
			// Any other code is shown as the preset sale price name followed by the code, so "3"
			// gives 预设售价3.
			if (priceType == "11") {
				alert = string.Format(alert, "零售价");
			}
			else if (priceType == "12") {
				alert = string.Format(alert, "最高售价");
			}
			else if (priceType == "13") {
				alert = string.Format(alert, "最低售价");
			}
			else {
				alert = string.Format(alert, string.Format("预设售价{0}", priceType));
			}

			return alert;
		}

		/// <summary>
		/// 单据体-进价的提示消息
		/// </summary>
		/// <param name="priceType"></param>
		/// <returns></returns>
		public static string BuyPriceAlertMsg(string priceType) {
			string alert = "您选择的往来单位设置的适用进价是{0}，您没有该进价的权限！";
			// Code "6" names the highest buy price and "7" the retail price. Any other code
			// becomes the preset buy price name plus the code, so "2" gives 预设进价2.
			if (priceType == "6") {
				alert = string.Format(alert, "最高进价");
			}
			else if (priceType == "7") {
				alert = string.Format(alert, "零售价");
			}
			else {
				alert = string.Format(alert, string.Format("预设进价{0}", priceType));
			}

			return alert;
		}

		/// <summary>
		/// When the plate-number selector text is blank after trimming, clears text and value of
		/// the unit selector and of the selector fixed to the name "wctype". It then raises the
		/// unit selector's change event either way.
		/// </summary>
		public static void ChangeCarClearBtype(Form form, string btypeControlName, string PlateNumberName) {
			XWSelectorEdit btypesel = form.FindControl<XWSelectorEdit>(btypeControlName);
			XWSelectorEdit platenosel = form.FindControl<XWSelectorEdit>(PlateNumberName);
			XWSelectorEdit ctypesel = form.FindControl<XWSelectorEdit>("wctype");
			// Both named selectors must be found or nothing happens. The "wctype" selector is
			// optional and is cleared only when present.
			if (btypesel == null || platenosel == null) return;
			if (platenosel.Text.Trim().Equals("")) {
				btypesel.Text = "";
				btypesel.Value = "";
				if (ctypesel != null) {
					ctypesel.Text = "";
					ctypesel.Value = "";
				}
			}

			// Raised whether or not the plate number was blank, so listeners on the unit selector
			// run after every call that gets past the null check.
			btypesel.RaiseChange();
		}

		/// <summary>
		/// Lets the user pick several unit/price/quantity lines for the selected product. For each
		/// line it appends a new row built from the selected row, and the selected row itself is
		/// left unchanged.
		/// </summary>
		public static void DoBuyQty(DataGrid grid, GoodsBillUI pack, GridCalcRunnerNew gridCalcRunner) {
			var data = grid.SelectedRowData;
			if (data == null) return;

			// newData is filled from the selected row before the dialog opens. Each appended row
			// is filled from newData, not from the live row.
			var newData = new HashObject();
			data.CopyTo(newData);
			// Rows without a usercode or fullname leave the method before the picker is created,
			// so no dialog appears.
			if (string.IsNullOrEmpty(data.GetValue<string>("usercode", string.Empty)) ||
			    string.IsNullOrEmpty(data.GetValue<string>("fullname", string.Empty))) return;
			// The Ok handler is attached after ExecuteModal. Rows are only appended inside it, so
			// closing the picker any other way appends nothing.
			var action = ObjectFactory.Create<SelectorPtypeUnitAction>(typeof (SelectorPtypeUnitAction));
			action.ExecuteModal();
			// Each picked item supplies its price as curmsaleprice and its qty as mqty.
			// calcAllTotal then recomputes that row's totals before the row is appended, so each
			// appended row carries its own totals.
			action.Form.Ok += (sender1, e1) => {
				var hashobjlist = action.SelectPtypeUnitDataRow;
				// A null selection list ends the handler with nothing appended.
				if (hashobjlist == null) return;
				var newlist = new HashObjectList();
				foreach (var iHashObject in hashobjlist) {
					var newRow = new HashObject();
					newData.CopyTo(newRow);
					newRow["curmsaleprice"] = iHashObject["price"];
					newRow["mqty"] = iHashObject["qty"];
					gridCalcRunner.calcAllTotal(newRow);
					try {
						// If the grid refuses another row, the form's temporary disable is lifted
						// and the exception is rethrown. Later items are not appended, but rows
						// appended in earlier passes of the loop stay in the grid.
						grid.CheckCanAppend();
					}
					catch (Exception) {
						pack.Form.IsTemporaryDisabled = false;
						throw;
					}

					grid.AppendRowData(newRow);
				}
			};
		}

		/// <summary>
		/// Opens the unit-conversion picker for the selected row, with the bill header values it
		/// needs as page params. On Ok, FillDataAfterSelectedUnit writes the unit fields and
		/// quantities, and the row is repriced in one of two ways. Gift rows and cost-sale mode get
		/// price 0. Other rows get the old base price times the new rate, then an optional
		/// priceHandler and combination-grid syncing.
		/// </summary>
		public static void SelectUnit(DataGrid grid, GoodsBillUI pack, IList hashObjList,
		                              PriceHandler priceHandler = null) {
			var rowData = grid.SelectedRowData;
			if (rowData == null) {
				return;
			}

			var mqty = rowData.GetValue("mqty", 0M);
			// tempdata keeps the row as it stood before the dialog opened. The non-gift branch
			// reads the base price nsaleprice from this copy.
			var tempdata = new HashObject();
			rowData.CopyTo(tempdata);
			// The index is captured now because the Ok handler writes back to this index, not to
			// whatever row is selected when the user confirms.
			var rowindex = grid.SelectedRowIndex;
			var action = ObjectFactory.Create<BillPTypeUnitConvertAction>(typeof (BillPTypeUnitConvertAction));
			action.PageParams["munitid"] = rowData.GetValue("munitid", 1);
			action.PageParams["ptypeid"] = rowData["typeid"];
			action.PageParams["cid"] = pack.Currency != null ? pack.Currency.Value : null;
			// Without a subsite control the literal "00000" is sent as stypeid. Each other header
			// value falls back to null when its control is absent.
			action.PageParams["stypeid"] = pack.Subsite != null ? pack.Subsite.Value : "00000";
			action.PageParams["btypeid"] = pack.Denominated != null ? pack.Denominated.Value : null;
			action.PageParams["dealbtypeid"] = pack.Btype != null ? pack.Btype.Value : null;
			action.PageParams["billtype"] = (int) pack.BillType;
			// The stock comes from stockEdit, else from stockOutEdit, else null. Bills with only
			// an outgoing stock still pass a stock id.
			action.PageParams["ktypeid"] = pack.stockEdit != null
				                               ? pack.stockEdit.Value
				                               : pack.stockOutEdit != null ? pack.stockOutEdit.Value : null;
			action.PageParams["etypeid"] = pack.Employee != null ? pack.Employee.Value : null;
			action.PageParams["billdate"] = pack.BillDate != null ? pack.BillDate.Value : null;
			action.PageParams["vipcardno"] = pack.VipCardNo != null ? pack.VipCardNo.Value : null;
			action.PageParams["inputprice"] = rowData.GetValue("curmsaleprice", 0.0M);
			// Retail sale and retail return bills send the dealing unit as btypeid, replacing the
			// denominated unit set above.
			if (pack.BillType == BillType.RetailSaleBackBill || pack.BillType == BillType.RetailSaleBill) {
				action.PageParams["btypeid"] = action.PageParams["dealbtypeid"];
			}

			// Execution goes on at once. All row changes happen later in the Ok handler.
			action.ExecuteModal();
			action.Form.Ok += (s1, e1) => {
				var selectedUnitInfo = ((EditControl) action.Form.ReturnData).Value as IHashObject;
				var gridCalcRunner = new GridCalcRunnerNew(pack);
				// Picking the unit the row already uses leaves the row untouched. The ids are
				// compared as strings.
				if (rowData.GetValue("munitid", string.Empty) == selectedUnitInfo.GetValue("unitsid", string.Empty)) {
					return;
				}

				// Unit name, id, rate and codes are written first, and quantities are converted,
				// so every price step below sees the new munitrate.
				ClientBillUtils.FillDataAfterSelectedUnit(pack, rowData, selectedUnitInfo);
				// Gift rows (isgift "1") and rows with cost-sale mode checked get curmsaleprice 0.
				// The assistant-unit text and the derived amounts are then recomputed from that
				// zero price before the row is written back.
				if (rowData.GetValue<string>("isgift") == "1" ||
				    (pack.costSaleCheck != null && pack.costSaleCheck.IsChecked)) {
					rowData["curmsaleprice"] = 0;
					gridCalcRunner.SetAssistantUnit(rowData);
					gridCalcRunner.CurmSalePriceChange(rowData);
					grid.ModifyRowData(rowindex, rowData, true);
					// In combination layout the same unit change is copied to the other grid.
					// GridCombination pairs with Grid and the other way round. Rows are matched by
					// pindexid, and only when the picked unit is not a combination product and the
					// row has no combinationptypeid. Only the first matching row is updated.
					if (pack.UsedCombinationStyle()) {
						DataGrid otherGrid = grid == pack.GridCombination ? pack.Grid : pack.GridCombination;
						if (selectedUnitInfo.GetValue("iscombinationproduct", -1) == 0 &&
						    string.IsNullOrEmpty(rowData.GetValue("combinationptypeid", string.Empty))) {
							var pindexid = rowData.GetValue("pindexid", string.Empty);
							for (int j = 0; j < otherGrid.RowCount; j++) {
								var prd = otherGrid.FindRowData(j);
								if (prd == null) {
									continue;
								}

								if (prd.GetValue("pindexid", string.Empty) == pindexid) {
									ClientBillUtils.FillDataAfterSelectedUnit(pack, prd, selectedUnitInfo);
									prd["curmsaleprice"] = 0;
									gridCalcRunner.SetAssistantUnit(prd);
									gridCalcRunner.CurmSalePriceChange(prd);
									otherGrid.ModifyRowData(j, prd, true);
									break;
								}
							}
						}
					}
				}
				else {
					// The new unit price is the old base price times the new rate. Example:
					// nsaleprice 5 and munitrate 12 give curmsaleprice 60, and mqty 3 then gives
					// nsaletotal 180. If either input is missing, both fields become null.
					var sqty = rowData.GetValue<decimal?>("mqty");
					var nsaleprice = tempdata.GetValue<decimal?>("nsaleprice");
					var rate = rowData.GetValue<decimal?>("munitrate");
					var v = (nsaleprice.HasValue && rate.HasValue) ? nsaleprice.Value * rate.Value : (decimal?) null;
					rowData["curmsaleprice"] = v;
					rowData["nsaletotal"] = v.HasValue && sqty.HasValue ? v.Value * sqty.Value : (decimal?) null;
					// Marks the price as coming from a unit switch, so the price source column
					// shows how the value arose.
					rowData["pricesource"] = "单位切换";
					// With a VIP card number on the bill and a GoodsBillServiceProxy as service,
					// the card's discount price is queried synchronously. vipdiscount is stored on
					// selectedUnitInfo (0 when absent) before priceHandler sees it.
					var cardNo = pack.VipCardNo != null ? (string) pack.VipCardNo.Value : string.Empty;
					if (!string.IsNullOrEmpty(cardNo)) {
						var goodsBillService = pack.Form.Service as GoodsBillServiceProxy;
						if (goodsBillService != null) {
							IHashObject vipPrice = goodsBillService.QueryPtypeVipDiscountPriceByCardNo(rowData, cardNo);
							selectedUnitInfo["vipdiscount"] = vipPrice.GetValue("vipdiscount", 0M);
						}
					}

					// priceHandler runs when one was passed, except for cost-adjust-in bills,
					// StockAssetValueReduce and StockAllot. StockAllot still runs when
					// UserConfig.IfUsePAllotCostPrice is "2". Before the call, selectedUnitInfo
					// gets isunitswitch = true.
					if (priceHandler != null &&
					    ((pack.BillType != BillType.BillOtherInAssetValue
					      && pack.BillType != BillType.StockAssetValueReduce
					      && pack.BillType != BillType.StockAllot)
					     || (pack.BillType == BillType.StockAllot && UserConfig.IfUsePAllotCostPrice == "2"))) {
						selectedUnitInfo["isunitswitch"] = true;
						priceHandler.Handle(rowData, selectedUnitInfo);
					}

					// jumpWork finds the row in the target grid with the same pindexid, replaces
					// it with this row and returns true. It only tries when the picked unit is not
					// a combination product and the row has no combinationptypeid.
					if (pack.UsedCombinationStyle()) {
						var cHelper = new CombinationPtypePriceCalRunner(pack, gridCalcRunner);
						Func<DataGrid, bool> jumpWork = target => {
							if (selectedUnitInfo.GetValue("iscombinationproduct", -1) == 0 &&
							    string.IsNullOrEmpty(rowData.GetValue("combinationptypeid", string.Empty))) {
								var pindexid = rowData.GetValue("pindexid", string.Empty);
								for (int j = 0; j < target.RowCount; j++) {
									var prd = target.FindRowData(j);
									if (prd == null) {
										continue;
									}

									if (prd.GetValue("pindexid", string.Empty) == pindexid) {
										target.ModifyRowData(j, rowData, true);
										return true;
									}
								}
							}

							return false;
						};
						// When no partner row was replaced, the combination runner recomputes
						// totals instead. It uses CombinationTaxTotalChange for an edit in
						// GridCombination and PtypeTaxTotalChange for an edit in the product grid.
						if (grid == pack.GridCombination) {
							if (!jumpWork(pack.Grid)) {
								cHelper.CombinationTaxTotalChange(rowData, 0);
							}
						}
						else {
							if (!jumpWork(pack.GridCombination)) {
								cHelper.PtypeTaxTotalChange(rowData, true);
							}
						}
					}

					// Without a priceHandler, and for the two asset-value bill types, the row is
					// recomputed here. If curmsaleprice is set, it drives the recompute; otherwise
					// price does. A row with neither is left as is.
					if (pack.BillType == BillType.BillOtherInAssetValue || pack.BillType == BillType.StockAssetValueReduce ||
					    priceHandler == null) {
						// nsaleprice is saved before the recompute so that assembly bills can
						// restore it below.
						var origJh = rowData.GetValue<decimal?>("nsaleprice");
						var curL = rowData.GetValue<decimal?>("curmsaleprice");
						if (curL != null) {
							gridCalcRunner.CurmSalePriceChange(rowData);
						}
						else {
							var preL = rowData.GetValue<decimal?>("price");
							if (preL != null) {
								gridCalcRunner.PriceChange(rowData);
							}
						}

						// For CombSetType bills the saved base price is put back and curmsaleprice
						// becomes base × rate, rounded with ToPrice. For example, 4 × 6 gives 24;
						// a missing rate counts as 1.
						if (pack.BillType == BillType.CombSetType && origJh != null) {
							rowData["nsaleprice"] = origJh;
							rowData["curmsaleprice"] = (origJh*rowData.GetValue("munitrate", 1M)).ToPrice();
						}
					}

					// The assistant-unit text is refreshed last, after all price changes. The row
					// is then written back at the index captured before the dialog.
					gridCalcRunner.SetAssistantUnit(rowData);
					grid.ModifyRowData(rowindex, rowData, true);
				}
			};
		}

		/// <summary>
		/// Copies the picked unit's name, id and rate onto the row and writes its entrycode to the
		/// sale, buy and stock unit-code fields. It then converts quantities and rebuilds the unit
		/// text fields.
		/// </summary>
		private static void FillDataAfterSelectedUnit(GoodsBillUI pack, IHashObject rowData,
		                                              IHashObject selectedUnitInfo) {
			rowData["munit"] = selectedUnitInfo["fullname"];
			rowData["munitid"] = selectedUnitInfo["unitsid"];
			rowData["munitrate"] = selectedUnitInfo["rate"];
			rowData["salemunitcode"] = selectedUnitInfo["entrycode"];
			rowData["buymunitcode"] = selectedUnitInfo["entrycode"];
			rowData["stockmunitcode"] = selectedUnitInfo["entrycode"];

			// selectedUnitInfo also receives the rate under munitrate, so it carries the rate
			// under the same key the row uses.
			selectedUnitInfo["munitrate"] = selectedUnitInfo["rate"];

			// munitcode is updated only when the row already has that key. No new column key is
			// added.
			if (rowData.ContainsKey("munitcode")) {
				rowData["munitcode"] = selectedUnitInfo["entrycode"];
			}

			// billtype is added to selectedUnitInfo only when it is missing, so a value supplied
			// by the picker is kept.
			if (!selectedUnitInfo.ContainsKey("billtype")) {
				selectedUnitInfo["billtype"] = (int) pack.BillType;
			}

			// For the listed order, purchase, sale, replace and commission bills, or any
			// combination-style bill, with UserConfig.ReSelectNoFs on, the unit quantity mqty
			// stays fixed. The base qty is recomputed: mqty 2 at rate 12 gives qty 24. nqty is
			// then qty / unitrate when unitrate is not 0, so 24 / 6 gives 4.
			if ((pack.BillType == BillType.QuoteAskBillType || pack.BillType == BillType.BuyOrderBillType ||
			     pack.BillType == BillType.PurchaseBillType || pack.BillType == BillType.SaleBillType ||
			     pack.BillType == BillType.SalesReturnBillType || pack.BillType == BillType.SaleReplaceType ||
			     pack.BillType == BillType.CommissionPurchaseSendBill || pack.BillType == BillType.CommissionPurchaseBackBill ||
			     pack.BillType == BillType.CommissionSaleSendBill || pack.BillType == BillType.CommissionSaleBackBill ||
			     pack.UsedCombinationStyle()) && UserConfig.ReSelectNoFs) {
				rowData["qty"] = (rowData.GetValue("mqty", 0M)*rowData.GetValue<decimal>("munitrate")).ToQty();
				if (rowData.GetValue<decimal>("unitrate") != 0) {
					rowData["nqty"] = (rowData.GetValue<decimal?>("qty")/rowData.GetValue<decimal>("unitrate")).ToQty();
				}
			}
			else {
				// Otherwise the base qty stays fixed and the unit quantity follows it. For
				// example, qty 24 at the new rate 12 gives mqty 2, rounded by ToQty.
				rowData["mqty"] = (rowData.GetValue<decimal?>("qty")/rowData.GetValue<decimal>("munitrate")).ToQty();
			}

			// Rebuilds buyunitqty, saleunitqty and stockunitqty from accountqty with the new rate.
			ClientBillUtils.CalcUnitQty(rowData);
			// Conversion text such as "1 box = 12 pc". The rate is printed with up to eight
			// decimals and no trailing zeros, so 12.5000 shows as 12.5; a missing rate prints 1.
			rowData["conversionrelationship"] = "1 {0} = {1} {2}".Formats(
				rowData.GetValue("munit", ""),
				rowData.GetValue("munitrate", 1M).ToString("0.########"),
				rowData.GetValue("unit", "")
				);
			//当成本价模式切换单位.联动零售
			if (pack.costSaleCheck != null && pack.costSaleCheck.IsChecked) {
				rowData["pricesource"] = "成本价";
			}
		}

		/// <summary>
		/// Adds the base unit id (from unitid) and the chosen unit id (from munitid) to the stock
		/// query params. Each is an empty string when the row lacks it.
		/// </summary>
		public static void GetStockQtyUnitIdParam(IHashObject Params, IHashObject selectedData) {
			Params.Add("baseunitid", selectedData.GetValue<string>("unitid", ""));
			Params.Add("munitid", selectedData.GetValue<string>("munitid", ""));
		}

		/// <summary>
		/// Writes accountqty as text split into whole units of the chosen unit plus a base-unit
		/// remainder. The result goes only to those of buyunitqty, saleunitqty and stockunitqty
		/// that already exist on the row.
		/// </summary>
		public static void CalcUnitQty(IHashObject rowData) {
			decimal qty = 0;
			string accountqty = rowData.GetValue<string>("accountqty");
			// An empty accountqty leaves qty at 0 and still builds text. Text that does not parse
			// as a decimal skips the whole method and leaves all three fields unchanged.
			if (accountqty.IsNullOrEmpty() || decimal.TryParse(accountqty, out qty)) {
				decimal rate = rowData.GetValue("munitrate", 1M);
				string stringqty = string.Empty;
				string basecontrol = rowData.GetValue("unit", string.Empty);
				string othercontrol = rowData.GetValue("munit", string.Empty);
				// A rate of 0 or 1 has no unit split: qty is printed with the base unit name, so 5
				// gives "5pc".
				if (rate == 0 || rate == 1) {
					stringqty = string.Format("{0}{1}", (double) qty, basecontrol);
				}
				else {
					// Example with rate 12: qty 30 gives 2 whole units ("2box") and remainder 6,
					// so the text is "2box6pc". Qty 5 gives 0 whole units, which is not printed
					// because 0 ≠ 5, so only "5pc" is shown. Qty 0 prints "0box".
					int intqty = (int) (qty/rate);
					if (intqty > 0 || intqty == qty) {
						stringqty = string.Format("{0}{1}", intqty, othercontrol);
					}

					// The remainder is appended only when positive. A negative quantity therefore
					// prints neither part and ends as an empty string.
					double doubleqty = (double) (qty%(decimal) rate);
					if (doubleqty > 0) {
						stringqty = string.Format("{0}{1}{2}", stringqty, doubleqty, basecontrol);
					}
				}

				// Each target field is written only if the row already has that key. Row shapes of
				// other bill types are not widened.
				if (rowData.ContainsKey("buyunitqty")) {
					rowData["buyunitqty"] = stringqty;
				}

				if (rowData.ContainsKey("saleunitqty")) {
					rowData["saleunitqty"] = stringqty;
				}

				if (rowData.ContainsKey("stockunitqty")) {
					rowData["stockunitqty"] = stringqty;
				}
			}
		}

		/// <summary>
		/// Opens the batch-number picker for the selected row. On Ok, the first chosen batch
		/// replaces the selected row and each further batch is appended as its own row. Check-stock
		/// bills collect the rows and fetch book stock in one asynchronous call after the last
		/// batch. Other bills fetch book stock row by row through doGetAccount.
		/// </summary>
		public static void SelectGoodsNumber(DataGrid grid, GoodsBillUI pack, string datafield) {
			var rowdata = grid.SelectedRowData;
			if (rowdata == null) return;
			// The seven listed bill types are checked for a header Btype and a product. All others
			// are checked for a product and, when the grid has a ktypeid column, a stock on the
			// row.
			var billTypes = new int[] {
				(int) BillType.CommissionSaleGatheringBill,
				(int) BillType.CommissionSaleChangePriceBill,
				(int) BillType.CommissionPurchaseGatheringBill,
				(int) BillType.CommissionPurchaseChangePriceBill,
				(int) BillType.InvoiceBill,
				(int) BillType.callBillType,
				(int) BillType.sendBillType
			};
			// The bill type is taken from BillTypeEdit.Value cast to int, not from pack.BillType.
			if (!billTypes.Contains((int) pack.BillTypeEdit.Value)) {
				UIUtils.CheckError(grid.FindColumn("ktypeid") != null && (!rowdata.ContainsKey("ktypeid") || string.IsNullOrEmpty(rowdata.GetValue<string>("ktypeid"))),
					"选择仓库和商品才能选择批号！");
				UIUtils.CheckError(!rowdata.ContainsKey("typeid") || string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")),
					"选择仓库和商品才能选择批号！");
			}
			else {
				UIUtils.CheckError(
					string.IsNullOrEmpty(Convert.ToString(pack.Btype.Value)) || string.IsNullOrEmpty(Convert.ToString(rowdata["typeid"])),
					"选择结算单位和商品才能选择批号！");
			}

			var rrowdata = new HashObject();
			rowdata.CopyTo(rrowdata);
			// The selected index is captured for the Ok handler, which replaces this index with
			// the first batch.
			var rowindex = grid.SelectedRowIndex;
			// Param collects the picker's inputs and FillHash copies them into the action's page
			// params below.
			var param = new GoodsNumberRunner.Param();
			param.ktypeid = rowdata.GetValue<string>("ktypeid");
			param.kfullname = rowdata.GetValue<string>("kfullname", "");
			param.ptypeid = rowdata.GetValue<string>("typeid");
			if (pack.Subsite != null && pack.Subsite.Value != null) {
				param.stypeid = pack.Subsite.Value.ToString();
			}

			// The cargo comes from the visible cargoid column, else from the visible outcargoid
			// column, each "-1" when null. For inBillType it comes from the header OutCarGoEdit.
			// Otherwise it is left unset.
			if (grid != null && grid.FindColumn("cargoid") != null && grid.FindColumn("cargoid").IsVisible &&
			    rowdata.ContainsKey("cargoid")) {
				param.cargoid = rowdata.GetValue<string>("cargoid") ?? "-1";
			}
			else if (grid != null && grid.FindColumn("outcargoid") != null && grid.FindColumn("outcargoid").IsVisible &&
			         rowdata.ContainsKey("outcargoid")) {
				param.cargoid = rowdata.GetValue<string>("outcargoid") ?? "-1";
			}
			else if (pack.BillType == BillType.inBillType) {
				param.cargoid = pack.OutCarGoEdit.Value;
			}


			param.pfullname = rowdata["fullname"];
			param.billtype = pack.BillTypeEdit.Value;
			param.IsSelectGoodsNumber = datafield;
			param.isgoodsorder = UserConfig.IfUseGoodsNumber;
			// wxproperty comes from the row, except for check-stock, other-out and other-in bills.
			// Those take the header IfWx box as 1 or 0.
			if (pack.BillType != BillType.CheckStockBill && pack.BillType != BillType.BillOtherOut &&
			    pack.BillType != BillType.BillOtherIn) {
				param.wxproperty = rowdata.GetValue<int>("wxproperty");
			}
			else {
				param.wxproperty = Convert.ToBoolean(pack.IfWx.Value) ? 1 : 0;
			}

			// itemid is 0 when the row has no itemid or an empty one. Otherwise it is the int
			// value, or 0 when that is null.
			param.itemid = rowdata.GetValue<string>("itemid", "") != "" ? rowdata.GetValue<int?>("itemid", 0) ?? 0 : 0;
			param.iscombined = rowdata.GetValue<int?>("iscombined", 0) ?? 0;
			// When the bill type number is in the text list "146,145,142,141", the denominated
			// unit is sent as btypeid. Other types send the header Btype.
			if (AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "146,145,142,141")) {
				param.btypeid = pack.Denominated != null ? pack.Denominated.Value.ToString() : "";
			}
			else {
				param.btypeid = pack.Btype != null ? pack.Btype.Value.ToString() : "";
			}

			// The Ok handler is attached after ExecuteModal. Rows only change when the picker is
			// confirmed with a non-null list.
			var action = ObjectFactory.Create<SelectGoodsNumberAction>(typeof (SelectGoodsNumberAction));
			param.FillHash(action.PageParams);
			action.ExecuteModal();
			action.Form.Ok += (sender, e) => {
				// isFillQty tells whether each batch's quantity should be copied into qty. When it
				// is set, QtyChange recalculates the derived fields of that row.
				IList goodsnumberlist = action.ReturnData;
				var fillqty = action.isFillQty;
				if (goodsnumberlist == null) return;
				var rowdatalist = new HashObjectList();
				for (int i = 0; i < goodsnumberlist.Count; i++) {
					var goodsnumberinfo = (IHashObject) goodsnumberlist[i];
					// Each batch row starts from a clone of the row read when the picker opened,
					// then gets its own goodsnumber.
					var r = rowdata.Clone();
					if (fillqty) {
						r["qty"] = goodsnumberinfo["qty"];
						new GridCalcRunnerNew(pack).QtyChange(r);
					}

					r["goodsnumber"] = goodsnumberinfo["goodsnumber"];
					// In a card price adjustment document the old price comes from the batch. The
					// adjustment rate is price ÷ old price × 100, rounded to 4 places. For
					// example, price 12 over 10 gives 120. The rate is cleared when no price has
					// been entered or the old price is zero.
					if (pack.BillType == BillType.ChangePriceBill) {
						r["beforeprice"] = goodsnumberinfo.GetValue<decimal>("goodsnumberprice");
						if (!r.GetValue<string>("price").IsNullOrEmpty() && r.GetValue<decimal>("beforeprice") != 0m)
							r["adrate"] = Math.roundTo(r.GetValue<decimal>("price")/r.GetValue<decimal>("beforeprice")*100, 4);
						else
							r["adrate"] = null;
						// The old total is old price × qty and becomes null when either is
						// missing. PriceChange then recomputes the amounts from the new price.
						r["beforetotal"] = r.GetValue<decimal?>("beforeprice")*r.GetValue<decimal?>("qty");
						new GridCalcRunnerNew(pack).PriceChange(r);
					}
					
					// The check compares the bill type as text with CheckStockBill's number as
					// text.
					if (pack.BillTypeEdit.Value.ToString() == ((int) BillType.CheckStockBill).ToString())
					{
						// The StockQtyEndDate control is optional. A blank end date is set to
						// SysData.CruDate, and the value is written back to the control when it
						// exists.
						var EndDate = pack.Form.FindControl<DateEdit>("StockQtyEndDate") ?? new DateEdit();
						if (EndDate.Value == null || string.IsNullOrEmpty(EndDate.Value.ToString()))
						{
							EndDate.Value = SysData.CruDate;
						}

						// index records the batch's position. The callback replaces the selected
						// row with the result whose index is 0 and appends all others.
						r["index"] = i;
						rowdatalist.Add(r);
						//产品信息获取完毕后批量获取账面信息
						if (i == goodsnumberlist.Count - 1)
						{
							// After the last batch, the whole list goes to GetRowStockQtyNew with
							// the stock, the IfWx flag and the end date. Only then do rows reach
							// the grid, so no rows change if the call never succeeds.
							var serviceProxy = (DoStockCheckBillServiceProxy)pack.Form.Service;

							var ptypeid = rowdatalist;
							var ktypeid = param.ktypeid.ToString();
							var WX = Convert.ToBoolean(pack.IfWx.Value);
							var enddate = EndDate.Value.ToString();
							var Formqtyenddate = false;
							// The success callback runs doGetAccount on each returned item, which
							// makes synchronous stock queries per item. The item's index decides
							// whether it replaces the selected row or is appended after
							// CheckCanAppend. Rows are appended in the order the service returns
							// them.
							var action1 = new WebServiceSucceedEventHandler<IList>(resultList =>
							{
								foreach (IHashObject item in (IEnumerable)resultList)
								{
									doGetAccount(pack, grid, item);
									if (item.GetValue<int>("index") == 0)
									{
										grid.ModifyRowData(rowindex, item, true);
									}
									else
									{
										try
										{
											grid.CheckCanAppend();
										}
										catch
										{
											throw;
										}
										grid.AppendRowData(item);
									}
								}
							});

							serviceProxy.GetRowStockQtyNew(ptypeid, ktypeid, WX,enddate, Formqtyenddate, action1);
						}
					}
					else
					{
						// accountqty starts as the batch's quantity. doGetAccount overwrites it
						// with the service value when the grid has an accountqty column and is not
						// read-only, so the batch quantity remains only in the other case.
						r["accountqty"] = goodsnumberinfo["qty"];
						//修改表格所有的库存属性
						ClientBillUtils.doGetAccount(pack, grid, r);
						// The first batch replaces the selected row at the captured index. Later
						// batches are appended at the end of the grid.
						if (i ==0)
						{
							grid.ModifyRowData(rowindex, r, true);
						}
						else
						{
							try
							{
								grid.CheckCanAppend();
							}
							catch
							{
								throw;
							}
							grid.AppendRowData(r);
						}
						// Focus moves to the mqty column after each row, so the last processed
						// batch leaves focus there.
						if (grid.FindColumn("mqty") != null) grid.FindColumn("mqty").Focus();
					}
					
				}
				
			};
		}

		/// <summary>
		/// Refreshes book stock for the selected row. With no row selected, an empty HashObject is
		/// filled and then passed to ModifySelectedRowData.
		/// </summary>
		public static void GetAccount(GoodsBillUI pack, DataGrid grid) {
			if (grid.FindColumn("accountqty") != null && !grid.IsReadOnly) {
				// sData is the same object as selectedData, so doGetAccount's writes land in the
				// object given to ModifySelectedRowData.
				var selectedData = grid.SelectedRowData ?? new HashObject();
				var sData = selectedData;
				doGetAccount(pack, grid, sData);
				grid.ModifySelectedRowData(sData);
			}
		}

		/// <summary>
		/// Builds a stock query from the row and calls GetGoodsStocksQTY and GetVirtrualStockQty on
		/// the form's service, which must be a GoodsBillServiceProxy for the casts to work. The
		/// results are written back into the row. Nothing happens unless the grid has an accountqty
		/// column, is not read-only and a row is given.
		/// </summary>
		public static void doGetAccount(GoodsBillUI pack, DataGrid grid, IHashObject selectedData) {
			if (grid.FindColumn("accountqty") != null && !grid.IsReadOnly && selectedData != null) {
				var data = new HashObject();
				data.Add("PTypeID", selectedData.GetValue<string>("typeid", ""));
				data.Add("KTypeID", selectedData.GetValue<string>("ktypeid", ""));
				data.Add("GoodsNumber", selectedData.GetValue<string>("goodsnumber", ""));
				data.Add("ItemID",selectedData.GetValue<string>("itemid", "0"));
				data.Add("producedate", selectedData.GetValue<string>("producedate", ""));
				data.Add("validdate", selectedData.GetValue<string>("validdate", ""));
				// CargoID is sent only when the grid has a cargoid or outcargoid column. It takes
				// the row's cargoid, else outcargoid, else 0.
				if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null) {
					data.Add("CargoID",
						selectedData.ContainsKey("cargoid")
							? selectedData["cargoid"]
							: selectedData.ContainsKey("outcargoid") ? selectedData["outcargoid"] : 0);
				}

				// With SysData.Costing 3 and a bill type not in "34,144,301", the query carries
				// goodscostprice. That is the batch price when present, else the row's
				// goodscostprice, else an empty string.
				if (SysData.Costing == 3 && !AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "34,144,301")) {
					data.Add("goodscostprice",
						selectedData.GetValue<string>("goodsnumberprice", "") != ""
							? selectedData.GetValue<string>("goodsnumberprice")
							: selectedData.GetValue<string>("goodscostprice", "") != ""
								? selectedData.GetValue<string>("goodscostprice")
								: "");
				}

				// With the IfWx box checked, the query carries ifwx 1 and CargoID is forced to 0.
				// The key is added even when the grid has no cargo column.
				var ifwx = pack.Form.FindControl<CheckBox>("IfWx") ?? new CheckBox();
				if ((bool) ifwx.Value) {
					data.Add("ifwx", 1);
					data["CargoID"] = 0;
				}

				// The commission gathering and back bills send ifcommission 1 and force CargoID to
				// 0, overriding any cargo set above.
				if (pack.BillType == BillType.CommissionPurchaseGatheringBill ||
				    pack.BillType == BillType.CommissionPurchaseBackBill ||
				    pack.BillType == BillType.CommissionSaleGatheringBill ||
				    pack.BillType == BillType.CommissionSaleBackBill) {
					data.Add("ifcommission", 1);
					data["CargoID"] = 0;
				}

				// Unit ids are added last. isSelectedGoodsNo defaults to "0" when the row lacks
				// it.
				GetStockQtyUnitIdParam(data, selectedData);
				data["isSelectedGoodsNo"] = selectedData.GetValue<string>("isSelectedGoodsNo", "0");

				// Both service calls are synchronous and use the same query hash.
				var itemInfo = ((GoodsBillServiceProxy) pack.Form.Service).GetGoodsStocksQTY(data);
				var virtualQty = ((GoodsBillServiceProxy) pack.Form.Service).GetVirtrualStockQty(data);
				selectedData["virtualstockqty"] = virtualQty;

				// A null stock result clears accountqty and the three unit-quantity texts to null.
				// virtualstockqty above is written in every case.
				selectedData["accountqty"] = itemInfo == null ? null : itemInfo.GetValue<decimal?>("accountqty", null);
				selectedData["buyunitqty"] = itemInfo == null ? null : itemInfo.GetValue<string>("buyunitqty");
				selectedData["saleunitqty"] = itemInfo == null ? null : itemInfo.GetValue<string>("saleunitqty");
				selectedData["stockunitqty"] = itemInfo == null ? null : itemInfo.GetValue<string>("stockunitqty");
			}
		}

		/// <summary>
		/// Applies only when double units are on and the row has a floating unit (nunit). For such
		/// rows it alerts and returns true when unitrate or nqty is missing. Otherwise it returns
		/// false. Flag 1 prefixes the message with the in-stock side and flag 2 with the out-stock
		/// side.
		/// </summary>
		public static bool CheckGridNunitRate(BillDetail row, int flag = 0) {
			if (!UserConfig.DoubleUnit || string.IsNullOrEmpty(row.nunit)) return false;
			var peroidStr = string.Empty;
			if (flag == 1)
				peroidStr = "入库";
			else if (flag == 2)
				peroidStr = "出库";
			// The row number shown is one-based: __rowIndex 4 prints as row 5.
			var fStr = string.Format("{1}第{0}行商品没有填写", row.__rowIndex + 1, peroidStr);
			// The rate is checked first. The quantity check runs only when the first alert does
			// not return true.
			if (UIUtils.CheckAlert(!string.IsNullOrEmpty(row.nunit) && !row.unitrate.HasValue, fStr + "浮动换算率"))
				return true;
			if (UIUtils.CheckAlert(!string.IsNullOrEmpty(row.nunit) && !row.nqty.HasValue, fStr + "浮动单位数量！"))
				return true;
			return false;
		}

		/// <summary>
		/// Same checks as the overload above, but no alert is shown. Each check adds its message
		/// with a flag telling whether the field is missing, so the caller can gather errors from
		/// many rows.
		/// </summary>
		public static void CheckGridNunitRate(BillDetail row, IDictionary<string, bool> errInItems, int flag = 0) {
			if (!UserConfig.DoubleUnit || string.IsNullOrEmpty(row.nunit)) return;
			var peroidStr = string.Empty;
			if (flag == 1)
				peroidStr = "入库";
			else if (flag == 2)
				peroidStr = "出库";
			// With flag 2 and __rowIndex 0 this gives the out-stock prefix followed by row 1 and
			// the "not filled" text. Each message then adds its own field name.
			var fStr = "{0}第{1}{2}".Formats(peroidStr, row.__rowIndex + 1, "行商品没有填写");
			// Both entries are added even when the fields are present, with value false. Only the
			// bool tells an error apart.
			errInItems.Add(fStr + "浮动换算率！", !string.IsNullOrEmpty(row.nunit) && !row.unitrate.HasValue);
			errInItems.Add(fStr + "浮动单位数量！", !string.IsNullOrEmpty(row.nunit) && !row.nqty.HasValue);
		}

		/// <summary>
		/// 单元格开始编辑时控制货位列是否可编辑
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
			// Only the cargoid column is affected. Other columns always begin editing.
			var grid = (DataGrid) sender;
			var field = e.Column.DataField;
			var data = ((IHashObject) e.RowData) ?? new HashObject();
			// A null row counts as empty, so its empty typeid cancels editing of the cargo cell.
			if (field == "cargoid" && (data.GetValue("wxproperty", "") == "1" || string.IsNullOrEmpty(data.GetValue("typeid", "")))) {
				//外协商品或未选择商品时货位不可编辑
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Before the selection moves, clears the selected row's data when its usercode or fullname
		/// is empty. No selection does nothing.
		/// </summary>
		public static void doSelectionBeforeChangedNew(object sender, EventArgs e) {
			var selectedRowData = (sender as DataGrid).SelectedRowData;
			if (selectedRowData == null) return;
			var usercode = selectedRowData.GetValue<string>("usercode");
			var fullname = selectedRowData.GetValue<string>("fullname");
			if (string.IsNullOrEmpty(usercode) || string.IsNullOrEmpty(fullname)) {
				(sender as DataGrid).ClearSelectedRowData();
			}
		}

		/// <summary>
		/// 保存时检测货位是否存在错误
		/// </summary>
		/// <param name="pack"></param>
		/// <param name="data"></param>
		/// <param name="flag">1)保存时提示检查 2)保存时不提示,增加保存控制条件, true:提交检查, false:过程不检查</param>
		/// <returns></returns>
		public static bool CheckCargoIsEmpty(GoodsBillUI pack, IHashObject data, bool flag = false) {
			// Checks the three detail lists in the submitted data for the cargo fields. A field is
			// checked only if the row has the key and the column exists on the form according to
			// CursorControl. The first empty value on a row whose wxproperty is "0" (the default)
			// raises an alert. When CheckAlert returns true, focus moves to that cell through
			// SetCarGoCurosr and its result is returned.
			var columns = new[] {"cargoid", "incargoid", "outcargoid"};
			var grids = new[] {"details", "detailsin", "detailsout"};
			var changeName = new HashObject();
			changeName["cargoid"] = "货位";
			changeName["incargoid"] = "入库货位";
			changeName["outcargoid"] = "出库货位";
			//单据体的每一行
			foreach (var grid in grids) {
				// A missing detail list is skipped. A present one must be an IList of IHashObject
				// rows.
				if (!data.ContainsKey(grid)) continue;
				var dataGrid = (IList) data[grid];
				for (var i = 0; i < dataGrid.Count; i++) {
					foreach (var column in columns) {
						var row = (IHashObject) dataGrid[i];
						if (!row.ContainsKey(column)) continue;
						//如果控件是可操作的
						if (!CursorControl.CheckColumnIsExists(pack, grid, column)) continue;
						// The message shows a one-based row number and the display name of the
						// cargo column from changeName, so row index 2 of incargoid reads as row 3
						// for the in-stock cargo.
						if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>(column, "")) &&
						                       row.GetValue("wxproperty", "0") == "0",
							string.Format("单据体第{0}行{1}数据不能为空！", i + 1, changeName.GetValue<string>(column)))) {
							//为仓库赋值操作
							return CursorControl.SetCarGoCurosr(grid, column, i, pack);
						}
					}
				}
			}

			return false;
		}

		#region 单据打印次数提示用控件

		/// <summary>
		/// Replaces any earlier "waterPrintCount" canvas with a new one. A saved bill (BillNumberId
		/// set and not "-1") that was never printed keeps an empty visible canvas. An unsaved bill
		/// collapses it. Otherwise a badge reading the print count is placed at a fixed offset.
		/// </summary>
		public static void CreatePrintCountControl(GoodsBillUI pack, int printCount) {
			var billType = Convert.ToInt32(pack.BillTypeEdit.Value.ToString());
			if (pack.Form.FindControl<Canvas>("waterPrintCount") != null)
				pack.Form.RemoveControl(pack.Form.FindControl<Canvas>("waterPrintCount"));
			var canvas = pack.Form.CreateControl<Canvas>();
			canvas.Name = "waterPrintCount";
			canvas.Visibility = Visibility.Visible;
			// A saved bill with printCount 0 returns here, before any badge is added to the
			// canvas.
			if (pack.BillNumberId.Value != null && pack.BillNumberId.Value.ToString() != "-1") {
				if (printCount == 0) return;
			}
			else {
				//不显示打印次数
				canvas.Visibility = Visibility.Collapsed;
				return;
			}

			// The badge text embeds the count, so 3 prints show as printed 3 times.
			var printCountControl = new PrintCountControl(string.Format("已打印{0}次", printCount));
			canvas.Children.Add(printCountControl);

			var firstControlPoint = UIUtils.GetPosition(canvas);
			var alreadyPoint = new Point();
			canvas.Visibility = Visibility.Visible;

			// Forms are matched by ToString against this list. A match takes the point at the same
			// index in configPointList, so both lists must keep the same order and length.
			IList<string> isFormPointList = new List<string>()
				{
					"CarpaClient.QP.Vch.carWashBillAction",	//售车售洗保养
					"CarpaClient.QP.Vch.InsuranceBillForm", //代办保险
					"CarpaClient.QP.Nvip.VipAddMoneyBillForm"	//会员充值
				};
			// alreadyPoint is the default (0, 0), so each position is just the fixed offset shown,
			// such as (570, 40).
			IList<Point> configPointList = new List<Point>()
				{
					new Point(alreadyPoint.X + 570, alreadyPoint.Y + 40),	//售车售洗保养
					new Point(alreadyPoint.X + 750, alreadyPoint.Y + 40),	//代办保险
					new Point(alreadyPoint.X + 550, alreadyPoint.Y + 40),	//会员充值
				};

			// Unlisted forms use the default position (670, 40).
			if (isFormPointList.Contains(pack.Form.ToString()))
			{
				SetFormPrintCountControlPosion(pack.Form, printCountControl, configPointList, isFormPointList);
			}
			else
				SetPrintCountControlPosion(printCountControl, new Point(alreadyPoint.X + 670, alreadyPoint.Y + 40));
		}

		/// <summary>
		/// Same as the overload above, but for a plain Form. The bill type and bill number come
		/// from the BillType and BillNumberId hidden fields, which must exist because they are
		/// dereferenced without checks.
		/// </summary>
		public static void CreatePrintCountControl(Form form, int printCount) {
			var billType = Convert.ToInt32(form.FindControl<HiddenField>("BillType").Value.ToString());
			if (form.FindControl<Canvas>("waterPrintCount") != null)
				form.RemoveControl(form.FindControl<Canvas>("waterPrintCount"));
			var canvas = form.CreateControl<Canvas>();
			canvas.Name = "waterPrintCount";
			canvas.Visibility = Visibility.Visible;
			// As above, only a saved bill with a nonzero print count gets a badge. An unsaved one
			// collapses the canvas.
			if (form.FindControl<HiddenField>("BillNumberId").Value != null &&
			    form.FindControl<HiddenField>("BillNumberId").Value.ToString() != "-1") {
				if (printCount == 0) return;
			}
			else {
				//不显示打印次数
				canvas.Visibility = Visibility.Collapsed;
				return;
			}

			var printCountControl = new PrintCountControl(string.Format("已打印{0}次", printCount));
			canvas.Children.Add(printCountControl);

			var firstControlPoint = UIUtils.GetPosition(canvas);
			var alreadyPoint = new Point();
			canvas.Visibility = Visibility.Visible;

			IList<string> isFormPointList = new List<string>()
				{
					"CarpaClient.QP.Vch.carWashBillForm",	//售车售洗保养
					"CarpaClient.QP.Vch.InsuranceBillForm", //代办保险
					"CarpaClient.QP.Nvip.VipAddMoneyBillForm"	//会员充值
				};
			IList<Point> configPointList = new List<Point>()
				{
					new Point(alreadyPoint.X + 570, alreadyPoint.Y + 40),	//售车售洗保养
					new Point(alreadyPoint.X + 750, alreadyPoint.Y + 40),	//代办保险
					new Point(alreadyPoint.X + 550, alreadyPoint.Y + 40),	//会员充值
				};

			if (isFormPointList.Contains(form.ToString()))
			{
				SetFormPrintCountControlPosion(form, printCountControl, configPointList, isFormPointList);
			}
			else if (form.ToString().Equals("CarpaClient.AC.SpecialtyUIVoucherBill"))
			{
				// SpecialtyUIVoucherBill gets its own absolute position (774, -510). Any other
				// unlisted form gets (670, 40).
				SetPrintCountControlPosion(printCountControl, new Point(774, -510));
			}
			else SetPrintCountControlPosion(printCountControl, new Point(alreadyPoint.X + 670, alreadyPoint.Y + 40));
		}
		/// <summary>
		/// 设置动态加载的业务窗口的打印次数提示位置
		/// </summary>
		/// <param name="printCountControl"></param>
		/// <param name="point"></param>
		private static void SetPrintCountControlPosion(PrintCountControl printCountControl, Point point)
		{
			// Sets the badge's Canvas.Left and Canvas.Top attached properties, so the position is
			// relative to the "waterPrintCount" canvas.
			Canvas.SetLeft(printCountControl, point.X);
			Canvas.SetTop(printCountControl, point.Y);
		}
		/// <summary>
		/// 设置业务窗口的打印次数提示位置，不包含动态加载的窗口
		/// </summary>
		/// <param name="thisForm">当前窗口</param>
		/// <param name="printCountControl">打印控件</param>
		/// <param name="pointList">定位列表</param>
		/// <param name="formList">窗口名称列表</param>
		private static void SetFormPrintCountControlPosion(Form thisForm, PrintCountControl printCountControl, IList<Point> pointList, IList<string> formList)
		{
			// Empty lists, or a form name not in formList, leave the badge at its default
			// position.
			if (formList.Count == 0 || pointList.Count == 0) return;
			if (formList.Contains(thisForm.ToString()))
			{
				for (int i = 0; i < formList.Count; i++)
				{
					// The first matching name wins and takes the point at the same index.
					if (formList[i] == thisForm.ToString())
					{
						SetPrintCountControlPosion(printCountControl, pointList[i]);
						break;
					}
				}
			}
		}
		/// <summary>
		/// 清除业务窗口的打印次数提示
		/// </summary>
		/// <param name="form"></param>
		public static void ClearPrintCountControl(object form)
		{
			// Takes either a GoodsBillUI (through its Form) or a Form. Any other object leaves the
			// canvas in place.
			if (form is GoodsBillUI)
			{
				var thisForm = form as GoodsBillUI;
				if (thisForm.Form.FindControl<Canvas>("waterPrintCount") != null)
					thisForm.Form.RemoveControl(thisForm.Form.FindControl<Canvas>("waterPrintCount"));
			}
			if (form is Form)
			{
				var thisForm = form as Form;
				if (thisForm.FindControl<Canvas>("waterPrintCount") != null)
					thisForm.RemoveControl(thisForm.FindControl<Canvas>("waterPrintCount"));
			}
		}
		#endregion
		
		/// <summary>
		/// Selects the row and focuses the named column, then returns false in every case. rowIndex
		/// must not be null for the int cast. A fractional value is truncated, so 2.7 selects row
		/// 2.
		/// </summary>
		public static bool GirdFocusSelectedRowColumn(FXGrid Grid, string ColumnName, decimal? rowIndex) {
			Grid.SelectedRowIndex = (int) rowIndex;
			Grid.FocusSelectedRowColumn(ColumnName);
			return false;
		}

		/// <summary>
		/// Menu items are toggled first, then the form controls and grids.
		/// </summary>
		public static void SetPromoControlReadOnly(Form form, bool enabled, ServerContext serverContext) {
			MakeMenuItemCanUse(form, enabled);
			MakeFromCanUse(form, enabled, serverContext);
		}

		/// <summary>
		/// Each named menu item is enabled or disabled. A missing one is replaced by a new MenuItem
		/// that is not on the form, so that assignment has no visible effect.
		/// </summary>
		public static void MakeMenuItemCanUse(Form form, bool enabled) {
			// The cast comes before the ?? operator, so a control with this name must be a
			// MenuItem.
			var priceadjust = (MenuItem) form.FindControl("PriceAdjust") ?? new MenuItem();
			priceadjust.IsEnabled = enabled;
			var StockQtyInTime = (MenuItem) form.FindControl("StockQtyInTime") ?? new MenuItem();
			StockQtyInTime.IsEnabled = enabled;
			var stockPriceInfo = (MenuItem) form.FindControl("StockPriceInfo") ?? new MenuItem();
			stockPriceInfo.IsEnabled = enabled;
			var importBill = (MenuItem) form.FindControl("ImportBill") ?? new MenuItem();
			importBill.IsEnabled = enabled;
			var contrast = (MenuItem) form.FindControl("contrastMenu") ?? new MenuItem();
			contrast.IsEnabled = enabled;
			var importRent = (MenuItem) form.FindControl("btnImport") ?? new MenuItem();
			importRent.IsEnabled = enabled;
			var loadQuoteAskBill = (MenuItem) form.FindControl("LoadQuoteAskBill") ?? new MenuItem();
			loadQuoteAskBill.IsEnabled = enabled;
			var produceModel = (MenuItem) form.FindControl("ProduceModel") ?? new MenuItem();
			produceModel.IsEnabled = enabled;
			var loadDiyDraft = (MenuItem) form.FindControl("LoadDiyDraft") ?? new MenuItem();
			loadDiyDraft.IsEnabled = enabled;
		}

		/// <summary>
		/// Works out four states from hidden fields, then toggles header controls, buttons and the
		/// bill's grids. Later blocks override earlier ones: the exchange-coupon block and the
		/// coupon-lock block run last and can only lock more. The controls fetched without a null
		/// fallback must exist on the form.
		/// </summary>
		public static void MakeFromCanUse(Form form, bool enabled, ServerContext serverContext) {
			var thisForm = form;
			var couponInfo = thisForm.FindControl<HiddenField>("CouponInfo");
			var couponLocked = false;
			// A non-empty CouponInfo hidden value locks the coupon-related controls further down.
			if (couponInfo != null && couponInfo.Value != null && !string.IsNullOrEmpty(couponInfo.Value.ToString())) {
				couponLocked = true;
			}

			//不允许使用积分兑换券时
			var canUseExCheque = true;
			var useExChequeControl = thisForm.FindControl<HiddenField>("UseExchangeCoupon");
			if (useExChequeControl != null && useExChequeControl.Value != null) {
				// Exchange coupons are usable only when UseExchangeCoupon is 0. A missing control
				// or null value leaves them usable.
				canUseExCheque = ((int) useExChequeControl.Value) == 0;
			}

			//机顶盒预约情况下不可以录入选购销售
			var hasOrder = false;
			var hasOrderControl = thisForm.FindControl<HiddenField>("HasOrderId");
			// A HasOrderId value of true makes the subsite read-only even when the form is
			// enabled.
			if (hasOrderControl != null && hasOrderControl.Value != null && (bool) hasOrderControl.Value) {
				hasOrder = true;
			}

			var isNewPos = false;
			var isNewPosControl = thisForm.FindControl<HiddenField>("newPosBill");
			if (isNewPosControl != null && isNewPosControl.Value != null &&
			    isNewPosControl.Value.ToString() == "1") {
				isNewPos = true;
			}

			// When disabled, BillDate is read-only. When enabled, it becomes editable only with
			// the LIMIT_UPDATE_BILLDATE permission.
			if (!enabled)
				thisForm.FindControl<DateEdit>("BillDate").IsReadOnly = !enabled;
			else {
				if (Limit.LIMIT_UPDATE_BILLDATE)
					thisForm.FindControl<DateEdit>("BillDate").IsReadOnly = !enabled;
				else
					thisForm.FindControl<DateEdit>("BillDate").IsReadOnly = true;
			}

			// Of the two assignments, the second decides. BillCode is read-only when disabled or
			// when UserConfig.NoBillCode is set.
			thisForm.FindControl<TextEdit>("BillCode").IsReadOnly = (!enabled);
			thisForm.FindControl<TextEdit>("BillCode").IsReadOnly = (!enabled) || UserConfig.NoBillCode;
			thisForm.FindControl<XWSelectorEdit>("Employee").IsReadOnly = !enabled;
			// && binds tighter than ||. Employee is read-only when disabled, or when
			// BillEditEmployee is on and the user id is not "00001".
			thisForm.FindControl<XWSelectorEdit>("Employee").IsReadOnly = !enabled || UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
			thisForm.FindControl<XWSelectorEdit>("Department").IsReadOnly = !enabled;
			thisForm.FindControl<XWSelectorEdit>("Btype").IsReadOnly = !enabled;
			thisForm.FindControl<XWSelectorEdit>("Stock").IsReadOnly = !enabled;
			// When enabled, the subsite follows hasOrder, so a bill with an order keeps it
			// read-only.
			thisForm.FindControl<XWSelectorEdit>("Subsite").IsReadOnly = !enabled ? true : hasOrder;
			thisForm.FindControl<DropDownEdit>("Currency").IsReadOnly = !enabled;
			thisForm.FindControl<TextEdit>("entryCode").IsReadOnly = !enabled;
			var denominated = thisForm.FindControl<XWSelectorEdit>("Denominated") ?? new XWSelectorEdit();
			denominated.IsReadOnly = !enabled;
			var changeConfing = thisForm.FindControl<MenuItem>("ChangeConfig") ?? new MenuItem();
			changeConfing.IsEnabled = enabled;

			thisForm.FindControl<NumberEdit>("Tax").IsReadOnly = !enabled;
			//可变售价权限控制
			thisForm.FindControl<DropDownEdit>("PriceType").IsReadOnly = !enabled || !Limit.LIMIT_SALEPRCECHOISE;

			thisForm.FindControl<DropDownEdit>("UserCodeOrFullName").IsReadOnly = !enabled;
			thisForm.FindControl<TextEdit>("QueryFilter").IsReadOnly = !enabled;
			(thisForm.FindControl<Button>("QueryPtype")).IsEnabled = enabled;
			// VipInput is enabled only when the form is enabled, no coupon is locked and the bill
			// is not a new POS bill.
			if (thisForm.FindControl<Button>("VipInput") != null) {
				(thisForm.FindControl<Button>("VipInput")).IsEnabled = enabled && !couponLocked && !isNewPos;
			}
			if (thisForm.FindControl<Button>("btnInputMoney") != null)
				(thisForm.FindControl<Button>("btnInputMoney")).IsEnabled = enabled;
			var cost = thisForm.FindControl<CheckBox>("costSaleCheck") ?? new CheckBox();
			// The cost-sale box can be enabled only with LIMIT_SALE_COST and no coupon lock. It is
			// set before Discount, which reads its checked state.
			if (Limit.LIMIT_SALE_COST)
				cost.IsEnabled = enabled && !couponLocked;
			else
				cost.IsEnabled = false;
			// Discount is enabled only when the form is enabled, cost-sale is unchecked and
			// exchange coupons are usable. For example, an enabled form with cost-sale checked
			// disables Discount.
			thisForm.FindControl<NumberEdit>("Discount").IsEnabled = !(enabled && !cost.IsChecked) ? false : canUseExCheque;

			var loadOrder = thisForm.FindControl<Button>("LoadOrder") ?? new Button();
			loadOrder.IsEnabled = enabled;
			var balldiscount = thisForm.FindControl<Button>("btnAllDiscount") ?? new Button();
			// The all-discount button is enabled only for UserConfig.Gridtype 2 or 4.
			balldiscount.IsEnabled = enabled && (UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4);
			DataGrid grid = null;
			// Forms are matched by exact runtime type, so subclasses get no grid. A new instance
			// of each form type is built only for the comparison. Retail and combination sale
			// forms also toggle their GridCombination. Any other form gets a null grid, which
			// doSetGridEnabled ignores.
			if (form.GetType() == new RetailBillForm().GetType()) {
				grid = ((RetailBillForm) form).Grid;
				doSetGridEnabled(((RetailBillForm) form).GridCombination, enabled, serverContext);
			}
			else if (form.GetType() == new SaleBillForm().GetType())
				grid = ((SaleBillForm) form).Grid;
			else if (form.GetType() == new CombinationSaleBillForm().GetType()) {
				grid = ((CombinationSaleBillForm) form).Grid;
				doSetGridEnabled(((CombinationSaleBillForm) form).GridCombination, enabled, serverContext);
			}

			doSetGridEnabled(grid, enabled, serverContext);
			// When exchange coupons are not usable, these buttons, menu items and Tax are locked
			// even on an enabled form, overriding the settings above.
			if (!canUseExCheque) {
				(thisForm.FindControl<Button>("btnAllDiscount") ?? new Button()).IsEnabled = false;
				(thisForm.FindControl<Button>("btnInputMoney") ?? new Button()).IsEnabled = false;
				var priceadjust = (MenuItem) thisForm.FindControl("PriceAdjust") ?? new MenuItem();
				priceadjust.IsEnabled = false;
				var StockQtyInTime = (MenuItem) thisForm.FindControl("StockQtyInTime") ?? new MenuItem();
				StockQtyInTime.IsEnabled = false;
				var stockPriceInfo = (MenuItem) thisForm.FindControl("StockPriceInfo") ?? new MenuItem();
				stockPriceInfo.IsEnabled = false;
				var contrast = (MenuItem) thisForm.FindControl("contrastMenu") ?? new MenuItem();
				contrast.IsEnabled = false;
				thisForm.FindControl<NumberEdit>("Tax").IsReadOnly = true;
			}

			// A coupon lock also fixes the currency, exchange rate and product query controls. It
			// runs last, so it wins over every earlier setting.
			if (couponLocked) {
				thisForm.FindControl<NumberEdit>("ExchangeRate").IsReadOnly = true;
				thisForm.FindControl<DropDownEdit>("Currency").IsReadOnly = true;
				var dp = (thisForm.FindControl<DropDownEdit>("UserCodeOrFullName") ?? new DropDownEdit());
				dp.IsReadOnly = true;
				var ft = (thisForm.FindControl<TextEdit>("QueryFilter") ?? new TextEdit());
				ft.IsReadOnly = true;
				(thisForm.FindControl<Button>("QueryPtype") ?? new Button()).IsEnabled = false;
			}
		}

		/// <summary>
		/// Keeps the grid editable in principle but sets modify-only when disabled. Each column is
		/// then handled by DataField. The delete column is shown only when enabled. Ordinary
		/// columns follow enabled. ktypeid also needs multi-stock. mqty has its own rules. The
		/// other listed fields, and fields that are empty or contain "costom", are left as they
		/// are.
		/// </summary>
		public static void doSetGridEnabled(DataGrid grid, bool enabled, ServerContext serverContext) {
			if (grid == null) return;
			// serverContext must hold IfUseMulKtype as a bool; it is cast without checks.
			bool IfUseMulKtype = (bool) serverContext["IfUseMulKtype"];
			var columns = grid.Columns;
			// IsReadOnly is cleared on every call. Disabling is done through IsModifyOnly and
			// per-column flags instead.
			grid.IsReadOnly = false;
			grid.IsModifyOnly = !enabled;
			for (int i = 0, j = columns.Count; i < j; i++) {
				var column = columns[i];

				// The delete column is hidden in both IsVisible and DesignVisible, so a disabled
				// bill cannot delete rows.
				if (column is RowDeleteColumn) {
					column.IsVisible = enabled;
					column.DesignVisible = enabled;
				}
				else if (!AppUtils.CheckExists(column.DataField,
				             "eusercode,efullname,serialsel,serial,mqty,cargoid,itemid,base,goodsnumber,ktypeid")
				         && !ContainCostom(column.DataField)) {
					// Any column not in the list and not matched by ContainCostom simply follows
					// enabled.
					column.IsEnabled = enabled;
				}
				else if (column.DataField == "ktypeid") {
					// ktypeid is editable only when enabled and multi-stock is in use. When
					// disabled it is always off.
					column.IsEnabled = enabled ? IfUseMulKtype : false;
				}
				else if (column.DataField == "mqty") {
					// With Costing 3, or Costing 0 with produce or valid dates in use, mqty is
					// read-only when it appears in serverContext["IsReadonly"], which must be an
					// object array. Otherwise it is read-only only when disabled.
					if (SysData.Costing == 3 || (SysData.Costing == 0 &&
					                             (UserConfig.IfUseProduceDate || UserConfig.IfUseValidDate))) {
						var arr = (object[]) serverContext["IsReadonly"];
						if (arr.Contains(column.DataField)) {
							column.IsReadOnly = true;
						}
						else {
							column.IsReadOnly = !enabled;
						}
					}
					else {
						// Otherwise mqty follows enabled. The exception is a disabled bill flagged
						// as a POS bill, which keeps the column enabled but read-only.
						if (enabled || !enabled && (!serverContext.VariableExists("posbill") || !Convert.ToBoolean(serverContext["posbill"]))) {
							column.IsEnabled = enabled;
						}
						else {
							//先赋值生效
							column.IsEnabled = true;
							//修改赋值生效后再改为只读状态
							column.IsReadOnly = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// True for a null or empty field name or any name containing "costom" in any case. Such
		/// columns are kept out of the ordinary enable/disable branch above.
		/// </summary>
		private static bool ContainCostom(string dataField) {
			if (string.IsNullOrEmpty(dataField)) return true;
			if (dataField.ToLower().Contains("costom")) return true;
			return false;
		}

		/// <summary>
		/// 设置保存权限去向
		/// </summary>
		public static bool GetDraftEditLimit(int billtype) {
			// Starts from true, so any bill type without a case here is allowed to be edited. Each
			// listed type returns its own edit permission from Limit.
			bool result = true;
			// Switches on the raw int, so callers pass the BillType value cast to int. An unknown
			// number falls through to true.
			switch (billtype) {
				case (int) BillType.QuoteAskBillType: //销售订单
					result = Limit.LIMIT_SALEORDER_EDIT;
					break;
				case (int) BillType.SaleBillType: //销售录入
					result = Limit.LIMIT_SALE_EDIT;
					break;
				case (int) BillType.CombSetOutOrderType: //套装出库凭证
					result = Limit.LIMIT_COMBSET_OUTORDERBILL_EDIT;
					break;
				case (int) BillType.CombinationProductSetBill:
					result = Limit.LIMIT_COMBSET_ORDERBILL_EDIT;
					break;
				case (int) BillType.SalesReturnBillType: //销售退货
					result = Limit.LIMIT_SALE_BACK_EDIT;
					break;
				case (int) BillType.CombSetReturnOrderType: //套装入库凭证
					result = Limit.LIMIT_COMBSET_RETURNORDERBILL_EDIT;
					break;
				case (int) BillType.SaleReplaceType: //销售换货
					result = Limit.LIMIT_SALE_GOODSEXCHANGE_EDIT;
					break;
				case (int) BillType.PriceResponseType: //调价答复
					result = Limit.LIMIT_PRICERESPONSE_EDIT;
					break;
				case (int) BillType.DeliverGoodsType: //送货
					result = Limit.LIMIT_GIVE_EDIT;
					break;
				case (int) BillType.CommissionSaleSendBill: //委销发货
					result = Limit.LIMIT_COMMISSION_SALE_SEND_EDIT;
					break;
				case (int) BillType.CommissionSaleBackBill: //委销退货
					result = Limit.LIMIT_COMMISSION_SALE_BACK_EDIT;
					break;
				case (int) BillType.CommissionSaleChangePriceBill: //委销调价
					result = Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_EDIT;
					break;
				case (int) BillType.CommissionSaleGatheringBill: //委销核对
					result = Limit.LIMIT_COMMISSION_SALE_GATHERING_EDIT;
					break;
				case (int) BillType.RetailSaleBill: //零售销售
					result = Limit.LIMIT_RETAILSALE_EDIT;
					break;
				case (int) BillType.RetailSaleBackBill: //零售退货
					result = Limit.LIMIT_RETAILSALEBACK_EDIT;
					break;
				case (int) BillType.SaleSendPtypeOutBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_EDIT;
					break;
				case (int) BillType.SaleSendPtypeBackBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_EDIT;
					break;
				case (int) BillType.BuyRequestBillType: //采购申请单
					result = Limit.LIMIT_BUYREQUESTBILL_EDIT;
					break;
				case (int) BillType.PriceQueryBillType: //询价单
					result = Limit.LIMIT_PRICEQUERY_BILL_EDIT;
					break;
				case (int) BillType.BuyOrderBillType: //采购订单
					result = Limit.LIMIT_BUYORDER_EDIT;
					break;
				case (int) BillType.PurchaseBillType: //采购录入
					result = Limit.LIMIT_BUY_VCHTYPE_EDIT;
					break;
				case (int) BillType.PurchaseReturnBillType: //采购退货
					result = Limit.LIMIT_BUY_BACK_EDIT;
					break;
				case (int) BillType.PurchaseReplaceType: //采购换货
					result = Limit.LIMIT_BUY_GOODSEXCHANGE_EDIT;
					break;
				case (int) BillType.ReceiveGoodsType: //验货
					result = Limit.LIMIT_GIVEME_EDIT;
					break;
				case (int) BillType.CommissionPurchaseSendBill: //委购发货
					result = Limit.LIMIT_COMMISSION_BUY_SEND_EDIT;
					break;
				case (int) BillType.CommissionPurchaseBackBill: //委购退货
					result = Limit.LIMIT_COMMISSION_BUY_BACK_EDIT;
					break;
				case (int) BillType.CommissionPurchaseChangePriceBill: //委购调价
					result = Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_EDIT;
					break;
				case (int) BillType.CommissionPurchaseGatheringBill: //委购核对
					result = Limit.LIMIT_COMMISSION_BUY_GATHERING_EDIT;
					break;
				case (int) BillType.BuyTempesStorageBill:
					result = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_EDIT;
					break;
				case (int) BillType.BuyTempesBackBill:
					result = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_EDIT;
					break;
				case (int) BillType.StockAllot: //门店调拨
					result = Limit.LIMIT_ALLOT_EDIT;
					break;
				case (int) BillType.PriceAllot: //差价调拨
					result = Limit.LIMIT_PRICE_ALLOT_EDIT;
					break;
				case (int) BillType.StypeAllotOut: //门店调拨出库
					result = Limit.LIMIT_STYPE_ALLOTOUT_EDIT;
					break;
				case (int) BillType.StypeAllotIn: //门店调拨入库
					result = Limit.LIMIT_STYPE_ALLOTIN_EDIT;
					break;
				case (int) BillType.BillOtherOut: //报损单
					result = Limit.LIMIT_LOSE_EDIT;
					break;
				case (int) BillType.BillOtherIn: //报溢单
					result = Limit.LIMIT_GET_EDIT;
					break;
				case (int) BillType.StockBorrow: //借入单
					result = Limit.LIMIT_LEND_EDIT;
					break;
				case (int) BillType.StockReturn: //归还单
					result = Limit.LIMIT_BORROW_EDIT;
					break;
				case (int) BillType.StockBackBorrow:
					result = Limit.LIMIT_LENDBACK_EDIT;
					break;
				case (int) BillType.StockBackReturn:
					result = Limit.LIMIT_BORROWBACK_EDIT;
					break;
				case (int) BillType.CombSetType: //组装凭证
					result = Limit.LIMIT_PRODUCT_EDIT;
					break;
				case (int) BillType.SerialedivilleType: //序列号分拆
					result = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_EDIT;
					break;
				case (int) BillType.BillOtherInAssetValue: //成本调整凭证
					result = Limit.LIMIT_OTHERINBILLL_VCHTYPE_EDIT;
					break;
				
				case (int) BillType.StockAssetValueReduce:
					result = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_EDIT;
					break;

				case (int) BillType.StockUpShelves:
					result = Limit.LIMIT_STOCK_UPSHELVES_EDIT;
					break;
				case (int) BillType.StockPicking:
					result = Limit.LIMIT_STOCK_PICKING_EDIT;
					break;
				case (int) BillType.StockDistribution:
					result = Limit.LIMIT_STOCK_DISTRIBUTION_EDIT;
					break;
				case (int) BillType.STOCKINBILL:
					result = Limit.LIMIT_STORAGE_STOCKINBILL_EDIT;
					break;
				case (int) BillType.STOCKOUTBILL:
					result = Limit.LIMIT_STORAGE_STOCKOUTBILL_EDIT;
					break;
				case (int) BillType.StorageAllotBill:
					result = Limit.LIMIT_STORAGE_ALLOTBILL_EDIT;
					break;

				case (int) BillType.InvoiceBill: //销售发票
					result = Limit.LIMIT_INVOICE_SALEBILLEDIT;
					break;
				case (int) BillType.Buy_InvoiceBill: //采购发票
					result = Limit.LIMIT_INVOICE_BUYBILLEDIT;
					break;
				case (int) BillType.BuySeriesInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_EDIT;
					break;
				case (int) BillType.SalesSendPtypeInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_EDIT;
					break;
				case (int) BillType.AuditedSale_Resolve: //销售单（已审核）(转发发票)
					result = Limit.IMIT_AUDITEDSALEBILL__EDIT;
					break;
				case (int) BillType.GatheringBill: //收款
					result = Limit.LIMIT_GATHERING_EDIT;
					break;
				case (int) BillType.Gathering_Add:
					result = Limit.LIMIT_GATHERING_ADD_EDIT;
					break; 

				case (int) BillType.Gathering_Reduce: //应收下转预收
					result = Limit.LIMIT_GATHERING_REDUCE_EDIT;
					break;
				case (int) BillType.PayBill: //付款
					result = Limit.LIMIT_PAY_EDIT;
					break;
				case (int) BillType.Pay_Add:
					result = Limit.LIMIT_PAY_ADD_EDIT;
					break;
				case (int) BillType.Pay_Reduce: //应付下转预收
					result = Limit.LIMIT_PAY_REDUCE_EDIT;
					break;
				case (int) BillType.Pregather_Add: //预收
					result = Limit.LIMIT_PREGATHER_EDIT;
					break;
				case (int) BillType.Prepay_Add: //预付
					result = Limit.LIMIT_PREPAY_EDIT;
					break;
				case (int) BillType.Demdcut: //增减款
					result = Limit.LIMIT_ADVANTAGE_EDIT;
					break;
				case (int) BillType.Demdcut_Apply: //增减款申请
					result = Limit.LIMIT_ADVANTAGE_GET_VCH_EDIT;
					break;
				case (int) BillType.Price_Protect: //保价款
					result = Limit.LIMIT_PRICEPROTECT_EDIT;
					break;
				case (int) BillType.Price_Protect_Apply: //保价款申请
					result = Limit.LIMIT_PRICEPROTECT_GET_EDIT;
					break;
				case (int) BillType.Bill_Expense: //费用申请
					result = Limit.LIMIT_EXPENSE_EDIT;
					break;
				case (int) BillType.Cash_Expense: //费用支出凭证
					result = Limit.LIMIT_CASH_EXPENSE_EDIT;
					break;
				case (int) BillType.Money_Change: //对象转换申请
					result = Limit.LIMIT_MONEY_CHANGE_EDIT;
					break;
				case (int) BillType.Other_Income: //其它收入凭证
					result = Limit.LIMIT_OTHER_INCOME_EDIT;
					break;

				case (int) BillType.ExpenseHappenVouchType: //费用记账
					result = Limit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_EDIT;
					break;
				case (int) BillType.ExpenseAllocateVouchType: //费用摊销
					result = Limit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_EDIT;
					break;
				case (int) BillType.FixedBuyVouchType: //购置
					result = Limit.LIMIT_FIXED_BUY_VCHTYPE_EDIT;
					break;
				case (int) BillType.FixedSaleVouchType: //出售
					result = Limit.LIMIT_FIXED_SALE_VCHTYPE_EDIT;
					break;
				case (int) BillType.FixedDepreciationVouchType: //折旧
					result = Limit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_EDIT;
					break;
				case (int) BillType.ChangePriceBill: //卡片单价调整
					result = Limit.LIMIT_CHANGE_PRICE_VCHTYPE_EDIT;
					break;
				case (int) BillType.AccountCreditVouchType: //对账单
					result = Limit.LIMIT_ACCOUNT_CREDENCE_EDIT;
					break;
				case (int) BillType.BuyShareFeeBill: //采购返利
					result = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_EDIT;
					break;
				case (int) BillType.SalesShareFeeBill: //销售返利
					result = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_EDIT;
					break;
				case (int) BillType.EngageBillType: //维修预约
					result = Limit.LIMIT_WX_ENGAGE_BILL_EDIT;
					break;
				case (int) BillType.selfBillType: //维修单
					result = Limit.LIMIT_WX_SELF_BILL_EDIT;
					break;
				case (int) BillType.getBackBillType: //维修提车单
					result = Limit.LIMIT_WX_GETBACK_BILL_EDIT;
					break;
				case (int) BillType.replaceBillType: //外协维修领料单
					result = Limit.LIMIT_WX_REPLACE_BILL_EDIT;
					break;
				case (int) BillType.sendBillType: //外协维修送修单
					result = Limit.LIMIT_WX_SEND_BILL_EDIT;
					break;
				case (int) BillType.sendBackBillType: //外协送修退回单
					result = Limit.LIMIT_WX_SENDBACK_BILL_EDIT;
					break;
				case (int) BillType.callBillType: //维修收车单
					result = Limit.LIMIT_WX_CALL_BILL_EDIT;
					break;
				case (int) BillType.gotoBillType: //维修送车单
					result = Limit.LIMIT_WX_GOTO_BILL_EDIT;
					break;
				case (int) BillType.inBillType: //维修养护领料单
					result = Limit.LIMIT_WX_IN_BILL_EDIT;
					break;
				case (int) BillType.outBillType: //维修养护退料单
					result = Limit.LIMIT_WX_OUT_BILL_EDIT;
					break;
				case (int) BillType.moveBillType: //维修调度单
					result = Limit.LIMIT_WX_MOVE_BILL_EDIT;
					break;
				case (int) BillType.QP_CENTWORTHCHANGE: //积分商品兑换单
					result = Limit.LIMIT_QP_CENTCHANGE_BILL_EDIT;
					break;
				case (int) BillType.QP_VIPCZ: //会员充值
					result = Limit.LIMIT_QP_VIPCZ_BILL_EDIT;
					break;
				case (int) BillType.FixedAddBillType: //增资单
					result = Limit.LIMIT_FIXED_ADDBILL_EDIT;
					break;
				case (int) BillType.FixedReduceBillType: //减资单
					result = Limit.LIMIT_FIXED_REDUCEBILL_EDIT;
					break;
				case (int) BillType.FixedDepreciationBillType: //折损单
					result = Limit.LIMIT_FIXED_DEPRECIATIONBILL_EDIT;
					break;
				case (int) BillType.CouponBackBillType: //优惠券退回
					result = Limit.LIMIT_COUPON_BACKBILL_MODIFY;
					break;
				case (int) BillType.BatchStoredBillType:  //批量储值单
					result = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_MODIFY;
					break;
				case (int) BillType.MOVEMONEYBILL:  //资金互转
					result = Limit.LIMIT_TELLER_FUNDSMOVEBILL_MODIFY;
					break;
				case (int) BillType.CouponInBillType: //优惠券入库
					result = Limit.LIMIT_COUPON_INBILL_MODIFY;
					break;
				case (int) BillType.CouponOutBillType: //优惠券出库
					result = Limit.LIMIT_COUPON_OUTBILL_MODIFY;
					break;
				case (int) BillType.CouponAllotBillType: //优惠券调拨
					result = Limit.LIMIT_COUPON_ALLOTBILL_MODIFY;
					break;
			}
			return result;
		}

		/// <summary>
		/// 设置查询权限去向
		/// </summary>
		public static bool GetDraftQueryLimit(int billtype) {
			// Query permission by bill type. As with editing, types without a case here return
			// true.
			bool result = true;
			switch (billtype) {
				case (int) BillType.QuoteAskBillType: //销售订单
					result = Limit.LIMIT_SALEORDER_QUERY;
					break;
				case (int) BillType.PriceResponseType: //调价答复
					result = Limit.LIMIT_PRICERESPONSE_QUERY;
					break;
				case (int) BillType.RetailSaleBill: //零售开单
					result = Limit.LIMIT_RETAILSALE_QUERY;
					break;
				case (int) BillType.SaleBillType: //销售录入
					result = Limit.LIMIT_SALE_QUERY;
					break;
				case (int) BillType.SalesReturnBillType: //销售退货
					result = Limit.LIMIT_SALE_BACK_QUERY;
					break;
				case (int) BillType.SaleReplaceType: //销售换货
					result = Limit.LIMIT_SALE_GOODSEXCHANGE_QUERY;
					break;
				case (int) BillType.DeliverGoodsType: //送货
					result = Limit.LIMIT_GIVE_QUERY;
					break;
				case (int) BillType.CommissionSaleSendBill: //委销发货
					result = Limit.LIMIT_COMMISSION_SALE_SEND_QUERY;
					break;
				case (int) BillType.CommissionSaleBackBill: //委销退货
					result = Limit.LIMIT_COMMISSION_SALE_BACK_QUERY;
					break;
				case (int) BillType.CommissionSaleChangePriceBill: //委销调价
					result = Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_QUERY;
					break;
				case (int) BillType.CommissionSaleGatheringBill: //委销核对
					result = Limit.LIMIT_COMMISSION_SALE_GATHERING_QUERY;
					break;
				case (int) BillType.CombinationProductSetBill:
					result = Limit.LIMIT_COMBSET_ORDERBILL_QUERY;
					break;
				case (int) BillType.RetailSaleBackBill: //零售退货
					result = Limit.LIMIT_RETAILSALEBACK_QUERY;
					break;
				case (int) BillType.CombSetOutOrderType: //套装出库凭证
					result = Limit.LIMIT_COMBINATION_PRODUCT_SETBILL_QUERY;
					break;
				case (int) BillType.CombSetReturnOrderType: //套装入库凭证
					result = Limit.LIMIT_COMBSET_RETURNORDERBILL_QUERY;
					break;
				case (int) BillType.SaleSendPtypeOutBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY;
					break;
				case (int) BillType.SaleSendPtypeBackBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY;
					break;


				case (int) BillType.BuyRequestBillType: //采购申请单
					result = Limit.LIMIT_BUYREQUEST_BILL_QUERY;
					break;
				case (int) BillType.PriceQueryBillType: //询价单
					result = Limit.LIMIT_PRICEQUERYBILL_QUERY;
					break;
				case (int) BillType.BuyOrderBillType: //采购订单
					result = Limit.LIMIT_BUYORDER_QUERY;
					break;
				case (int) BillType.PurchaseBillType: //采购录入
					result = Limit.LIMIT_BUY_VCHTYPE_QUERY;
					break;
				case (int) BillType.PurchaseReturnBillType: //采购退货
					result = Limit.LIMIT_BUY_BACK_QUERY;
					break;
				case (int) BillType.PurchaseReplaceType: //采购换货
					result = Limit.LIMIT_BUY_GOODSEXCHANGE_QUERY;
					break;
				case (int) BillType.ReceiveGoodsType: //验货
					result = Limit.LIMIT_GIVEME_QUERY;
					break;
				case (int) BillType.CommissionPurchaseSendBill: //委购发货
					result = Limit.LIMIT_COMMISSION_BUY_SEND_QUERY;
					break;
				case (int) BillType.CommissionPurchaseBackBill: //委购退货
					result = Limit.LIMIT_COMMISSION_BUY_BACK_QUERY;
					break;
				case (int) BillType.CommissionPurchaseChangePriceBill: //委购调价
					result = Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_QUERY;
					break;
				case (int) BillType.CommissionPurchaseGatheringBill: //委购核对
					result = Limit.LIMIT_COMMISSION_BUY_GATHERING_QUERY;
					break;
				case (int) BillType.BuyTempesStorageBill:
					result = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY;
					break;
				case (int) BillType.BuyTempesBackBill:
					result = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_QUERY;
					break;
				case (int) BillType.StockAllot: //门店调拨
					result = Limit.LIMIT_ALLOTBILL_QUERY;
					break;
				case (int) BillType.PriceAllot: //差价调拨
					result = Limit.LIMIT_PRICE_ALLOT_QUERY;
					break;
				case (int) BillType.StypeAllotOut: //门店调拨出库
					result = Limit.LIMIT_STYPE_ALLOTOUT_QUERY;
					break;
				case (int) BillType.StypeAllotIn: //门店调拨入库
					result = Limit.LIMIT_STYPE_ALLOTIN_QUERY;
					break;
				case (int) BillType.BillOtherOut: //报损单
					result = Limit.LIMIT_LOSE_QUERY;
					break;
				case (int) BillType.BillOtherIn: //报溢单
					result = Limit.LIMIT_GET_QUERY;
					break;
				case (int) BillType.StockBorrow: //借入单
					result = Limit.LIMIT_LEND_QUERY;
					break;
				case (int) BillType.StockReturn: //归还单
					result = Limit.LIMIT_BORROW_QUERY;
					break;
				case (int) BillType.StockBackBorrow:
					result = Limit.LIMIT_LENDBACK_QUERY;
					break;
				case (int) BillType.StockBackReturn:
					result = Limit.LIMIT_BORROWBACK_QUERY;
					break;
				case (int) BillType.CombSetType: //组装凭证
					result = Limit.LIMIT_PRODUCT_QUERY;
					break;
				case (int) BillType.SerialedivilleType: //序列号分拆
					result = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_QUERY;
					break;
				case (int) BillType.BillOtherInAssetValue: //成本调整凭证
					result = Limit.LIMIT_OTHERINBILLL_QUERY;
					break;
				
				case (int) BillType.StockAssetValueReduce:
					result = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_QUERY;
					break;

				case (int) BillType.StockUpShelves:
					result = Limit.LIMIT_STOCK_UPSHELVES_QUERY;
					break;
				case (int) BillType.StockPicking:
					result = Limit.LIMIT_STOCK_PICKING_QUERY;
					break;
				case (int) BillType.StockDistribution:
					result = Limit.LIMIT_STOCK_DISTRIBUTION_QUERY;
					break;

				case (int) BillType.InvoiceBill: //销售发票
					result = Limit.LIMIT_INVOICE_SALEBILLQUERY;
					break;
				case (int) BillType.Buy_InvoiceBill: //采购发票
					result = Limit.LIMIT_INVOICE_BUYBILLQUERY;
					break;
				case (int) BillType.BuySeriesInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_QUERY;
					break;
				case (int) BillType.SalesSendPtypeInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_QUERY;
					break;
				case (int) BillType.GatheringBill: //收款
					result = Limit.LIMIT_GATHERING_QUERY;
					break;
				case (int) BillType.Gathering_Add:
					result = Limit.LIMIT_GATHERING_ADD_QUERY;
					break;

				case (int) BillType.Gathering_Reduce: //应收下转预收
					result = Limit.LIMIT_GATHERING_REDUCE_QUERY;
					break;
				case (int) BillType.PayBill: //付款
					result = Limit.LIMIT_PAY_QUERY;
					break;
				case (int) BillType.Pay_Add:
					result = Limit.LIMIT_PAY_ADD_QUERY;
					break;
				case (int) BillType.Pay_Reduce: //应付下转预收
					result = Limit.LIMIT_PAY_REDUCE_QUERY;
					break;
				case (int) BillType.Pregather_Add: //预收
					result = Limit.LIMIT_PREGATHER_QUERY;
					break;
				case (int) BillType.Prepay_Add: //预付
					result = Limit.LIMIT_PREPAY_QUERY;
					break;
				case (int) BillType.Demdcut: //增减款
					result = Limit.LIMIT_ADVANTAGE_QUERY;
					break;
				case (int) BillType.Demdcut_Apply: //增减款申请
					result = Limit.LIMIT_ADVANTAGE_GET_VCH_QUERY;
					break;
				case (int) BillType.Price_Protect: //保价款
					result = Limit.LIMIT_PRICEPROTECT_QUERY;
					break;
				case (int) BillType.Price_Protect_Apply: //保价款申请
					result = Limit.LIMIT_PRICEPROTECT_GET_QUERY;
					break;
				case (int) BillType.Bill_Expense: //费用申请
					result = Limit.LIMIT_EXPENSE_QUERY;
					break;
				case (int) BillType.Cash_Expense: //费用支出凭证
					result = Limit.LIMIT_CASH_EXPENSE_QUERY;
					break;
				case (int) BillType.Money_Change: //对象转换申请
					result = Limit.LIMIT_MONEY_CHANGE_QUERY;
					break;
				case (int) BillType.Other_Income: //其它收入凭证
					result = Limit.LIMIT_OTHER_INCOME_QUERY;
					break;


				case (int) BillType.ExpenseHappenVouchType: //费用记账
					result = Limit.LIMIT_EXPENSE_HAPPEN_VCHTYPE_QUERY;
					break;
				case (int) BillType.ExpenseAllocateVouchType: //费用摊销
					result = Limit.LIMIT_EXPENSE_ALLOCATE_VCHTYPE_QUERY;
					break;
				case (int) BillType.FixedBuyVouchType: //购置
					result = Limit.LIMIT_FIXED_BUY_VCHTYPE_QUERY;
					break;
				case (int) BillType.FixedSaleVouchType: //出售
					result = Limit.LIMIT_FIXED_SALE_VCHTYPE_QUERY;
					break;
				case (int) BillType.FixedDepreciationVouchType: //折旧
					result = Limit.LIMIT_FIXED_DEPRECIATION_VCHTYPE_QUERY;
					break;
				case (int) BillType.ChangePriceBill: //卡片单价调整
					result = Limit.LIMIT_CHANGE_PRICE_VCHTYPE_QUERY;
					break;
				case (int) BillType.AccountCreditVouchType: //对账单
					result = Limit.LIMIT_ACCOUNT_CREDENCE_QUERY;
					break;
				case (int) BillType.BuyShareFeeBill: //采购返利
					result = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_QUERY;
					break;
				case (int) BillType.SalesShareFeeBill: //销售返利
					result = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_QUERY;
					break;
				case (int) BillType.EngageBillType: //维修预约
					result = Limit.LIMIT_WX_ENGAGE_BILL_QUERY;
					break;
				case (int) BillType.selfBillType: //维修单
					result = Limit.LIMIT_WX_SELF_BILL_QUERY;
					break;
				case (int) BillType.getBackBillType: //维修提车单
					result = Limit.LIMIT_WX_GETBACK_BILL_QUERY;
					break;
				case (int) BillType.replaceBillType: //外协维修领料单
					result = Limit.LIMIT_WX_REPLACE_BILL_QUERY;
					break;
				case (int) BillType.sendBillType: //外协维修送修单
					result = Limit.LIMIT_WX_SEND_BILL_QUERY;
					break;
				case (int) BillType.sendBackBillType: //外协送修退回单
					result = Limit.LIMIT_WX_SENDBACK_BILL_QUERY;
					break;
				case (int) BillType.callBillType: //维修收车单
					result = Limit.LIMIT_WX_CALL_BILL_QUERY;
					break;
				case (int) BillType.gotoBillType: //维修送车单
					result = Limit.LIMIT_WX_GOTO_BILL_QUERY;
					break;
				case (int) BillType.inBillType: //维修养护领料单
					result = Limit.LIMIT_WX_IN_BILL_QUERY;
					break;
				case (int) BillType.outBillType: //维修养护退料单
					result = Limit.LIMIT_WX_OUT_BILL_QUERY;
					break;
				case (int) BillType.moveBillType: //维修调度单
					result = Limit.LIMIT_WX_MOVE_BILL_QUERY;
					break;
				case (int) BillType.QP_CENTWORTHCHANGE: //积分兑换单
					result = Limit.LIMIT_QP_CENTCHANGE_BILL_QUERY;
					break;
				case (int) BillType.QP_VIPCZ: //会员充值
					result = Limit.LIMIT_QP_VIPCZ_BILL_QUERY;
					break;
				case (int) BillType.BatchStoredBillType:  //批量储值单
					result = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_VIEW;
					break;
				case (int) BillType.FixedAddBillType: //增资单
					result = Limit.LIMIT_FIXED_ADDBILL_QUERY;
					break;
				case (int) BillType.FixedReduceBillType: //减资单
					result = Limit.LIMIT_FIXED_REDUCEBILL_QUERY;
					break;
				case (int) BillType.FixedDepreciationBillType: //折损单
					result = Limit.LIMIT_FIXED_DEPRECIATIONBILL_QUERY;
					break;
				case (int) BillType.CouponBackBillType: //优惠券退回
					result = Limit.LIMIT_COUPON_BACKBILL_QUERY;
					break;
				case (int) BillType.CouponInBillType: //优惠券入库
					result = Limit.LIMIT_COUPON_INBILL_QUERY;
					break;
				case (int) BillType.CouponOutBillType: //优惠券出库
					result = Limit.LIMIT_COUPON_OUTBILL_QUERY;
					break;
				case (int) BillType.CouponAllotBillType: //优惠券调拨
					result = Limit.LIMIT_COUPON_ALLOTBILL_QUERY;
					break;
			}
			return result;
		}

		/// <summary>
		/// 设置审核权限去向
		/// </summary>
		public static bool GetVchPassLimit(int billtype) {
			// Audit (pass) permission by bill type. Types without a case here return true.
			bool result = true;
			switch (billtype) {
				case (int) BillType.SaleBillType:
					result = Limit.LIMIT_SALE_VCHPASS;
					break;
				case (int) BillType.CombSetOutOrderType:
					result = Limit.LIMIT_COMBSET_OUTORDERBILL_PASS;
					break;
				case (int) BillType.SalesReturnBillType:
					result = Limit.LIMIT_SALE_BACK_VCHPASS;
					break;
				case (int) BillType.CombSetReturnOrderType:
					result = Limit.LIMIT_COMBSET_RETURNORDERBILL_PASS;
					break;
				case (int) BillType.PurchaseBillType:
					result = Limit.LIMIT_BUY_VCHPASS;
					break;
				case (int) BillType.PurchaseReturnBillType:
					result = Limit.LIMIT_BUY_BACK_VCHPASS;
					break;
				case (int) BillType.StockAllot:
					result = Limit.LIMIT_ALLOT_VCHPASS;
					break;
				case (int) BillType.PriceAllot:
					result = Limit.LIMIT_PRICE_ALLOT_VCHPASS;
					break;
				case (int) BillType.BillOtherOut:
					result = Limit.LIMIT_LOSE_VCHPASS;
					break;
				case (int) BillType.BillOtherIn:
					result = Limit.LIMIT_GET_VCHPASS;
					break;
				case (int) BillType.CombSetType:
					result = Limit.LIMIT_PRODUCT_VCHPASS;
					break;
				case (int) BillType.StockReturn:
					result = Limit.LIMIT_STOCKBILL_BORROW_PASS;
					break;
				case (int) BillType.StockBackReturn:
					result = Limit.LIMIT_STOCKBILL_BORROWBACK_PASS;
					break;
				case (int) BillType.GatheringBill:
					result = Limit.LIMIT_GATHERING_VCHPASS;
					break;
				case (int) BillType.PayBill:
					result = Limit.LIMIT_PAY_VCHPASS;
					break;
				case (int) BillType.Bill_Expense:
					result = Limit.LIMIT_EXPENSE_VCHPASS;
					break;
				case (int) BillType.Money_Change:
					result = Limit.LIMIT_MONEY_CHANGE_VCHPASS;
					break;
				case (int) BillType.ExpenseHappenVouchType:
					result = Limit.LIMIT_EXPENSE_HAPPEN_VCHPASS;
					break;
				case (int) BillType.ExpenseAllocateVouchType:
					result = Limit.LIMIT_EXPENSE_ALLOCATE_VCHPASS;
					break;
				case (int) BillType.FixedDepreciationVouchType:
					result = Limit.LIMIT_FIXED_DEPRECIATION_VCHPASS;
					break;
				case (int) BillType.ChangePriceBill:
					result = Limit.LIMIT_CHANGE_PRICE_VCHPASS;
					break;
				case (int) BillType.StypeAllotOut:
					result = Limit.STYPE_ALLOTOUT_VCHTYPE_VCHPASS;
					break;
				case (int) BillType.StypeAllotIn:
					result = Limit.STYPE_ALLOTIN_VCHTYPE_VCHPASS;
					break;
				case (int) BillType.SerialedivilleType:
					result = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS;
					break;
				case (int) BillType.BillOtherInAssetValue: 
					result = Limit.LIMIT_OTHERINBILLL_VCHTYPE_VCHPASS;
					break;
				
				case (int) BillType.StockAssetValueReduce:
					result = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_VCHPASS;
					break;
				
				case (int) BillType.StockBorrow:
					result = Limit.LIMIT_STOCKBILL_LEND_PASS;
					break;
				case (int) BillType.StockBackBorrow:
					result = Limit.LIMIT_STOCKBILL_LENDBACK_PASS;
					break;
				case (int) BillType.StockUpShelves:
					result = Limit.LIMIT_STOCK_UPSHELVES_VCHPASS;
					break;
				case (int) BillType.StockPicking:
					result = Limit.LIMIT_STOCK_PICKING_VCHPASS;
					break;
				case (int) BillType.StockDistribution:
					result = Limit.LIMIT_STOCK_DISTRIBUTION_VCHPASS;
					break;
				case (int) BillType.STOCKINBILL:
					result = Limit.LIMIT_STORAGE_STOCKINBILL_VCHPASS;
					break;
				case (int) BillType.STOCKOUTBILL:
					result = Limit.LIMIT_STORAGE_STOCKOUTBILL_VCHPASS;
					break;
				case (int) BillType.StorageAllotBill:
					result = Limit.LIMIT_STORAGE_ALLOTBILL_VCHPASS;
					break;

				case (int) BillType.PurchaseReplaceType:
					result = Limit.LIMIT_BUY_GOODSEXCHANGE_PASS;
					break;
				case (int) BillType.DeliverGoodsType:
					result = Limit.LIMIT_GIVE_VCHPASS;
					break;
				case (int) BillType.ReceiveGoodsType:
					result = Limit.LIMIT_GIVEME_VCHPASS;
					break;
				case (int) BillType.CommissionSaleSendBill:
					result = Limit.LIMIT_COMMISSION_SALE_SEND_VCHPASS;
					break;

				case (int) BillType.CommissionSaleBackBill:
					result = Limit.LIMIT_COMMISSION_SALE_BACK_VCHPASS;
					break;

				case (int) BillType.CommissionSaleChangePriceBill:
					result = Limit.LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHPASS;
					break;

				case (int) BillType.CommissionSaleGatheringBill:
					result = Limit.LIMIT_COMMISSION_SALE_GATHERING_VCHPASS;
					break;

				case (int) BillType.RetailSaleBill:
					result = Limit.LIMIT_RETAILSALE_VCHPASS;
					break;

				case (int) BillType.RetailSaleBackBill:
					result = Limit.LIMIT_RETAILSALEBACK_PASS;
					break;

				case (int) BillType.SaleSendPtypeOutBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_PASS;
					break;

				case (int) BillType.SaleSendPtypeBackBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_PASS;
					break;

				case (int) BillType.SaleReplaceType:
					result = Limit.LIMIT_SALE_GOODSEXCHANGE_PASS;
					break;

				case (int) BillType.CommissionPurchaseSendBill:
					result = Limit.LIMIT_COMMISSION_BUY_SEND_VCHPASS;
					break;

				case (int) BillType.CommissionPurchaseBackBill:
					result = Limit.LIMIT_COMMISSION_BUY_BACK_VCHPASS;
					break;

				case (int) BillType.CommissionPurchaseChangePriceBill:
					result = Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS;
					break;

				case (int) BillType.CommissionPurchaseGatheringBill:
					result = Limit.LIMIT_COMMISSION_BUY_GATHERING_VCHPASS;
					break;

				case (int) BillType.BuyTempesStorageBill:
					result = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_PASS;
					break;

				case (int) BillType.BuyTempesBackBill:
					result = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_PASS;
					break;

				case (int) BillType.Gathering_Add:
					result = Limit.LIMIT_GATHERING_ADD_VCHPASS;
					break;

				case (int) BillType.Gathering_Reduce:
					result = Limit.LIMIT_GATHERING_REDUCE_VCHPASS;
					break;

				case (int) BillType.Pay_Add:
					result = Limit.LIMIT_PAY_ADD_VCHPASS;
					break;

				case (int) BillType.Pay_Reduce:
					result = Limit.LIMIT_PAY_REDUCE_VCHPASS;
					break;

				case (int) BillType.Pregather_Add:
					result = Limit.PREGATHER_VCHTYPE_VCHPASS;
					break;

				case (int) BillType.Prepay_Add:
					result = Limit.PREPAY_VCHTYPE_VCHPASS;
					break;

				case (int) BillType.Demdcut:
					result = Limit.LIMIT_ADVANTAGE_VCHPASS;
					break;

				case (int) BillType.Demdcut_Apply:
					result = Limit.LIMIT_ADVANTAGE_GET_VCHPASS;
					break;

				case (int) BillType.Price_Protect:
					result = Limit.LIMIT_PRICEPROTECT_VCHPASS;
					break;

				case (int) BillType.Price_Protect_Apply:
					result = Limit.LIMIT_GETPRICEPROTECT_VCHPASS;
					break;
				case (int) BillType.BuySeriesInvoiceBill: //采购发票
					result = Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_PASS;
					break;
				case (int) BillType.SalesSendPtypeInvoiceBill: //销售发票
					result = Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_PASS;
					break;
				case (int) BillType.AuditedSale_Resolve: //销售单（已审核）(转发发票)
					result = Limit.LIMIT_AUDITEDSALEBILL_PASS;
					break;
				case (int) BillType.Cash_Expense: //费用支出凭证
					result = Limit.LIMIT_CASH_EXPENSE_VCHPASS;
					break;
				case (int) BillType.Other_Income: //其它收入凭证
					result = Limit.LIMIT_OTHER_INCOME_VCHPASS;
					break;
				case (int) BillType.FixedBuyVouchType: //购置
					result = Limit.LIMIT_FIXED_BUY_VCHPASS;
					break;
				case (int) BillType.FixedSaleVouchType: //出售
					result = Limit.LIMIT_FIXED_SALE_VCHPASS;
					break;
				case (int) BillType.AccountCreditVouchType: //对账单
					result = Limit.LIMIT_ACCOUNT_CREDENCE_VCHPASS;
					break;
				case (int) BillType.BuyShareFeeBill: //采购返帐单
					result = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS;
					break;
				case (int) BillType.SalesShareFeeBill: //销售返利单
					result = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_VCHPASS;
					break;
				case (int) BillType.EngageBillType: //维修预约
					result = Limit.LIMIT_WX_ENGAGE_BILL_VCHPASS;
					break;
				case (int) BillType.selfBillType: //维修单
					result = Limit.LIMIT_WX_SELF_BILL_VCHPASS;
					break;
				case (int) BillType.getBackBillType: //维修提车单
					result = Limit.LIMIT_WX_GETBACK_BILL_VCHPASS;
					break;
				case (int) BillType.replaceBillType: //外协维修领料单
					result = Limit.LIMIT_WX_REPLACE_BILL_VCHPASS;
					break;
				case (int) BillType.sendBillType: //外协维修送修单
					result = Limit.LIMIT_WX_SEND_BILL_VCHPASS;
					break;
				case (int) BillType.sendBackBillType: //外协送修退回单
					result = Limit.LIMIT_WX_SENDBACK_BILL_VCHPASS;
					break;
				case (int) BillType.callBillType: //维修收车单
					result = Limit.LIMIT_WX_CALL_BILL_VCHPASS;
					break;
				case (int) BillType.gotoBillType: //维修送车单
					result = Limit.LIMIT_WX_GOTO_BILL_VCHPASS;
					break;
				case (int) BillType.inBillType: //维修养护领料单
					result = Limit.LIMIT_WX_IN_BILL_VCHPASS;
					break;
				case (int) BillType.outBillType: //维修养护退料单
					result = Limit.LIMIT_WX_OUT_BILL_VCHPASS;
					break;
				case (int) BillType.moveBillType: //维修调度单
					result = Limit.LIMIT_WX_MOVE_BILL_VCHPASS;
					break;
				case (int) BillType.QP_VIPCZ:
					result = Limit.LIMIT_QP_VIPCZ_BILL;
					break;
				case (int) BillType.QP_CENTWORTHCHANGE:
					result = Limit.LIMIT_QP_CENTCHANGE_VCHPASS;
					break;
				case (int) BillType.BatchStoredBillType:
					result = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_PASS;
					break;
				case (int) BillType.FixedAddBillType: //增资单
					result = Limit.LIMIT_FIXED_ADDBILL_PASS;
					break;
				case (int) BillType.FixedReduceBillType: //减资单
					result = Limit.LIMIT_FIXED_REDUCEBILL_PASS;
					break;
				case (int) BillType.FixedDepreciationBillType: //折损单
					result = Limit.LIMIT_FIXED_DEPRECIATIONBILL_PASS;
					break;
				case (int) BillType.CouponBackBillType: //优惠券退回
					result = Limit.LIMIT_COUPON_BACKBILL_VCHPASS;
					break;
				case (int) BillType.CouponInBillType: //优惠券入库
					result = Limit.LIMIT_COUPON_INBILL_VCHPASS;
					break;
				case (int) BillType.CouponOutBillType: //优惠券出库
					result = Limit.LIMIT_COUPON_OUTBILL_VCHPASS;
					break;
				case (int) BillType.CouponAllotBillType: //优惠券调拨
					result = Limit.LIMIT_COUPON_ALLOTBILL_VCHPASS;
					break;
			}
			return result;
		}

		/// <summary>
		/// 设置调入权限去向
		/// </summary>
		public static bool GetLoadBillLimit(int billtype) {
			// Permission to load an audited bill of this type. Types without a case here return
			// true.
			bool result = true;
			switch (billtype) {
				case (int) BillType.RetailSaleBill: //零售销售
					result = Limit.LIMIT_LOAD_AUDITBILL_RETAILSALE_VCHTYPE;
					break;
				case (int) BillType.SaleBillType: //销售录入
					result = Limit.LIMIT_LOAD_AUDITBILL_SALE_VCHTYPE;
					break;
				case (int) BillType.CombSetOutOrderType: //套装出库凭证
					result = Limit.LIMIT_COMBSET_OUTORDERBILL_SEARCH;
					break;
				case (int) BillType.CombSetReturnOrderType: //套装入库凭证
					result = Limit.LIMIT_COMBSET_RETURNORDERBILL_SEARCH;
					break;
				case (int) BillType.CombinationProductSetBill:
					result = Limit.LIMIT_COMBSET_ORDERBILL_SEARCH;
					break;
				case (int) BillType.SalesReturnBillType: //销售退货
					result = Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE;
					break;
				case (int) BillType.SaleReplaceType: //销售换货
					result = Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW;
					break;
				case (int) BillType.DeliverGoodsType: //送货
					result = Limit.LIMIT_LOAD_AUDITBILL_GIVE_VCHTYPE;
					break;
				case (int) BillType.CommissionSaleSendBill: //委销发货
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_SEND_VCHTYPE;
					break;
				case (int) BillType.CommissionSaleBackBill: //委销退货
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE;
					break;
				case (int) BillType.CommissionSaleChangePriceBill: //委销调价
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE;
					break;
				case (int) BillType.CommissionSaleGatheringBill: //委销核对
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_GATHERING_VCHTYPE;
					break;
				case (int) BillType.RetailSaleBackBill: //零售退货
					result = Limit.LIMIT_RETAILSALEBACK_SEARCH;
					break;
				case (int) BillType.SaleSendPtypeOutBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_SEARCH;
					break;
				case (int) BillType.SaleSendPtypeBackBill:
					result = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH;
					break;
				case (int) BillType.PurchaseBillType: //采购录入
					result = Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE;
					break;

				case (int) BillType.PurchaseReturnBillType: //采购退货
					result = Limit.LIMIT_LOAD_AUDITBILL_BUYBACK_VCHTYPE;
					break;
				case (int) BillType.PurchaseReplaceType: //采购换货
					result = Limit.LIMIT_BUY_GOODSEXCHANGE_VIEW;
					break;
				case (int) BillType.ReceiveGoodsType: //验货
					result = Limit.LIMIT_LOAD_AUDITBILL_GIVEME_VCHTYPE;
					break;
				case (int) BillType.CommissionPurchaseSendBill: //委购发货
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE;
					break;
				case (int) BillType.CommissionPurchaseBackBill: //委购退货
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_BACK_VCHTYPE;
					break;
				case (int) BillType.CommissionPurchaseChangePriceBill: //委购调价
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE;
					break;
				case (int) BillType.CommissionPurchaseGatheringBill: //委购核对
					result = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_GATHERING_VCHTYPE;
					break;
				case (int) BillType.BuyTempesStorageBill:
					result = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH;
					break;
				case (int) BillType.BuyTempesBackBill:
					result = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_SEARCH;
					break;
				case (int) BillType.StockAllot: //门店调拨
					result = Limit.LIMIT_LOAD_AUDITBILL_ALLOT_VCHTYPE;
					break;
				case (int) BillType.PriceAllot: //差价调拨
					result = Limit.LIMIT_LOAD_AUDITBILL_PRICE_ALLOT_VCHTYPE;
					break;
				case (int) BillType.StypeAllotOut: //门店调拨出库
					result = Limit.STYPE_ALLOTOUT_VCHTYPE_LOAD;
					break;

				case (int) BillType.StypeAllotIn: //门店调拨入库
					result = Limit.STYPE_ALLOTIN_VCHTYPE_LOAD;
					break;
				case (int) BillType.BillOtherOut: //报损单
					result = Limit.LIMIT_LOAD_AUDITBILL_LOSE_VCHTYPE;
					break;
				case (int) BillType.BillOtherIn: //报溢单
					result = Limit.LIMIT_LOAD_AUDITBILL_GET_VCHTYPE;
					break;
				case (int) BillType.CombSetType: //组装凭证
					result = Limit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE;
					break;
				case (int) BillType.SerialedivilleType: //序列号分拆
					result = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD;
					break;
				case (int) BillType.BillOtherInAssetValue: //成本调整凭证
					result = Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD;
					break;
				
				case (int) BillType.StockAssetValueReduce:
					result = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_LOAD;
					break;

				case (int) BillType.StockUpShelves:
					result = Limit.LIMIT_STOCK_UPSHELVES_LOAD;
					break;
				case (int) BillType.StockPicking:
					result = Limit.LIMIT_STOCK_PICKING_LOAD;
					break;
				case (int) BillType.StockDistribution:
					result = Limit.LIMIT_STOCK_DISTRIBUTION_LOAD;
					break;
				case (int) BillType.BuySeriesInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL_SEARCH;
					break;
				case (int) BillType.SalesSendPtypeInvoiceBill:
					result = Limit.LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL_SEARCH;
					break;

				case (int) BillType.GatheringBill: //收款
					result = Limit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE;
					break;
				case (int) BillType.Gathering_Add:
					result = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_ADD_VCHTYPE;
					break;
				case (int) BillType.Gathering_Reduce: //应收下转预收
					result = Limit.LIMIT_LOAD_AUDITBILL_GETMONEY_REDUCE_VCHTYPE;
					break;
				case (int) BillType.PayBill: //付款
					result = Limit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE;
					break;
				case (int) BillType.Pay_Add:
					result = Limit.LIMIT_LOAD_AUDITBILL_PUTMONEY_ADD_VCHTYPE;
					break;
				case (int) BillType.Pay_Reduce: //应付下转预收
					result = Limit.LIMIT_LOAD_AUDITBILL_PUTMONEY_REDUCE_VCHTYPE;
					break;
				case (int) BillType.Pregather_Add: //预收
					result = Limit.PREGATHER_VCHTYPE_LOAD;
					break;
				case (int) BillType.Prepay_Add: //预付
					result = Limit.PREPAY_VCHTYPE_LOAD;
					break;
				case (int) BillType.Demdcut: //增减款
					result = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_VCHTYPE;
					break;
				case (int) BillType.Demdcut_Apply: //增减款申请
					result = Limit.LIMIT_LOAD_AUDITBILL_ADVANTAGE_GET_VCHTYPE;
					break;
				case (int) BillType.Price_Protect: //保价款
					result = Limit.LIMIT_LOAD_AUDITBILL_PRICEPROTECT_VCHTYPE;
					break;
				case (int) BillType.Price_Protect_Apply: //保价款申请
					result = Limit.LIMIT_LOAD_AUDITBILL_GET_PRICEPROTECT_VCHTYPE;
					break;
				case (int) BillType.Bill_Expense: //费用申请
					result = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE;
					break;
				case (int) BillType.Cash_Expense: //费用支出凭证
					result = Limit.LIMIT_LOAD_AUDITBILL_CASH_EXPENSE_VCHTYPE;
					break;
				case (int) BillType.Money_Change: //对象转换申请
					result = Limit.LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE;
					break;
				case (int) BillType.Other_Income: //其它收入凭证
					result = Limit.LIMIT_LOAD_AUDITBILL_OTHER_INCOME_VCHTYPE;
					break;

				case (int) BillType.ExpenseHappenVouchType: //费用记账
					result = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_HAPPEN_VCHTYPE;
					break;
				case (int) BillType.ExpenseAllocateVouchType: //费用摊销
					result = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_ALLOCATE_VCHTYPE;
					break;
				case (int) BillType.FixedBuyVouchType: //购置
					result = Limit.LIMIT_LOAD_AUDITBILL_FIXED_BUY_VCHTYPE;
					break;
				case (int) BillType.FixedSaleVouchType: //出售
					result = Limit.LIMIT_LOAD_AUDITBILL_FIXED_SALE_VCHTYPE;
					break;
				case (int) BillType.FixedDepreciationVouchType: //折旧
					result = Limit.LIMIT_LOAD_AUDITBILL_FIXED_DEPRECIATION_VCHTYPE;
					break;
				case (int) BillType.ChangePriceBill: //卡片单价调整
					result = Limit.LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE;
					break;
				case (int) BillType.AccountCreditVouchType: //对账单
					result = Limit.LIMIT_LOAD_AUDITBILL_ACCOUNT_CREDENCE_VCHTYPE;
					break;
				case (int) BillType.BuyShareFeeBill: //采购返帐单
					result = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD;
					break;
				case (int) BillType.SalesShareFeeBill: //销售返利单
					result = Limit.LIMIT_SALESHAREFEEBILL_VCHTYPE_LOAD;
					break;
				case (int) BillType.EngageBillType: //维修预约
					result = Limit.LIMIT_WX_ENGAGE_BILL_LOAD;
					break;
				case (int) BillType.selfBillType: //维修单
					result = Limit.LIMIT_WX_SELF_BILL_LOAD;
					break;
				case (int) BillType.getBackBillType: //维修提车单
					result = Limit.LIMIT_WX_GETBACK_BILL_LOAD;
					break;
				case (int) BillType.replaceBillType: //外协维修领料单
					result = Limit.LIMIT_WX_REPLACE_BILL_LOAD;
					break;
				case (int) BillType.sendBillType: //外协维修送修单
					result = Limit.LIMIT_WX_SEND_BILL_LOAD;
					break;
				case (int) BillType.sendBackBillType: //外协送修退回单
					result = Limit.LIMIT_WX_SENDBACK_BILL_LOAD;
					break;
				case (int) BillType.callBillType: //维修收车单
					result = Limit.LIMIT_WX_CALL_BILL_LOAD;
					break;
				case (int) BillType.gotoBillType: //维修送车单
					result = Limit.LIMIT_WX_GOTO_BILL_LOAD;
					break;
				case (int) BillType.inBillType: //维修养护领料单
					result = Limit.LIMIT_WX_IN_BILL_LOAD;
					break;
				case (int) BillType.outBillType: //维修养护退料单
					result = Limit.LIMIT_WX_OUT_BILL_LOAD;
					break;
				case (int) BillType.moveBillType: //维修调度单
					result = Limit.LIMIT_WX_MOVE_BILL_LOAD;
					break;
				case (int) BillType.QP_CENTWORTHCHANGE: //积分兑换单
					result = Limit.LIMIT_QP_CENTCHANGE_LOAD;
					break;
				case (int) BillType.QP_VIPCZ: //会员充值
					result = Limit.LIMIT_QP_VIPCZ_LOAD;
					break;
				case (int) BillType.BatchStoredBillType:  //批量储值单
					result = Limit.LIMIT_MEMBERSHIP_BATCHSTOREDBILL_ACCESS;
					break;
				case (int) BillType.FixedAddBillType: //增资单
					result = Limit.LIMIT_FIXED_ADDBILL_SEARCHE;
					break;
				case (int) BillType.FixedReduceBillType: //减资单
					result = Limit.LIMIT_FIXED_REDUCEBILL_SEARCHE;
					break;
				case (int) BillType.FixedDepreciationBillType: //折损单
					result = Limit.LIMIT_FIXED_DEPRECIATIONBILL_SEARCHE;
					break;
			}
			return result;
		}

		/// <summary>
		/// btypeid is not read. A new empty HashObject is passed as the unit info, so no unit
		/// fields are available to the calculation.
		/// </summary>
		public static int? CalcAlertDay(string btypeid, object billdate, int billtype) {
			var btypeInfo = new HashObject();
			return CalcAlertDay(btypeInfo, billdate, billtype);
		}

		/// <summary>
		/// Returns the number of days to the due date, or null. Bill types in the first list use
		/// the payment-side keys and types in the second list use the receipt-side keys. Expense
		/// bills switch between the two. Any other type returns null. AuditedSale_Resolve is in
		/// both lists, and the first list is checked first.
		/// </summary>
		public static int? CalcAlertDay(IHashObject btypeInfo, object billdate, int billtype) {
			int? alertday = null;
			int[] advancebilltypes = new int[] {
				(int) BillType.PurchaseBillType,
				(int) BillType.PurchaseReturnBillType,
				(int) BillType.PurchaseReplaceType,
				(int) BillType.CommissionPurchaseGatheringBill,
				(int) BillType.Price_Protect_Apply,
				(int) BillType.Demdcut_Apply,
				(int) BillType.FixedBuyVouchType,
				(int) BillType.sendBackBillType,
				(int) BillType.Pay_Add,
				(int) BillType.Pay_Reduce,
				(int) BillType.BuySeriesInvoiceBill,
				(int) BillType.AuditedSale_Resolve,
				(int) BillType.FixedAddBillType};
			// Bill types whose days are counted with the receipt-side keys.
			int[] laterbilltypes = new int[] {
				(int) BillType.SaleBillType,
				(int) BillType.CombSetOutOrderType,
				(int) BillType.SalesReturnBillType,
				(int) BillType.CombSetReturnOrderType,
				(int) BillType.SaleReplaceType,
				(int) BillType.Demdcut,
				(int) BillType.Price_Protect,
				(int) BillType.CommissionSaleGatheringBill,
				(int) BillType.Other_Income,
				(int) BillType.FixedSaleVouchType,
				(int) BillType.getBackBillType,
				(int) BillType.replaceBillType,
				(int) BillType.gotoBillType,
				(int) BillType.Gathering_Add,
				(int) BillType.Gathering_Reduce,
				(int) BillType.QP_VIPCZ,
				(int) BillType.BatchStoredBillType,
				(int) BillType.SalesSendPtypeInvoiceBill,
				(int) BillType.AuditedSale_Resolve,
				(int) BillType.FixedReduceBillType
			};
			// isPayOrReceive only matters for expense bills. When true it sends them to the
			// receipt side.
			var isPayOrReceive = false;
			if (SysData.expensetoar == 1 && billtype == (int) BillType.Bill_Expense) {
				isPayOrReceive = true;
				//如果往来单位的往来类型中包含客户，那么属于收款的处理
				var code = string.Empty;
				// A typeid shorter than five characters leaves code empty, so the expense bill
				// stays on the receipt side.
				if (btypeInfo.GetValue<string>("typeid", string.Empty).Length >= 5)
					code = btypeInfo["typeid"].ToString().Substring(0, 5);
				// A unit typeid starting with "00002" puts the expense bill back on the payment
				// side. Without expensetoar 1, expense bills always use the payment side.
				if (code == "00002") {
					isPayOrReceive = false;
				}
			}

			// The payment list is checked first, so a type in both lists takes the payment side.
			if (advancebilltypes.ToList().Contains(billtype)
			    || (!isPayOrReceive && billtype == (int) BillType.Bill_Expense)) {
				return GetAlertDay(btypeInfo, billdate, true);
			}
			else if (laterbilltypes.ToList().Contains(billtype)
			         || (isPayOrReceive && billtype == (int) BillType.Bill_Expense)) {
				return GetAlertDay(btypeInfo, billdate, false);
			}

			return alertday;
		}

		/// <summary>
		/// isPay picks the payment keys (chkfkmonthday, fkmonthday, paymentltime) or the receipt
		/// keys (chkskmonthday, skmonthday, arlimittime). A null unit gives null.
		/// </summary>
		private static int? GetAlertDay(IHashObject btypeInfo, object billdate, bool isPay) {
			if (btypeInfo == null) return null;
			var monthDayKey = "chkfkmonthday";
			var dayKey = "fkmonthday";
			var limitedTimeKey = "paymentltime";
			// The receipt side swaps in the receipt keys. The calculation below is the same for
			// both sides.
			if (!isPay) {
				monthDayKey = "chkskmonthday";
				dayKey = "skmonthday";
				limitedTimeKey = "arlimittime";
			}

			// A month-day flag of 1 counts days to a fixed day of the month. Otherwise the unit's
			// credit term in days is returned as stored.
			if (btypeInfo.GetValue<int>(monthDayKey) == 1) {
				//按每月日期计算
				if (billdate == null) return null;
				// billdate is parsed from its text form, so any value whose ToString
				// DateTime.Parse accepts will do.
				var bDate = DateTime.Parse(billdate.ToString());
				// If the bill falls on or before the set day, the result is the gap in the same
				// month: set day 25 with the bill on the 10th gives 15, and on the 25th gives 0.
				if (bDate.Day <= btypeInfo.GetValue<int>(dayKey)) {
					//未超过当月设置日
					return btypeInfo.GetValue<int>(dayKey) - bDate.Day;
				}
				else {
					//超过设置日，当前月剩余天数+下个月设置日天数
					var monthall = DateTime.DaysInMonth(bDate.Year, bDate.Month);
					// If the bill is after the set day, the result is the rest of this month plus
					// the set day of next month. The 28th of a 31-day month with set day 25 gives
					// 31 − 28 + 25 = 28.
					return monthall - bDate.Day + btypeInfo.GetValue<int>(dayKey);
				}
			}
			else {
				//按往来单位默认信息-赊销（赊购）期限计算
				return btypeInfo.GetValue<int?>(limitedTimeKey, null) == 9999
					? null
					: btypeInfo.GetValue<int?>(limitedTimeKey, null);
			}
		}

		/// <summary>
		/// Buy-side preset price picker (type 1). The chosen price goes into curmsaleprice with its
		/// type name as the price source, CurmSalePriceChange recomputes the row, and onSuccess
		/// runs last.
		/// </summary>
		public static void SelecteBuyPrePriceType(DataGrid grid, GoodsBillUI ui, GridCalcRunnerNew computeHandler,
			Action<decimal, string> onSuccess = null)
		{
			SelectPriceType(grid, ui, computeHandler, 1, "预设进价选择", (selectedPrice, selectedPriceType) => {
				// The row is read again when Ok fires. The row selected at that moment is changed,
				// not the one selected when the picker opened.
				var row = grid.SelectedRowData;
				row["curmsaleprice"] = selectedPrice;
				row["pricesource"] = selectedPriceType;
				computeHandler.CurmSalePriceChange(row);
				grid.ModifyRowData(grid.SelectedRowIndex, row, true);
				if (onSuccess != null) {
					onSuccess.Invoke(selectedPrice, selectedPriceType);
				}
			});
		}

		/// <summary>
		/// Sale-side version (type 0) of the preset price picker, with the same write-back into
		/// curmsaleprice.
		/// </summary>
		public static void SelecteSalePrePriceType(DataGrid grid, GoodsBillUI ui, GridCalcRunnerNew computeHandler,
			Action<decimal, string> onSuccess = null) {
			SelectPriceType(grid, ui, computeHandler, 0, "预设售价选择", (selectedPrice, selectedPriceType) => {
				var row = grid.SelectedRowData;
				row["curmsaleprice"] = selectedPrice;
				row["pricesource"] = selectedPriceType;
				computeHandler.CurmSalePriceChange(row);
				grid.ModifyRowData(grid.SelectedRowIndex, row, true);
				if (onSuccess != null) {
					onSuccess.Invoke(selectedPrice, selectedPriceType);
				}
			});
		}
		/// <summary>
		/// Buy-side tax-inclusive picker. It writes curmtaxprice, adds the tax-inclusive suffix to
		/// the price source and recomputes with CurmTaxPriceChange.
		/// </summary>
		public static void SelecteBuyTaxPriceType(DataGrid grid, GoodsBillUI ui, GridCalcRunnerNew computeHandler,
													Action<decimal, string> onSuccess = null) {
			SelectPriceType(grid, ui, computeHandler, 1, "含税价格选择", (selectedPrice, selectedPriceType) => {
				var row = grid.SelectedRowData;
				row["curmtaxprice"] = selectedPrice;
				row["pricesource"] = selectedPriceType + "(含税)";
				computeHandler.CurmTaxPriceChange(row);
				grid.ModifyRowData(grid.SelectedRowIndex, row, true);
				if (onSuccess != null) {
					onSuccess.Invoke(selectedPrice, selectedPriceType);
				}
			});
		}
		/// <summary>
		/// Sale-side tax-inclusive picker (type 0), otherwise the same as the buy-side one.
		/// </summary>
		public static void SelecteSaleTaxPriceType(DataGrid grid, GoodsBillUI ui, GridCalcRunnerNew computeHandler,
													Action<decimal, string> onSuccess = null) {
			SelectPriceType(grid, ui, computeHandler, 0, "含税价格选择", (selectedPrice, selectedPriceType) => {
				var row = grid.SelectedRowData;
				row["curmtaxprice"] = selectedPrice;
				row["pricesource"] = selectedPriceType + "(含税)";
				computeHandler.CurmTaxPriceChange(row);
				grid.ModifyRowData(grid.SelectedRowIndex, row, true);
				if (onSuccess != null) {
					onSuccess.Invoke(selectedPrice, selectedPriceType);
				}
			});
		}
		/// <summary>
		/// Shared by the four pickers above. Page params are built from the selected row and the
		/// bill header, and onSuccess runs only when the picker is confirmed.
		/// </summary>
		private static void SelectPriceType(DataGrid grid, GoodsBillUI ui, GridCalcRunnerNew computeHandler, int type, string title, Action<decimal, string> onSuccess) {
			// Returns without opening anything when grid, ui or calculator is null, or when no row
			// is selected.
			if (grid == null || ui == null || computeHandler == null) return;
			var row = grid.SelectedRowData;
			if (row == null) return;
			var action = ObjectFactory.Create<PriceTypeSelectAction>(typeof(PriceTypeSelectAction));
			action.PageParams["title"] = title;
			action.PageParams["type"] = type;
			action.PageParams["ptypeid"] = row["typeid"]; 
			action.PageParams["stypeid"] = ui.Subsite != null ? ui.Subsite.Value : "00000";
			// A row without munitrate sends a rate of 1. A missing munitid sends -1.
			action.PageParams["munitrate"] = (row.ContainsKey("munitrate")
				? row.GetValue<decimal>("munitrate")
				: 1M);
			action.PageParams["cid"] = ui.Currency != null ? ui.Currency.Value : null;
			// ExchangeRate is read without a null check, so the form must have that control.
			action.PageParams["rate"] = ui.ExchangeRate.Text;
			action.PageParams["munitid"] = row.GetValue<int>("munitid", -1);
			action.PageParams["btypeid"] = ui.Denominated != null ? ui.Denominated.Value : null;
			action.PageParams["dealbtypeid"] = ui.Btype != null ? ui.Btype.Value : null;
			action.PageParams["billtype"] = (int)ui.BillType;
			action.PageParams["ktypeid"] = ui.stockEdit != null
												? ui.stockEdit.Value
												: ui.stockOutEdit != null ? ui.stockOutEdit.Value : null;
			action.PageParams["etypeid"] = ui.Employee != null ? ui.Employee.Value : null;
			action.PageParams["billdate"] = ui.BillDate != null ? ui.BillDate.Value : null;
			action.PageParams["vipcardno"] = ui.VipCardNo != null ? ui.VipCardNo.Value : null;
			action.ExecuteModal();
			// A null SelectedPrice is passed on as 0, so onSuccess always receives a decimal.
			action.Form.Ok += (sender, e) => {
				if (onSuccess != null) {
					onSuccess.Invoke(action.SelectedPrice ?? 0, action.PriceType);
				}
			};
		}

		/// <summary>
		/// Writes qty as text across up to three auxiliary units, given as rates in base units.
		/// Example: auxrate1 12 ("box"), auxrate2 3 ("pack"), qty 30. First 30 / 12 = 2.5 with
		/// remainder 6, then 6 / 3 = 2 with remainder 0. The first part is floored to 2, so the
		/// result is "2box2pack". Parts are rounded to the configured quantity digits.
		/// </summary>
		public static string GetAssistantUnitSpecial(decimal qty, IHashObject data) {
			string assunitqty = string.Empty;
			string twoname = string.Empty;
			string threename = string.Empty;
			string fourname = string.Empty;
			twoname = data.GetValue<string>("auxfullname1", "");
			threename = data.GetValue<string>("auxfullname2", "");
			fourname = data.GetValue<string>("auxfullname3", "");
			decimal twoval = data.GetValue<decimal>("auxrate1",0);
			decimal threeval = data.GetValue<decimal>("auxrate2", 0);
			decimal fourval = data.GetValue<decimal>("auxrate3", 0);
			// Nothing is produced, and an empty string is returned, when there is no first
			// auxiliary unit name or qty is 0.
			if ((twoname??"")!="" && qty!=0) {
				// A negative qty gets a leading "-". The rest is worked out on its absolute value.
				assunitqty = qty > 0 ? "" : "-";
				qty = System.Math.Abs(qty);
				decimal aa =0;
				decimal onemutil = 0; 
				decimal twomutil =0;
				decimal twomutilhx = 0;
				decimal threemutil = 0; 
				string one = ""; 
				string three = ""; 
				string four = "";
				onemutil = qty;
				// With a first rate of 0, no first part is written and the whole quantity is
				// carried to the next level.
				if(twoval != 0)
				{
					aa = qty / twoval;  //小数部分
					onemutil = qty % twoval;  //多余余数
					one = Math.roundTo(aa, DigitConfig.GetRountDigit(DigitType.Qty)).ToString() + twoname;  //计算出数量保留为小数部分
				}
				// twomutilhx carries the remainder still to be split. When the second level is
				// skipped, it is the first level's remainder.
				twomutilhx = onemutil;
				// The second level runs only when its name is set, the remainder is positive and
				// its rate is not 0.
				if ((threename??"") != "" && onemutil>0 && threeval!=0)
				{
					twomutil = onemutil / threeval;  //小数部分
					twomutilhx = onemutil % threeval;
					three = Math.roundTo(twomutil, DigitConfig.GetRountDigit(DigitType.Qty)).ToString() + threename;  
					// Once a second level is shown, the first part is floored to whole units, and
					// dropped when less than 1. The second part carries the fraction instead.
					one = aa < 1 ? "" : Math.roundTo(Convert.ToDecimal(System.Math.Floor(Convert.ToDouble(aa))), DigitConfig.GetRountDigit(DigitType.Qty)).ToString() + twoname;  //计算出数量保留为小数部分
				}
				// The third level splits what is left after the second level, and only when its
				// name and rate are set.
				if ((fourname??"") != "" && twomutilhx > 0 && fourval != 0)
				{
					threemutil = twomutilhx / fourval;
					four = Math.roundTo(threemutil, DigitConfig.GetRountDigit(DigitType.Qty)).ToString() + fourname;  //计算出数量保留为小数部分
					// Once a third level is shown, the second part is likewise floored, or dropped
					// when less than 1.
					three = twomutil < 1 ? "" : Math.roundTo(Convert.ToDecimal(System.Math.Floor(Convert.ToDouble(twomutil))), DigitConfig.GetRountDigit(DigitType.Qty)).ToString() + threename;
				}
				
				// Parts are joined in order, sign first. Empty parts leave no gap.
				assunitqty = assunitqty + one + three + four;


			}
			return assunitqty;
		}



		/// <summary>
		/// A page opened to continue a batch print ("continueprint", PrintRunner.ShowLimitPrintNum)
		/// prints its report at once, with no preview; any other page does nothing here.
		/// </summary>
		public static void ContinuePrint(ReportAction report, bool isContinuePrint) {
			if (isContinuePrint && report != null) {
				report.PrintDirectly();
			}
		}

		/// <summary>
		/// Data-field keys for common grid columns: Qty maps to mqty, the quantity in the chosen
		/// unit, and Price maps to curmsaleprice.
		/// </summary>
		public class GridColunName {
			#region 列表中需要用到的列名

			public static string UserCode = "usercode";
			public static string Qty = "mqty";
			public static string Price = "curmsaleprice";
			public static string DisCountPrice = "curmdiscountprice";

			#endregion
		}

		/// <summary>
		/// The unit a gathering bill is edited for: the gathering unit where it is shown and set,
		/// else the bill's unit (as the print of the fee reads them).
		/// </summary>
		public static string GetGatherEditBtypeid(CarpaClient.Bill.GoodsBasePageForm form)
		{
			// The gathering unit is used only when the control exists, is visible and has a
			// non-empty value.
			if (form.GatherBtype != null && form.GatherBtype.IsVisible && !string.IsNullOrEmpty(FormatData.ObjToString(form.GatherBtype.Value)))
				return FormatData.ObjToString(form.GatherBtype.Value);
			// A form without a Btype control gives an empty string.
			return form.Btype == null ? string.Empty : FormatData.ObjToString(form.Btype.Value);
		}
	}
}
