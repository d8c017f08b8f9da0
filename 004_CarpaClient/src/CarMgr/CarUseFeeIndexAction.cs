/*
 * Runs the entry form for a vehicle fee allocation bill on top of MoneyBillAction. A hidden
 * hdnGridReadOnly field set to "1" makes the bill read-only. In that case Initialize does not set
 * the draft-loading control's visibility, _refreshUI disables the header controls and the grid
 * while enabling Close, and doSelect does not open the car selector. doSaveCheck validates the
 * header fields in a fixed order and then each detail row, focusing the first failure. Car and
 * fee-type values come either from selector pages or from text searches through the service proxy.
 * In both cases the id and name are written back to the edit control or to the selected grid row.
 * DoUpFile opens an attachment dialog and marks the bill as modified when files were uploaded.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.CarMgr.Proxy;
using CarpaServer.Common.Proxy;


namespace CarpaClient.CarMgr
{
	/// <summary>
	/// 车辆费用分摊单
	/// </summary>
	public class CarUseFeeIndexAction : MoneyBillAction<CarUseFeeIndexForm, CarUseFeeIndexServiceProxy>
	{
		public CarUseFeeIndexAction(CarUseFeeIndexForm form)
			: base(form)
		{
		}

		public CarUseFeeIndexAction()
		{
		}

		protected override CarUseFeeIndexForm CreateForm()
		{
			return GamlReader.LoadForm<CarUseFeeIndexForm>("CarMgr/CarUseFeeIndex.gaml");
		}
	
		public override void Initialize()
		{
			base.Initialize();
			//检测是不是主单据的明细单据：
			string readOnlyString = this.Form.hdnGridReadOnly.Value.ToString();
			// Only when the flag is not "1" is LoadDraft's visibility set from the expense-bill
			// load permission; otherwise it keeps its layout default.
			if (readOnlyString != "1")
				this.Form.LoadDraft.IsVisible = Limit.LIMIT_AUTO_EXPENSE_BILL_LOAD;
		}

		public override void _refreshUI()
		{
			var form = this.Form;
			string readOnlyString = this.Form.hdnGridReadOnly.Value.ToString();
			// editable is the inverse of the read-only flag. It enables the listed header controls
			// and the grid, while btnClose gets the opposite state, so Close is usable only on
			// read-only bills.
			bool editable = readOnlyString != "1";
			this.BatchEnabled(new IControl[] {
				form.BillDate				//日期
				, form.BillCode				//编号
				, form.Employee				//业务员
				, form.Subsite				//分支
				, form.Department			//部门
				, form.Explain				//说明
				, form.Comment				//备注
				, form.LoadDraft			//调入草稿
				, form.VaildataDraft		//调入小计
				, form.edPlatenumber		//车牌号码
				, form.btnSendMessage		//消息
				}, editable);
			form.Grid.IsReadOnly = !editable;
			form.btnClose.IsEnabled = !editable;
		}

		/// <summary>
		/// Checks run top to bottom and stop at the first failure. A failed check shows an alert
		/// and returns CursorControl.CheckControl's result for the offending control, so each save
		/// attempt shows one message.
		/// </summary>
		protected override bool doSaveCheck(Vch.Bill data)
		{
			//检查保存的记录的有效性
			//检查单据日期
			if (UIUtils.CheckAlert(data.billdate == DateTime.MinValue, "单据日期不能为空！"))
				return CursorControl.CheckControl(Form.BillDate);
			if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
				return CursorControl.CheckControl(Form.BillCode);
			if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
				return CursorControl.CheckControl(Form.Employee);
			// A branch is required only when SysData.IfSType is true.
			if (UIUtils.CheckAlert(SysData.IfSType && String.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
				return CursorControl.CheckControl(Form.Subsite);
			if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
				return CursorControl.CheckControl(Form.Department);
			// The plate number is checked from the selector's displayed text, not from the bill
			// data.
			if (UIUtils.CheckAlert(String.IsNullOrEmpty(Form.GetControl<SelectorEdit>("edPlatenumber").Text), "车牌号不能为空！"))
				return CursorControl.CheckControl(Form.edPlatenumber);
			//检查是否为空
			if (UIUtils.CheckAlert((data.details == null || data.details.Count == 0), "没有填写费用信息！"))
			{
				Form.Grid.Focus();
				Form.Grid.SelectedRowIndex = 0;
				Form.Grid.FocusSelectedRowColumn("typeid");
				return false;
			}
			// The per-row checks read the details from Form.SaveData. Each row's __rowIndex gives
			// the 1-based row number in the message and the cell to focus; for example, __rowIndex
			// 2 reports row 3 and focuses grid row 2.
			IHashObject o = Form.SaveData();

			var details = o["details"] as System.Collections.IList;
			//检查有没有编辑中的数据
			for (int i = 0; i < details.Count; i++)
			{
				IHashObject detail = details[i] as HashObject;
				string typeErrorMsg = string.Format("第{0}行费用信息没有选择费用类型！", detail.GetValue<int>("__rowIndex") + 1);
				// A row's typeid is checked before its total, and the first row that is missing
				// either one ends the loop.
				if (UIUtils.CheckAlert(String.IsNullOrEmpty(detail.GetValue<string>("typeid")), typeErrorMsg))
				{
					return CursorControl.FocusColumn(Form.Grid, "typeid", detail.GetValue<int>("__rowIndex"));
				}
				string errorMsg = string.Format("第{0}行费用信息没有填写金额！", detail.GetValue<int>("__rowIndex") + 1);
				if (UIUtils.CheckAlert(String.IsNullOrEmpty(detail.GetValue<string>("total")), errorMsg))
				{
					return CursorControl.FocusColumn(Form.Grid, "total", detail.GetValue<int>("__rowIndex"));
				}
			}
			return true;
		}

		public void dodelectrow(object sender,RowDeleteColumnClickEventArgs e)
		{
			// For a row with data, deletion is cancelled with a message only when the page
			// parameters contain "feeback". For an empty row, the default deletion is cancelled
			// and the selected row is removed directly from the owning grid.
			IHashObject obj = (IHashObject)e.RowData;
			if (obj != null)
			{
				if (PageParams.ContainsKey("feeback"))
					e.Cancel = true;
				if (e.Cancel)
					MessageBox.Show("修复时不能删除单据明细！");
			}
			else
			{
				e.Cancel = true;
				(sender as RowDeleteColumn).OwningGrid.DeleteSelectedRow();
			}
 
		}
		public void doSelect(object sender, EventArgs e)
		{
			if (this.Form.hdnGridReadOnly.Value.ToString() == "1")
				return;
			//选择车辆的选择器：
			SelectorEdit edit = sender as SelectorEdit;
			edit.SelectorPage = "~/CarMgr/CarSelector.gaml";
		}

		public void doSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// The selector's grid selection supplies typeid and platenumber. Both are set on the
			// edit control and through DataController into its data and display fields, so the
			// bill data matches what is shown.
			IHashObject selectedObj = (e.Form.Action as CarSelectorAction).Form.grid.SelectedRowData;
			//赋值给车辆的易冗余字段:
			Form.edPlatenumber.Value = selectedObj.GetValue<int>("typeid");
			Form.edPlatenumber.Text = selectedObj.GetValue<string>("platenumber");
			Form.DataController.SetValue(Form.edPlatenumber.DataField, selectedObj["typeid"]);
			Form.DataController.SetValue(Form.edPlatenumber.DisplayField, selectedObj["platenumber"]);
		}
	
		public void doSearch(object sender, EnterPressEventArgs e)
		{
			//搜索车辆:同车辆使用登记
			var edit = sender as SelectorEdit;
			String str = edit.Text;
			// Pressing Enter on unchanged, non-empty text cancels the event and runs no search.
			if (str != "" && !edit.IsTextChanged)
			{
				e.Cancel = true;
				return;
			}
			if (str != "")
			{
				// The result arrives in a callback. No match shows a message, one match fills the
				// edit directly, and several matches open the car selector modally, filtered by
				// the typed text; its Ok handler then fills the edit from the returned row.
				Service.SelectCar(str, dt =>
				{
					if (dt.Count == 0)
					{
						MessageBox.Show("系统没有该车辆或者该车辆没有在你的权限范围内！");
						return;
					}
					if (dt.Count == 1)
					{
						IHashObject row = dt[0] as HashObject;
						edit.Value = row.GetValue<int>("typeid");
						edit.Text = row.GetValue<string>("platenumber");
						Form.DataController.SetValue(edit.DataField,row["typeid"]);
						Form.DataController.SetValue(edit.DisplayField, row["platenumber"]);
					}
					else
					{
						var action = ObjectFactory.Create<CarSelectorAction>();
						action.PageParams["filter"] = str;
						action.ExecuteModal();
						action.Form.Ok += (sender1, e1) =>
						{
							IHashObject obj = action.ReturnRowData;
							edit.Value = obj.GetValue<int>("typeid");
							edit.Text = obj.GetValue<string>("platenumber");
							Form.DataController.SetValue(edit.DataField, obj["typeid"]);
							Form.DataController.SetValue(edit.DisplayField, obj["platenumber"]);
						};

					}
					 
				}
				);
				// The event is cancelled for any non-empty text, whatever the search later
				// returns.
				e.Cancel = true;
			}	
		}
		public void doGridBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			//主要检查费用类型字段是否有值：
			string filed = e.Column.DataField;
			// Any column other than typeid is locked until the row has a non-empty typeid, so a
			// fee type must be chosen first.
			if (filed != "typeid")
			{
				IHashObject data = (HashObject)e.RowData;
				if (data == null || !data.ContainsKey("typeid"))
				{
					e.Cancel = true;
				}
				else if (data.GetValue<string>("typeid") == "" || data.GetValue<string>("typeid") == null)
				{
					e.Cancel = true;
				}
			}
		}  

		public void dofeeSelect(object sender, SelectorButtonClickEventArgs e)
		{
			string str = string.Empty;
			var edit = e.Edit;
			str = edit.Text;
			// The typed text is used as the filter only when Enter was pressed and the text
			// changed; otherwise the selector opens with an empty filter.
			if (!edit.IsEnterPressed || !edit.IsTextChanged)
			{
				str = "";
			}
			edit.SelectorPageParams["filter"] = str;
			edit.SelectorPage = "~/CarMgr/FeeTypeSelector.gaml";
		}
		public void doFeeTypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// With no selected row, a new HashObject is filled and written at the selected index.
			// The chosen feetypeid becomes the row's typeid, together with its fullname.
			IHashObject rowData = Form.Grid.SelectedRowData;
			int rowIndex = Form.Grid.SelectedRowIndex;
			if (rowData == null)
			{
				rowData = new HashObject();
			}
			IHashObject selectedObj = (e.Form.Action as FeeTypeSelectorAction).Form.grid.SelectedRowData;
			rowData["typeid"] = selectedObj["feetypeid"];
			rowData["fullname"] = selectedObj["fullname"];
			Form.Grid.ModifyRowData(rowIndex, rowData, true);
		}

		public void dofeeSearch(object sender, SelectorEnterPressEventArgs e)
		{
			SelectorEdit edit = e.Edit;
			if (edit.Text != "" && !edit.IsTextChanged)
			{
				e.Cancel = true;
				return;
			}
			//搜索
			IList dt = Service.SelectFeeType(edit.Text);
			// Empty text matches neither branch, so the event is not cancelled. A single match
			// fills the owning grid's selected row and then cancels the event.
			if (dt.Count == 0 && edit.Text != "")
			{
				MessageBox.Show("系统没有该费用类型或者该费用类型没有在你的权限范围内！");
				e.Cancel = true;
			}
			else if (dt.Count == 1 && edit.Text != "")
			{
				IHashObject rowrow = dt[0] as HashObject;
				DataGrid  grid = (sender as Column).OwningGrid ;
				IHashObject row = grid.SelectedRowData;
				if (row == null) row = new HashObject();
				row["typeid"] = rowrow["feetypeid"];
				row["fullname"] = rowrow["fullname"];
				grid.ModifySelectedRowData(row);
				e.Cancel = true;
			}	
		}

		public  void doXxxx(object sender, EventArgs e)
		{
			// The head-detail action runs only when its button is visible and enabled, so this
			// handler does what the button does only when the button could be clicked.
			if (Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
			{
				doShowHeadDetail(sender, e);
			}
		}

		public void dobtnPrintRecord1(object sender, EventArgs e)
		{
			// Same rule as doXxxx, applied to the print-record button.
			if (Form.btnPrintRecord.IsVisible && this.Form.btnPrintRecord.IsEnabled)
				dobtnPrintRecord(sender, e);
		}
		public void doDataChange(object sender, ColumnChangeEventArgs e)
		{
			IHashObject rowData = Form.Grid.SelectedRowData;
			int rowIndex = Form.Grid.SelectedRowIndex;
			// Clearing the fee type to an empty string also nulls total and base, and the row is
			// written back to the grid.
			if (rowData.GetValue<string>("typeid") == "")
			{
				rowData["typeid"] = null;
				rowData["total"] = null;
				rowData["base"] = null;
				Form.Grid.ModifyRowData(rowIndex, rowData, true);
			}
		}

		/// <summary>
		/// 弹出上传的附件的界面;
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoUpFile(object sender, EventArgs e)
		{
			// Returns at once unless the upload button is visible and enabled.
			if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled) return;
			var data = new HashObject();
			// These values become the upload dialog's page parameters; readonly passes the bill's
			// read-only flag through to the dialog.
			data["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
			data["billtype"] = this.Form.BillType.Value;
			data["billindextype"] = 0; //附加单据的类型：0基本单据
			data["billnumberid"] = this.Form.BillNumberId.Value;
			data["guid"] = this.Pack.BillGuid;
			QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>();
			data.CopyTo(upAction.PageParams);
			upAction.ExecuteModal();
			upAction.Form.Ok += (s1, e1) =>
			{
				//清除界面的附加控件:
				FloatingControlImplement.ClearInCludeFilePopup(this.Form);
				var row = upAction.GetUpData; //在这里拿到上传的附件：
				// The attachment popup is cleared on every Ok. Only when the upload reports a
				// count above zero is the form marked as changed and the popup recreated in Modify
				// state.
				if (row.GetValue<int>("count", 0) > 0)
				{
					this.doFormChange(Form, null); //让单据变成修改之后的状态;
					FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Modify);
				}

			};
		}


	}
}
