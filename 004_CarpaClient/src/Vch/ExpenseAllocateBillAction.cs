/*
 * Drives the expense allocation bill form on top of MoneyBillAction. _refreshUI reads the hidden
 * hdnGridReadOnly flag to switch the header fields, toolbar and grid between editable and
 * read-only, and saving adds a detail-row check after the base check. Several wrapper handlers
 * forward to base operations only when the matching button is visible and enabled. DoUpFile opens
 * the attachment upload page with the bill's identifiers and refreshes the attachment popup after
 * a successful upload.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaClient.QP.Vch;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using System.ComponentModel;
//Carpa 费用摊销单
namespace CarpaClient.Vch
{

	/// <summary>
	/// 费用摊销操作类
	/// </summary>
	public class ExpenseAllocateBillAction : MoneyBillAction<ExpenseAllocateBillForm, ExpenseAllocateBillServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		public override void _refreshUI()
		{
			ExpenseAllocateBillForm form = this.Form;

			String IsEditFlag = form.hdnGridReadOnly.Value.ToString();
			// A flag of "1" means read-only, so f is false; any other value puts the form in
			// editing mode.
			bool f = (IsEditFlag == "1") ? false : true;//true--编辑状态
			//工具条按钮 单据界面
			IControl[] items = new IControl[]{
					form.BillDate,form.BillCode,form.Employee,form.Subsite,form.Department,
					form.Explain,form.Comment,form.ShowHeadDetail,form.UserCodeOrFullName,
					form.QueryFilter,form.QueryPtype, form.btnSendMessage,
					form.LoadAuditBill,form.LoadDraft,form.VaildataDraft, form.VaildataSave,form.Currency
				};
			//控件禁/启用
			this.BatchEnabled(items, f);
			// In read-only mode the grid is locked, the close button is enabled and the audit
			// button is shown; editing mode reverses all three and also refreshes tax-rate
			// visibility.
			form.Grid.IsReadOnly = !f;
			form.btnClose.IsEnabled = !f;
			form.auditBill.IsVisible = !f;
			if (f)
			{
				//税率控件可见性
				RateVisible();
			}
		}
		protected override bool doSaveCheck(Bill data)
		{
			// Because && short-circuits, the money-detail check runs only after the base check
			// passes.
			return base.doSaveCheck(data) && this.CheckDetailsData(data);
		}
		private bool CheckDetailsData(Bill data)
		{
			return CursorControl.CheckMoneyDetailsData(data, this.Form.Grid, this.Pack.BillType);
		}
		public void doXxxx(object sender, System.EventArgs e)
		{
			// These wrappers let a handler trigger a toolbar action only while its button is
			// visible and enabled, so a hidden or disabled action cannot run through them.
			if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
			{
				this.doShowHeadDetail(sender, e);
			}
		}
		public void doModiBill1(object sender, System.EventArgs e)
		{
			if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
				this.doModiBill(sender, e);
		}
		/// <summary>
		/// 红冲单据
		/// </summary>
		public void doRedWord1(object sender, System.EventArgs e)
		{
			if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
				doRedWord(sender, e);
		}
		public void dobtnPrintRecord1(object sender, System.EventArgs e)
		{
			if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
				dobtnPrintRecord(sender, e);
		}
		public void dobtnBillLog1(object sender, System.EventArgs e)
		{
			if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
				base.dobtnBillLog(sender, e);
		}
		public void DoUpFile(object sender, System.EventArgs e)
		{
			if (this.Form.btnUpFile.IsVisible && this.Form.btnUpFile.IsEnabled)
			{
				IHashObject hashObject = new HashObject();
				// The upload page receives the read-only flag, bill type, bill number id and the
				// pack's bill GUID through its PageParams.
				hashObject["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
				hashObject["billtype"] = this.Form.BillType.Value;
				hashObject["billindextype"] = 0;
				hashObject["billnumberid"] = this.Form.BillNumberId.Value;
				hashObject["guid"] = this.Pack.BillGuid;

				QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
				hashObject.CopyTo(upAction.PageParams);
				upAction.ExecuteModal();
				upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
				{
					// The include-file popup is cleared on every Ok; only when the returned count
					// is positive is the form marked changed and the popup rebuilt in draft state.
					FloatingControlImplement.ClearInCludeFilePopup(this.Form);
					IHashObject retHash = upAction.GetUpData;
					if (retHash.GetValue("count", 0) > 0)
					{
						base.doFormChange(this.Form, null);
						FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.Draft);
					}
				};
			}
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public ExpenseAllocateBillAction(ExpenseAllocateBillForm form)
			: base(form)
		{
		}
		/// <summary>
		///  默认构造函数
		/// </summary>
		public ExpenseAllocateBillAction()
		{
		}

		protected override ExpenseAllocateBillForm CreateForm()
		{
			return GamlReader.LoadForm<ExpenseAllocateBillForm>("Vch/ExpenseAllocateBill.gaml");
		}
	}
}
