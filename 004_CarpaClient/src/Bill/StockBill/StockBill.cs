/*
 * Builds the list of validators for a stock bill and provides the bill-level check that runs in
 * that list. StockBill.GetValidator appends to the caller's list in a fixed order: general grid
 * and stock checks, two checks for each detail model, extra checks only in the Post or Long save
 * states, and a date check last. StockBillValidation.BeginInvoke returns an ExecuteInvoker whose
 * callback checks the warehouse fields, then the LXtype choice. Each path through that callback
 * makes exactly one call on its argument: NetworkFaildInvoke with a message on failure, or Invoke
 * on success.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using ClientProxy = CarpaServer.Bill.Proxy;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Bill;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.StockBill
{
    public class StockBillModel : BillModel
    {
        public StockBillModel():base()
        {
        }
    }
	
	public class StockBill : BaseBill
	{

        public StockBill(IBillBasePage<GoodsBasePageAction> billBase, StockBillModel t)
            : base(billBase, t)
		{
		}

        /// <summary>
        /// Adds to and returns the same list it receives, so the order of the Add calls below sets
        /// each validator's position.
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            BillSaveState saveState = Action.GoodsBillState.BillSaveState;
            list.Add(new GridDataValidation(this));
            list.Add(new StockBillValidation(this));
            list.Add(new VchPatChLimit(this));
            // There is one AddDetailValidator call per detail model, so a bill with three details
            // adds six validators here.
            foreach (IBillDetailModel detail in BillModel.BillDetials)
            {
                AddDetailValidator(detail, list);
            }
            if (saveState == BillSaveState.Post || saveState == BillSaveState.Long)
            {
                list.Add(new BillNoValidate(this));
                list.Add(new VSFHeaderMustValidate(this));
            }
            if (Action.GoodsBillState.BillSaveState == BillSaveState.Post || Action.GoodsBillState.BillSaveState == BillSaveState.Long)
            {
                list.Add(new SltypeValidation(this));
            }   
            list.Add(new DateTimeValidation(this));
            return list;
        }

        /// <summary>
        /// GetValidator calls this once per detail model, and both validators are bound to that
        /// model.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            list.Add(new UseFullEndDateValidate(this, model));
            list.Add(new StockDetailValidation(this, model));
        }


	}
    public class StockBillValidation : GoodsValidation, IExecuteInvoker//验证管家顺：先仓库是否重复，然后检查关联类型是否存在
    {
        public StockBillValidation(GoodsBill bill)
            : base(bill)
        { 
        }

        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel model = GoodsBill.BillModel;
            return new ExecuteInvoker((e) =>
            {
                if (model.VchType == VchType.StockTransfer) //调拨单
                {
                    // CustomString.Empty(...) != false holds when the value is empty, so a
                    // required-field check fails only when CheckMutiKtype returns false and the
                    // field is blank. This check tests the model's KtypeID but puts focus on the
                    // Ktype control.
                    if (!ClientBillUtils.CheckMutiKtype(0, model.VchType, model.VchCode) && (CustomString.Empty(model.KtypeID) != false))
                    {
                        Form.Ktype.Focus(true);
                        e.NetworkFaildInvoke("必须输入入货仓库！");
                        return;
                    }

                    if (!ClientBillUtils.CheckMutiKtype(0, model.VchType, model.VchCode) && (CustomString.Empty(Convert.ToString(Form.Ktype2.Value)) != false))
                    {
                        Form.Ktype2.Focus(true);
                        e.NetworkFaildInvoke("必须输入发货仓库！");
                        return;
                    }

                    // With stock locations on for this voucher type, equal warehouses pass as long
                    // as SlTypeId and SlTypeId2 differ. For example, the same warehouse with
                    // locations A and B passes, but the same warehouse and the same location
                    // fails. Without stock locations, any equal pair of warehouse values fails.
                    if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(model.VchType))
                    {
                        if (object.Equals(Form.Ktype.Value, Form.Ktype2.Value) && (BillDetailModel.SlTypeId == BillDetailModel.SlTypeId2))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库和货位都相同，请重新选择！", BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    else if (object.Equals(Form.Ktype.Value, Form.Ktype2.Value))
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库相同，请重新选择！", BillDetailModel.RowIndex));
                        return;
                    }
                }
                else//盘赢单\盘亏单
                {
                    // Voucher types other than StockTransfer need only the Ktype2 warehouse.
                    if (!ClientBillUtils.CheckMutiKtype(0, model.VchType, model.VchCode) && (CustomString.Empty(Convert.ToString(Form.Ktype2.Value)) != false))
                    {
                        Form.Ktype2.Focus(true);
                        e.NetworkFaildInvoke("必须输入仓库！");
                        return;
                    }
                }
                if (model.VchType == VchType.TransferIn || model.VchType == VchType.TransferInOut)
                {
                    if (Form.LXtype.SelectedIndex == -1)
                    {
                        Form.LXtype.Focus(true);
                        e.NetworkFaildInvoke("必须选择出入库类型！");
                        return;
                    }
                    // An empty LXtype value skips the server check and falls through to the final
                    // Invoke.
                    string typeId = FormatData.ObjToString(Form.LXtype.Value);
                    if (!CustomString.Empty(typeId))
                    {
                        // The name is captured before the asynchronous call, so the message names
                        // the entry as it was when the check began.
                        string tempLxname = Form.LXtype.Text;
                        GoodsBill.BillWebService.IsExistLxType(typeId, (flag) =>
                        {
                            if (!flag)
                            {
                                e.NetworkFaildInvoke(Form.LXtype.Label + "【" + tempLxname + "】可能被删除，请重新选择！");
                                Form.LXtype.Focus(true);
                                // On failure the list is reloaded with flag 1 for TransferIn and
                                // -1 for TransferInOut. The selection is then cleared so a new
                                // choice is required.
                                int lxFlag = (model.VchType == VchType.TransferIn) ? 1 : -1;
                                Form.LXtype.DataSource = GoodsBill.BillWebService.LoadLxTypeCbb(lxFlag);

                                Form.LXtype.SelectedIndex = -1;
                                return;
                            }
                            else
                            {
                                e.Invoke();
                                return;
                            }
                        });
                        // Returning here leaves the final Invoke to the server callback. Without
                        // it the chain would continue before the existence check answered.
                        return;
                    }
                }

                e.Invoke();
            });
        }
    }
}
