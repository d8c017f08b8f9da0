/*
 * Checks a material draw/return bill before it is saved. GetValidator adds bill-level checks, one
 * detail check per row through AddDetailValidator, and some checks that depend on whether the bill
 * is being added or edited. Each check is an IExecuteInvoker whose BeginInvoke returns an
 * ExecuteInvoker callback. When a check fails, the callback focuses the offending control, reports
 * through NetworkFaildInvoke and returns without calling e.Invoke. When it passes, it calls
 * e.Invoke. Detail checks are stricter when the bill is being added than in any other save state.
 */
using System;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using System.Collections.Generic;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ProdDrawBill
{
	/// <summary>
	/// 领料退料单据
	/// </summary>
	public class ProdDrawBill : BaseBill
	{
		public ProdDrawBill(IBillBasePage<GoodsBasePageAction> billBase, ProdDrawBillModel t) : base(billBase, t)
		{
		}
		public override System.Collections.Generic.List<GoodsValidation> GetValidator(System.Collections.Generic.List<GoodsValidation> list)
		{
			// The save state is read once here and decides which of the state-dependent checks
			// below are added.
			BillSaveState retailBillState = Action.GoodsBillState.BillSaveState;
			#region 必填验证
			list.Add(new GridDataValidation(this));
			list.Add(new ProdDrawBillValidation(this));
			list.Add(new VchPatChLimit(this));
			// Detail checks are appended after the three bill-level checks, one per detail row, in
			// row order.
			foreach(IBillDetailModel item in BillModel.BillDetials)
			{
				AddDetailValidator(item, list);
			}
			// The audit-finish check is added only for a new bill, not when editing.
			if(retailBillState == BillSaveState.Add)
			{
				list.Add(new AuditFinishValidate(this));
			}
			// The bill-number and type checks are added only in the Add or Edit state; other save
			// states skip them.
			if((retailBillState == BillSaveState.Add || retailBillState == BillSaveState.Edit))
			{
				list.Add(new BillNoValidate(this));
			}
			list.Add(new DateTimeValidation(this));
			if(retailBillState == BillSaveState.Add || retailBillState == BillSaveState.Edit)//单据不是增加就是修改
			{
				list.Add(new SltypeValidation(this));
			}
			#endregion
			return list;
		}

		/// <summary>
		/// This overrides the base hook so that each row is wrapped in ProdDrawDetailValidation.
		/// </summary>
		public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
		{
			list.Add(new ProdDrawDetailValidation(this, model));
		}
	}
	/// <summary>
	/// 生产领料单检查
	/// </summary>
	public class ProdDrawBillValidation : GoodsValidation, IExecuteInvoker
	{
		public ProdDrawBillValidation(GoodsBill bill) : base(bill) { }
		public ExecuteInvoker BeginInvoke()
		{
			var billModel = GoodsBill.BillModel;
			// The bill model is captured when BeginInvoke is called, before the callback runs. The
			// warehouse is required only when the bill is not multi-warehouse and the second
			// warehouse field is visible and empty.
			return new ExecuteInvoker(e =>
			{
				//单据必须验证 仓库是否多仓库
				if(!ClientBillUtils.CheckMutiKtype(0, billModel.VchType, billModel.VchCode) && Form.Ktype2.IsVisible && CustomString.Empty(FormatData.ObjToString(Form.Ktype2.Value)))
				{
					Form.Ktype2.Focus(true);
					e.NetworkFaildInvoke("必须输入仓库！");
					return;
				}
				e.Invoke();
			});
		}
	}
	/// <summary>
	/// 生产领料单明细录入检查
	/// </summary>
	public class ProdDrawDetailValidation : GoodsValidation, IExecuteInvoker
	{
		public ProdDrawDetailValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) { }
		public ExecuteInvoker BeginInvoke()
		{
			// The save state is captured when BeginInvoke is called, not when the callback later
			// runs.
			var saveType = GoodsBill.Action.GoodsBillState.BillSaveState;
			var billModel = GoodsBill.BillModel;
			return new ExecuteInvoker(e =>
			{
				//检查录入数量
				if(saveType == BillSaveState.Add)
				{
					// The multi-warehouse check skips rows whose product type is 1 and is skipped
					// when the second warehouse field is hidden.
					if(AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) != 1 && Form.Ktype2.IsVisible)
					{
						// The row is rejected only if the bill is multi-stock and neither the
						// header KtypeID2 nor the row's own KtypeID is set.
						if(billModel.MutilStock && string.IsNullOrEmpty(billModel.KtypeID2) && string.IsNullOrEmpty(BillDetailModel.KtypeID))//多仓库则检查是否选择了仓库
						{
							Form.Grid.Focus();
							e.NetworkFaildInvoke("第" + BillDetailModel.RowIndex + "行多仓库录入错误！");
							return;
						}
					}
					// When adding, the quantity must be strictly positive, so zero is rejected.
					if(BillDetailModel.Qty <= 0)
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
						return;
					}
					// A row with a positive Qty can still fail here if the unit rate gives a
					// base-unit quantity of zero or less.
					if(CarpaClient.Common.CalcRunner.CalcBaseQty(BillDetailModel.Qty, BillDetailModel.URate) <= 0) //检查录入数量和系数换算出来的基本单位数量相乘为0
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", BillDetailModel.RowIndex));
						return;
					}
					// The secondary-unit quantity may be zero but not negative.
					if(BillDetailModel.SideQty < 0)
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}副单位数量录入错误！", BillDetailModel.RowIndex));
						return;
					}
					// The location check applies only when TraDevVersion is 4, the voucher type is
					// not in the no-location list and the row's kwmancode is 1. The error message
					// uses the configured location name.
					if(SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) && BillDetailModel.DetailData.GetValue<int>("kwmancode") == 1 && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
						return;
					}
				}
				else
				{
					// In any state other than Add, zero quantities pass. Only negative Qty or
					// SideQty is rejected, and the warehouse, base-quantity and location checks
					// are not run.
					if(BillDetailModel.Qty < 0)
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
						return;
					}
					if(BillDetailModel.SideQty < 0)
					{
						Form.Grid.Focus();
						e.NetworkFaildInvoke(string.Format("第{0}副单位数量录入错误！", BillDetailModel.RowIndex));
						return;
					}
				}
				e.Invoke();
			});
		}
	}
}
