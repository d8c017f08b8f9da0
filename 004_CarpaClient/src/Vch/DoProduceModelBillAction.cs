/*
 * Drives the production-template bill form, where the user picks a product to produce, an outbound
 * and an inbound warehouse, a production quantity (scl) and component rows with per-unit
 * quantities (qty). Handlers keep each row's demand (xqqty = qty × scl) and remaining stock
 * (kcyqty = kcqty − xqqty) up to date. doCalKscQty works out how many units current stock can
 * make, and it reruns after quantity edits, warehouse changes, row deletion and form load.
 * doAutoCaoGao checks the header and rows and asks for assembly or disassembly in a modal page. It
 * then sends everything to the service to create a draft bill and reports the status code that
 * comes back.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
namespace CarpaClient.Vch
{
	public class DoProduceModelBillAction : GoodsBillAction<DoProduceModelBillForm, DoProduceModelBillServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

			this.Form.Ptype.Selector.DefaultParams = "flag=1";
		}
		public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
		{
			rowData["typeid"] = selectedData["typeid"];
			rowData["fullname"] = selectedData["fullname"];
			rowData["usercode"] = selectedData["usercode"];
			rowData["unit"] = selectedData["unit"];
			// The selector's qty goes into kcqty, the stock figure later used for demand,
			// remaining stock and doCalKscQty; the row's own qty stays free for the per-unit
			// quantity.
			rowData["kcqty"] = selectedData["qty"];
			rowData["customitemid"] = selectedData.GetValue<string>("customitemid");
			rowData["customitemfrom"] = selectedData.GetValue<string>("customitemfrom");
			rowData["customitemname"] = selectedData.GetValue<string>("customitemname");
			rowData["customitemrefid"] = selectedData.GetValue<string>("customitemrefid");
		}
		public override void SetOtherControlLableColor()
		{
			Form.StockIn.LabelTextColor = "";
			Form.StockOut.LabelTextColor = "";
		}
		/// <summary>
		/// Checks run in order and stop at the first failure, focusing the control at fault:
		/// template name, then product to produce, then at least one detail row, then a filled qty
		/// on every row; true is returned only when all pass.
		/// </summary>
		protected override bool doSaveCheck(Bill data)
		{
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.producemodelname), "模板名称不能为空！"))
			{
				this.Form.ProduceModelName.Focus();
				return false;
			}
			else if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ptypeid), "生成商品不能为空！"))
			{
				this.Form.Ptype.Focus();
				return false;
			}
			else
			{
				// When there are no rows, the result comes from CursorControl.CheckPtype on the
				// grid rather than from a plain false.
				if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "单据数据不能为空！"))
					return CursorControl.CheckPtype(this.Form.Grid);
				else
				{
					for (int i = 0; i < data.details.Count; i++)
					{
						BillDetail detail = data.details[i];
						// Only a missing qty fails here, so a zero qty passes, unlike in
						// doAutoCaoGao; __rowIndex is zero-based, so the message shows it plus
						// one.
						if (UIUtils.CheckAlert(!detail.qty.HasValue, "第" + (detail.__rowIndex + 1) + "行没有填写配套数量！"))
							return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, detail.__rowIndex);
					}
				}
			}
			return true;
		}
		/// <summary>
		/// 根据编号带出商品
		/// </summary>
		public void doPTypeEnterPress(object sender, EnterPressEventArgs e)
		{
			SelectorEdit editCardType = (SelectorEdit)sender;

			// Unchanged, non-empty text means the value is already resolved, so the Enter press is
			// cancelled without a server lookup.
			if (editCardType.Text != "" && !editCardType.IsTextChanged)
			{
				e.Cancel = true;
				return;
			}
			string usercode = editCardType.Text;

			if (usercode != "")
			{
				IHashObject retHash = Service.BillQueryBaseInfo("14", usercode);
				// A lookup with no result or an empty typeid leaves e.Cancel untouched and the
				// editor unchanged.
				if (retHash != null && ((Carpa.Collections.IHashObject)(retHash))["typeid"].ToString() != "")
				{
					editCardType.Value = retHash["typeid"].ToString();
					editCardType.Text = retHash["fullname"].ToString();
					// Writing both the id and the display name into the DataController keeps the
					// bound data in step with the editor's Value and Text.
					this.Form.DataController.SetValue(editCardType.DataField, retHash["typeid"]);
					this.Form.DataController.SetValue(editCardType.DisplayField, retHash["fullname"]);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// 计算能配数量
		/// </summary>
		public void doCalKscQty()
		{
			// Starts from a sentinel far above any real ratio; if no row qualifies it is still in
			// place at the end and the field is shown empty.
			double kscqty = 99999999999D;
			double kscqtyRow = 0;
			DoProduceModelBillForm newForm = this.Form;

			for (int i = 0; i < newForm.Grid.RecordCount; i++)
			{
				IHashObject rowdata = newForm.Grid.GetRowData(i);
				// Rows without a product, or with an empty, zero or negative qty, are skipped so
				// they cannot limit the result or divide by zero.
				if (rowdata != null && rowdata.ContainsKey("typeid") && rowdata.GetValue<string>("typeid", "") != "")
				{
					if (rowdata["qty"] != null && Convert.ToDecimal(rowdata["qty"]) > 0)
					{
						// Each row's ratio is rounded down and the smallest one wins; e.g. kcqty
						// 10 with qty 3 gives 3, kcqty 5 with qty 2 gives 2, so 2 units can be
						// made.
						kscqtyRow = System.Math.Floor(Convert.ToDouble(Convert.ToDecimal(rowdata["kcqty"]) / Convert.ToDecimal(rowdata["qty"])));
						if (kscqtyRow < kscqty)
						{
							kscqty = kscqtyRow;
						}
					}
				}
			}
			// A negative stock gives a negative ratio, which is shown as 0; otherwise the minimum
			// is formatted with zero decimals.
			newForm.kscqty.Text = (kscqty == 99999999999D) ? "" : ((Convert.ToDecimal(kscqty) < 0) ? "0" : AppUtils.FormatNumberZeroQty(kscqty, 0));
		}
		/// <summary>
		/// Recomputes only the selected row, writes it back into the grid, and then refreshes the
		/// buildable count.
		/// </summary>
		public void doProQtyChange(object sender, ColumnChangeEventArgs e)
		{
			IHashObject rowData = this.Form.Grid.SelectedRowData;

			if (rowData != null && rowData.GetValue<string>("typeid", "") != "")
			{
				if (rowData.GetValue<decimal?>("qty") != null && this.Form.scl.Value != null)//商品数量
				{
					// Example: qty 2 and scl 5 give xqqty 10; with kcqty 12, kcyqty becomes 2, and
					// both are rounded to the configured quantity digits.
					rowData["xqqty"] = Convert.ToDecimal(rowData.GetValue<decimal?>("qty")) * Convert.ToDecimal(this.Form.scl.Value);//相乘
					Math._round(rowData, "xqqty", DigitConfig.GetRountDigit(DigitType.Qty));
					rowData["kcyqty"] = rowData.GetValue<decimal?>("kcqty") - rowData.GetValue<decimal?>("xqqty"); //自动计算剩余库存
					Math._round(rowData, "kcyqty", DigitConfig.GetRountDigit(DigitType.Qty));//根据配置中心的配置对金额(尾差处理)
				}
				else
				{
					// With no qty or no scl there is no demand, so remaining stock equals stock on
					// hand.
					rowData["xqqty"] = 0;
					rowData["kcyqty"] = rowData.GetValue<decimal?>("kcqty");
					Math._round(rowData, "kcyqty", DigitConfig.GetRountDigit(DigitType.Qty));//根据配置中心的配置对金额(尾差处理)
				}

				this.Form.Grid.ModifyRowData(this.Form.Grid.SelectedRowIndex, rowData, true);//修改单据明细数据
			}
			this.doCalKscQty();
		}
		/// <summary>
		/// Changing the outbound warehouse reloads stock: the details go to GetStockData with the
		/// warehouse id, and the returned list replaces them before the form is rebound.
		/// </summary>
		public void doKtypeOutChange(object sender, System.EventArgs e)
		{
			DoProduceModelBillForm newForm = this.Form;

			IHashObject vchData = newForm.SaveData().Clone();
			string kcqty = Service.GetGoodsStocksQty(vchData.GetValue<string>("ktypeidout"));//根据仓库id获取该仓库的全部商品的库存
			this.Form.kscqty.Text = kcqty;
			System.Collections.IList list = Service.GetStockData(vchData.GetValue<string>("ktypeidout"), (System.Collections.IList)vchData["details"]);
			vchData["details"] = list;
			newForm.DataSource = vchData;
			// Runs after rebinding so the count uses the new stock values, and its result replaces
			// the text set from GetGoodsStocksQty above.
			this.doCalKscQty();
		}
		//scl:生成数量；kcyqty：库存余量；xqqty：需求数量；qty:配套数量 kcQty：库存数量
		public void doSclChange(object sender, System.EventArgs e)
		{
			DoProduceModelBillForm newForm = this.Form;

			// Unlike doProQtyChange, this recomputes every product row on a clone of the form data
			// and then rebinds the whole form.
			IHashObject vchData = newForm.SaveData().Clone();
			System.Collections.IList list = (System.Collections.IList)vchData["details"];
			// A missing or non-positive scl takes the second branch, which zeroes demand on all
			// rows so remaining stock equals stock on hand.
			if (this.Form.scl.Value != null && Convert.ToDecimal(this.Form.scl.Value) > 0)
			{
				IHashObject rowData;
				int i, Count = list.Count;
				for (i = 0; i < Count; i++)
				{
					rowData = (IHashObject)(list[i]);
					if (rowData.GetValue<string>("typeid", "") != "")
					{
						if (rowData.GetValue<decimal?>("qty") != null)//商品数量
						{
							rowData["xqqty"] = Convert.ToDecimal(rowData.GetValue<decimal?>("qty")) * Convert.ToDecimal(this.Form.scl.Value);//相乘
							Math._round(rowData, "xqqty", DigitConfig.GetRountDigit(DigitType.Qty));
							rowData["kcyqty"] = rowData.GetValue<decimal?>("kcqty") - rowData.GetValue<decimal?>("xqqty"); //自动计算剩余库存
							Math._round(rowData, "kcyqty", DigitConfig.GetRountDigit(DigitType.Qty));//根据配置中心的配置对金额(尾差处理)
							list[i] = rowData;
						}
						else
						{
							rowData["xqqty"] = 0;
							rowData["kcyqty"] = rowData.GetValue<decimal?>("kcqty");
							Math._round(rowData, "kcyqty", DigitConfig.GetRountDigit(DigitType.Qty));//根据配置中心的配置对金额(尾差处理)
							list[i] = rowData;
						}
					}
				}
				vchData["details"] = list;
				this.Form.DataSource = vchData;
			}
			else
			{
				IHashObject rowData;
				int i, Count = list.Count;
				for (i = 0; i < Count; i++)
				{
					rowData = (IHashObject)(list[i]);
					if (rowData.GetValue<string>("typeid", "") != "")
					{
						rowData["xqqty"] = 0;
						rowData["kcyqty"] = rowData.GetValue<decimal?>("kcqty");
						Math._round(rowData, "kcyqty", DigitConfig.GetRountDigit(DigitType.Qty));//根据配置中心的配置对金额(尾差处理)
						list[i] = rowData;
					}
				}
				vchData["details"] = list;
				this.Form.DataSource = vchData;
			}
		}
		public void doAutoCaoGao(object sender, System.EventArgs e)
		{
			DoProduceModelBillForm newForm = this.Form;
			IHashObject vchData = newForm.SaveData().Clone();
			// Header checks run in order and stop at the first failure: template name, product,
			// outbound warehouse, inbound warehouse, then a positive production quantity.
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(this.Form.ProduceModelName.Value)), "模板名称不能为空！"))
			{
				CursorControl.CheckControl(this.Form.ProduceModelName);
			}
			else if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(this.Form.Ptype.Value)), "生成商品不能为空！"))
			{
				CursorControl.CheckControl(this.Form.Ptype);
			}
			else if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(this.Form.StockOut.Value)), "出库仓库不能为空！"))
			{
				CursorControl.CheckControl(this.Form.StockOut);
			}
			else if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(this.Form.StockIn.Value)), "入库仓库不能为空！"))
			{
				CursorControl.CheckControl(this.Form.StockIn);
			}
			else if (UIUtils.CheckAlert(this.Form.scl.Value == null || Convert.ToDecimal(this.Form.scl.Value) <= 0, "请输入正确的生产数量！"))
			{
				CursorControl.CheckControl(this.Form.scl);
			}
			else
			{
				// Rows are checked through a Bill built from the cloned data, while the raw
				// details list is what goes to the service.
				Bill billData = new Bill();
				billData.FromHash(vchData);
				if (UIUtils.CheckAlert(billData.details == null || billData.details.Count == 0, "单据数据不能为空！"))
				{
					CursorControl.CheckPtype(this.Form.Grid);
				}
				else
				{
					for (int i = 0; i < billData.details.Count; i++)
					{
						BillDetail detail = billData.details[i];
						// A zero qty fails here as well as a missing one, which is stricter than
						// doSaveCheck.
						if (UIUtils.CheckAlert(detail.qty == 0 || detail.qty == null, "第" + (detail.__rowIndex + 1) + "行没有填写配套数量！"))
						{
							CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, detail.__rowIndex);
							return;
						}
					}
					System.Collections.IList billDetails = (System.Collections.IList)vchData["details"];
					PageAction action = ObjectFactory.Create<PageAction>(typeof(DoProduceModelSelBillAction));
					action.ExecuteModal();
					action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
					{
						IHashObject data = action.Form.SaveData();
						// The selection page's zz flag picks the bill kind: true sends ntype "1"
						// (assembly bill), false sends "2" (disassembly bill).
						data["ntype"] = Convert.ToBoolean(data["zz"]) ? "1" : "2";
						//等待服务器返回
						this.Service.ShowWaiting(this.Form, "请稍候...");
						this.Service.AutoCaoGao(this.Form.ProduceModelName.Value.ToString(),
							this.Form.Ptype.Value.ToString(), this.Form.StockOut.Value.ToString(), this.Form.StockIn.Value.ToString(),
							this.Form.scl.Value.ToString(), data["ntype"].ToString(), billDetails, cuopay =>
							{
								// The first element of the callback array is a status code: each
								// listed negative code shows its own error, 0 shows the created
								// draft from the second element, and any other value shows a
								// generic failure.
								switch (Convert.ToInt32(cuopay[0]))
								{
									case -4:
										Galbenia.Windows.Common.MessageBox.Show("获取版本信息失败！");
										break;
									case -5:
										Galbenia.Windows.Common.MessageBox.Show("试用版已到期，请更换正版！");
										break;
									case -2:
										Galbenia.Windows.Common.MessageBox.Show("获取单据编号失败！");
										break;
									case -3:
										Galbenia.Windows.Common.MessageBox.Show("写单据主索引表失败！");
										break;
									case -6:
										Galbenia.Windows.Common.MessageBox.Show("写入明细数据错误！");
										break;
									case 0:
										string strVch = (data["ntype"].ToString() == "1" ? "组装单" : "拆装单");
										Galbenia.Windows.Common.MessageBox.Show("生成如下" + strVch + "草稿\n\n " + cuopay[1]);
										break;
									default:
										Galbenia.Windows.Common.MessageBox.Show("生成单据失败！");
										break;
								}
							});
					};
				}
			}
		}
		public void doRowDelete(object sender, EventArgs e)
		{
			this.doCalKscQty();
		}
		public override void _doRefresh()
		{
			DoProduceModelBillForm form = this.Form;
			form.StockOut.Value = null;
			form.StockIn.Value = null;
			form.scl.Value = null;
			form.kscqty.Text = null;
		}
		/// <summary>
		/// Computes the count from the loaded stock first, then applies scl so the demand and
		/// remaining-stock columns match the loaded production quantity.
		/// </summary>
		public void doFormLoaded(object sender, EventArgs e)
		{
			this.doCalKscQty();
			this.doSclChange(sender, e);
		}
		public void doSelectionBeforeChangedProduce(object sender, EventArgs e)
		{
			// A selected row with no user code or full name is treated as empty and cleared; when
			// isMulKtype is set, its warehouse id and name are put back onto the cleared row, and
			// the count is then recomputed.
			IHashObject selectedObj = (sender as DataGrid).SelectedRowData;

			if (selectedObj == null) return;

			string UserCode = selectedObj.GetValue<string>("usercode");
			string FullName = selectedObj.GetValue<string>("fullname");
			string ktypeid = selectedObj.GetValue<string>("ktypeid");
			string kullname = selectedObj.GetValue<string>("kfullname");
			if (string.IsNullOrEmpty(UserCode) || string.IsNullOrEmpty(FullName))
			{
				(sender as DataGrid).ClearSelectedRowData();
				if (!string.IsNullOrEmpty(ktypeid) && isMulKtype)
				{
					IHashObject obj = (sender as DataGrid).SelectedRowData;
					obj["ktypeid"] = ktypeid;
					obj["kfullname"] = kullname;
					(sender as DataGrid).ModifySelectedRowData(obj);
				}
				this.doCalKscQty();
			}
		}
		public DoProduceModelBillAction(DoProduceModelBillForm form)
			: base(form)
		{
		}
		public DoProduceModelBillAction()
		{
		}
		protected override DoProduceModelBillForm CreateForm()
		{
			return GamlReader.LoadForm<DoProduceModelBillForm>("Vch/DoProduceModelBill.gaml");
		}
	}
}
