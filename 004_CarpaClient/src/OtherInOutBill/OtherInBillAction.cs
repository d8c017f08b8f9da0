/*
 * Drives the other-stock-in bill page on top of GoodsBillAction, with its form loaded from
 * OtherInOutBill/OtherInBill.gaml. _refreshUI turns the hidden status field and the isallchange
 * page parameter into one flag that sets the header controls, buttons and grid. Saving runs the
 * base checks, then the header checks, then the per-row checks, and stops at the first failure.
 * Other handlers pick the inbound operation sort from a branch-filtered list, upload attachments,
 * and recalculate row prices on a currency change; a branch change clears the chosen sort.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.OtherInOutBill.Proxy;
using CarpaClient.Common;
using CarpaClient.Service;
using CarpaClient.QP.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.OtherInOutBill
{
	/// <summary>
	/// 其他入库单
	/// </summary>
	public class OtherInBillAction : GoodsBillAction<OtherInBillForm,OtherInBillServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		public override void _refreshUI()
		{
			OtherInBillForm form = (OtherInBillForm)Form;
			#region 单据已过帐或单据状态=5时，不可编辑
			string statues = (form.hdnGridReadOnly.Value).ToString();
			// Only status "1" gives false; any other text, empty included, gives true. Traced for
			// "1": BatchEnabled gets false, btnClose is enabled, auditBill shown,
			// OtherOperationSort disabled and Grid.IsReadOnly set to true.
			bool isReadOnly = (statues != "1"); //单据已经过帐:true; 未过帐:false.
			// isallchange of 1 forces the flag to true whatever the status; a missing value
			// defaults to 0.
			if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                isReadOnly = true; 
            }

			var enabledControls = new IControl[] {
				form.BillDate, form.BillCode, form.Employee,form.Subsite,form.Btype,form.Department,
				form.Stock, form.btnSendMessage, form.Explain, form.Comment,
				form.ShowHeadDetail, form.UserCodeOrFullName,form.QueryFilter,form.QueryPtype,
                form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave, form.Denominated,
				form.entryCode, form.RefreashAccountQty,form.StockInDeadline//可修改
			};
			BatchEnabled(enabledControls, isReadOnly);

			// 关闭按钮显示状态
			form.btnClose.IsEnabled = (!isReadOnly);

			// 审核状态控制
			form.auditBill.IsVisible = (!isReadOnly);//已过帐单据不显示审核人。

			// 指定其他入库方式编辑控制
			form.OtherOperationSort.IsEnabled = isReadOnly;

			// 单据体编辑控制
			form.Grid.IsReadOnly = (!isReadOnly);
			// Runs after all the settings above, so the posted-bill edit mode has the last word on
			// the controls.
			if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                this.ControlUIWhenModifyPostedBill();   //已经过账单据修改，控制界面(2013-10-11)
            }
			#endregion
		}

		protected override void doSetRelaceText(IHashObject loadBill)
		{
			// When LIMIT_CHECKCOSTPRICE is true the footers stay visible; otherwise the amount,
			// price and curmsaleprice footers show "****".
			if (Limit.LIMIT_CHECKCOSTPRICE) return;//屏蔽所有限制信息（2014-1-22）;
			DataGrid grid = Form.Grid;
			grid.FindColumn("nsaletotal").FooterReplaceText = "****";
			grid.FindColumn("price").FooterReplaceText = "****";
			grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
		}

		protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
		{
			// Each check returns false early, so CheckDetailsData only sees bills whose details
			// the header check found non-null and non-empty.
			if (!base.doSaveCheck(data)) return false;

			if (!CheckHeadData(data)) return false;

			if (!CheckDetailsData(data)) return false;

			return true;
			
		}

		/// <summary>
		/// 头部单据判断
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool CheckHeadData(CarpaClient.Vch.Bill data)
		{
			// || short-circuits, so the first CheckAlert that returns true ends the chain and
			// later fields go unchecked; the last check reads the form's OtherOperationSort, not
			// the bill.
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！") || 
				UIUtils.CheckAlert(string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！") ||	
				UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid), "入库仓库不能为空！") ||
				UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写商品！") ||
				UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString((System.Object)Form.OtherOperationSort.Value)),"业务类别不能为空"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 商品行数据的判断
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private bool CheckDetailsData(CarpaClient.Vch.Bill data)
		{
			for (int i = 0; i < data.details.Count; i++)
			{
				CarpaClient.Vch.BillDetail detail = new BillDetail();
				detail = data.details[i];

				// __rowIndex is zero-based, so the detail at index 0 is reported as row 1.
				string strShowError = String.Format("第{0}行商品没有填写", detail.__rowIndex + 1);
				
				if (UIUtils.CheckAlert((detail.qty == null || detail.qty == 0), strShowError + "数量！"))
				{
					return false;
				}

				if (UIUtils.CheckAlert((AppUtils.IsNullOrZero(detail.price) && detail.price != 0), strShowError + "单价！"))
				{
					return false;
				}

				if (UIUtils.CheckAlert((AppUtils.IsNullOrZero(detail.nsaletotal) && detail.price != 0), strShowError + "金额！"))
				{
					return false;
				}

				// A true result from CheckGridNunitRate rejects the save; no alert is raised here
				// for it.
				if (ClientBillUtils.CheckGridNunitRate(detail, 0))
				{
					return false;
				}
			}
			return true;
		}
		
		#region 选取指定其他入库方式
		public void doSelectOperationSort(object sender, EventArgs e)
		{
			// The sort list is filtered by the branch value passed as stypeid, so with branches
			// enabled a branch must be chosen first.
			UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Form.Subsite.Text), "请先选择分支机构！");

			OtherOperationSortListAction action = ObjectFactory.Create<OtherOperationSortListAction>(typeof(OtherOperationSortListAction));
			action.PageParams["Serch"] = "";
			action.PageParams["BillType"] = "INTYPE";   //入库单
			action.PageParams["stypeid"] = (System.Object)Form.Subsite.Value;   //分支机构
			action.afterEditDataHanlder = new OtherOperationSortListAction.AfterEditDataHanlder(afterEditDataHanlder);
			action.ExecuteModal();

			action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
			{
				IHashObject data = action.ReturnRowData;
				Form.OtherOperationSort.Value = "";
				Form.OtherOperationSort.Text = "";
				Form.OtherOperationSort.Value = data["id"].ToString();
				Form.OtherOperationSort.Text = data["fullname"].ToString();
			};
		}
		/// <summary>
		/// Called when a sort is renamed inside the list; the form's text changes only if the
		/// renamed id equals the selected value compared as strings, and nothing happens while no
		/// sort is selected.
		/// </summary>
		public void afterEditDataHanlder(string fullname,string id)
		{
			if (Form.OtherOperationSort.Value == null)
				return;
			string value = Convert.ToString(Form.OtherOperationSort.Value);
			if (value == id)
			{
				Form.OtherOperationSort.Text = fullname;
			}
		}
		#endregion
		public void doStockInTimeQty(object sender, EventArgs e)
		{
			OtherInBillForm m_form = (OtherInBillForm)Form;

			if (m_form.StockQtyInTime.IsVisible)
			{
				this.doStockQtyInTime(sender, e);
			}
		}
		/// <summary>
		/// 调入仓库更改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doGridStockChange(object sender, ColumnChangeEventArgs e)
		{
			base.doGridStockChange(sender, e);

			int selectedIndex = Form.Grid.SelectedRowIndex;
			IHashObject rowData = Form.Grid.SelectedRowData;
			rowData["ktypeid"] = rowData.GetValue<string>("ktypeid");
			Form.Grid.ModifyRowData(selectedIndex, rowData, true);
		}		

		public void DoUpFile(object sender, EventArgs e)
		{
			OtherInBillForm m_form = (OtherInBillForm)Form;
			// A hidden or disabled upload button makes this return without opening the dialog.
			if (!(m_form.btnUpFile.IsVisible && m_form.btnUpFile.IsEnabled)) return;

			IHashObject param = new HashObject();
			param["readonly"] = (m_form.hdnGridReadOnly.Value).ToString();
			param["billtype"] = m_form.BillType.Value;
			param["billindextype"] = 0;
			param["billnumberid"] = m_form.BillNumberId.Value;
			param["guid"] = this.Pack.BillGuid;

			QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
			param.CopyTo(upAction.PageParams);
			upAction.ExecuteModal();

			upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
			{
				// 仿造弹出菜单建立
				FloatingControlImplement.ClearInCludeFilePopup(((OtherInBillForm)Form));
				// The attachment popup was cleared on Ok; it is rebuilt with AlreadyAddFile, and
				// the form marked changed, only when the returned count is above 0, so a count of
				// 0 leaves it cleared.
				IHashObject upData = upAction.GetUpData;
                //当附件数量大于0时，按钮颜色改变
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    this.doFormChange(this.Form,null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.AlreadyAddFile);
                }               
			};
		}

		public void CurrencyChange(object sender, EventArgs e)
		{
			SetCurrencyIsSelect();

			// The old rate text is kept before ExchangeRate is overwritten; a row is recalculated
			// only if it has curmsaleprice and both old and new rate texts are non-empty, so
			// switching from an empty rate recalculates nothing.
			string rate = Form.ExchangeRate.Text;

			IHashObject selectData = (IHashObject)Form.Currency.SelectedItem;
			if (selectData != null)
			{
				Form.ExchangeRate.Text = selectData["rate"].ToString().Trim();
			}
			IList data = Form.Grid.SaveData();
			for (int i = 0; i < data.Count; i++)
			{
				IHashObject dataRow = (HashObject)data[i];
				if (dataRow == null)
				{
					continue;
				}
				
				if (!String.IsNullOrEmpty(dataRow.GetValue<string>("curmsaleprice"))
					&& !String.IsNullOrEmpty(rate) && !String.IsNullOrEmpty(Form.ExchangeRate.Text))
				{
					Form.Grid.SetSelectedRowIndex(i, false);
					GridCalcRunner.CurmSalePriceChange(dataRow);
					Form.Grid.ModifyRowData(i, dataRow, true);
				}
			}
		}

		protected override void StypeChangeHandle(System.Object sender, EventArgs e)
		{
			// The sort list depends on the branch, so any sort picked under the old branch is
			// cleared once the base handler has run.
			base.StypeChangeHandle(sender, e);

			//分支机构改变之后，其他入库方式应该重置
			Form.OtherOperationSort.Text = null;
			Form.OtherOperationSort.Value = null;
		}

		public OtherInBillAction(OtherInBillForm form)
			: base(form)
		{
		}

		public OtherInBillAction()
		{
		}

		#region PageAction<OtherInBillForm> 成员

		protected override OtherInBillForm CreateForm()
		{
			return GamlReader.LoadForm<OtherInBillForm>("OtherInOutBill/OtherInBill.gaml");
		}

		#endregion
	}
}
