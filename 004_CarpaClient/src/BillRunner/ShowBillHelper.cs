/*
 * Routes a row of bill data to the page or action that shows it, choosing by voucher type and open
 * state, and holds small grid helpers used by bill pages. ShowBill first asks the server whether
 * an opened bill still exists, then builds a parameter HashObject from the row and checks operator
 * rights. It then hands off to a fixed-asset action, the retail, task or BOM action, or a page
 * picked by GetBillPageAction. When a check stops a bill during batch printing, NextPrint loads
 * the next PrintList item into the same row and calls ShowBill again. OpenBillByVchcode loads a
 * bill asynchronously and re-enters ShowBill in Open state, while the remaining helpers decide
 * grid labels, outgoing grids and stock-location fields, and whether quantity cells keep user
 * input.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaClient.Bill.AccountBill;
using CarpaClient.Bill.AskQuoteBill;
using CarpaClient.Bill.ChangeBill;
using CarpaClient.Bill.DistBill;
using CarpaClient.Bill.ExpenseBill;
using CarpaClient.Bill.FranchiserBill;
using CarpaClient.Bill.ItemSaleBill;
using CarpaClient.Bill.LendBill;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.ProdCostDistributeBill;
using CarpaClient.Bill.ProdDrawBill;
using CarpaClient.Bill.ProfitBill;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Bill.StockBill;
using CarpaClient.Bill.SwitchBill;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaServer.Other.Proxy;
using SelneFen.Report;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.BillRunner
{
    /// <summary>
    /// Every member is static, so the class keeps no state; anything shared between calls travels
    /// in the row objects that callers pass in.
    /// </summary>
    public class ShowBillHelper
    {

        /// <summary>
        /// 通过IHashObject打开单据
        /// </summary>
        /// <param name="data">一行单据数据</param>
        /// <param name="billOpenState">状态 (the menus, which pass none, open a new bill)</param>
        /// <param name="parentAction">父页面</param>
        public static void ShowBill(IHashObject data, BillOpenState billOpenState = BillOpenState.New, PageAction parentAction = null)
        {
            // The activation check runs for every state except Open, so viewing an existing bill
            // is not blocked by it. It runs before the null check, so a null row in a non-Open
            // state is still checked.
            if (billOpenState != BillOpenState.Open)
            {
                AppUtilsClient.CheckActiveThrowMessage();
            }

            // A null row does nothing further and shows no message.
            if (data == null)
            {
                return;
            }

            // Only opened bills are looked up on the server. New, copied or modified rows go
            // straight to parameter building.
            if (billOpenState == BillOpenState.Open)
            {
                var vchcode = data.GetValue<int>(BillKeyField.vchcode);
                var vchtype = data.GetValue<int>(BillKeyField.vchtype);
                var proxy = new BusinessCommServiceProxy();
                var messStr = "";

                // The text shown for a missing bill depends on the raw vchtype: 7, 8 and 156 share
                // one message, 155 has its own, and every other type gets the default message.
                switch (vchtype)
                {
                    case 7:
                    case 8:
                    case 156:
                        messStr = "该单据不存在，可能已经被删除！";
                        break;
                    case 155:
                        messStr = "该派工单可能已经被删除，不能查看！";
                        break;
                    default:
                        messStr = "该单据不存在，可能已经被过账或删除！";
                        break;
                }

                // For vchtype 996 and 997, the existence lookup uses the row's invoicecode in
                // place of vchcode. For example, a row with vchtype 996, vchcode 10 and
                // invoicecode 52 calls IsBillDelete(996, 52).
                var number = vchtype == 996 || vchtype == 997 ? data.GetValue<int>("invoicecode") : vchcode;
                if (proxy.IsBillDelete(vchtype, number))
                {
                    // The box's callback moves on to the next item of a print batch, so a batch
                    // continues past a deleted bill. The return stops any attempt to open this
                    // one.
                    GraspMessageBox.Show(messStr, delegate
                    {
                        NextPrint(data, billOpenState, parentAction);
                    });
                    return;
                }
            }

            // param collects every value the chosen page reads at start-up. It is filled from the
            // row, with a default for each key the row lacks.
            var param = new HashObject();
            if (billOpenState != BillOpenState.New)
            {
                // For any state other than New, billtype is recomputed from vchcode and written
                // back into the caller's row. For vchtype 4 and 66, billbalancemode is also
                // written back. The param copies below then read these refreshed values rather
                // than whatever the row carried.
                data[BillKeyField.billtype] = ReportCommon.GetBillTypeByVchCode(data.GetValue<int>(BillKeyField.vchcode, 0));
                if (data.GetValue<int>(BillKeyField.vchtype, 0) == 4
                    || data.GetValue<int>(BillKeyField.vchtype, 0) == 66)
                {
                    data[BillKeyField.billbalancemode] = ReportCommon.GetBillBalanceModeByVchCode(data.GetValue<int>(BillKeyField.vchcode, 0));
                }
            }

            // Defaults keep param complete for sparse rows: missing numbers become 0, text becomes
            // empty and flags become false.
            param[BillKeyField.vchcode] = data.GetValue<int>(BillKeyField.vchcode, 0);
            param[BillKeyField.vchtype] = data.GetValue<int>(BillKeyField.vchtype, 0);
            param[BillKeyField.orderauditstate] = data.GetValue<int>(BillKeyField.orderauditstate, 0);
            // The page title comes from the row's voucher-type full name, not from any title key.
            param[BillKeyField.vchtitle] = data.GetValue<string>(BillKeyField.vchtype_vfullname, string.Empty);
            param[BillKeyField.billtype] = data.GetValue<int>(BillKeyField.billtype, 0);
            param[BillKeyField.billopenstate] = (int)billOpenState;
            param[BillKeyField.number] = data.GetValue<string>(BillKeyField.number, string.Empty);
            param[BillKeyField.continueprint] = data.GetValue<bool>(BillKeyField.continueprint, false);
            param[BillKeyField.printcheck] = data.GetValue<bool>(BillKeyField.printcheck, false);
            param[BillKeyField.ordervchcode] = data.GetValue<int>(BillKeyField.ordervchcode, 0);
            param[BillKeyField.btypeid] = data.GetValue<string>(BillKeyField.btypeid, string.Empty);
            param[BillKeyField.etypeid] = data.GetValue<string>(BillKeyField.etypeid, string.Empty);
            param[BillKeyField.mode] = data.GetValue<string>(BillKeyField.mode, string.Empty);
            param["MacAddress"] = AppUtilsClient.MacAddress;
            param[BillKeyField.iscopy] = data.GetValue<bool>(BillKeyField.iscopy, false);
            param[BillKeyField.isBalance] = data.GetValue<bool>(BillKeyField.isBalance, false);            
            param[BillKeyField.invoicecode] = data.GetValue<string>(BillKeyField.invoicecode, string.Empty);
            param[BillKeyField.invoicemode] = data.GetValue<string>(BillKeyField.invoicemode, string.Empty);
            param[BillKeyField.isunionquery] = data.GetValue<bool>(BillKeyField.isunionquery, false);
            // A row without its own balance mode falls back to the system-wide
            // SysData.BalanceMode.
            param[BillKeyField.billbalancemode] = data.GetValue<int>(BillKeyField.billbalancemode, SysData.BalanceMode);
            var vchType = (VchType)data.GetValue<int>(BillKeyField.vchtype, 0);
            // Opening an existing OutWarehouse bill always passes a cmode; a missing or empty
            // value becomes "F".
            if (vchType == VchType.OutWarehouse && billOpenState == BillOpenState.Open)
            {
                var miCmode = data.GetValue<string>(BillKeyField.cmode, "");
                param[BillKeyField.cmode] = miCmode == "" ? "F" : miCmode;
            }
            // For FranchiserOrder, the row's state field is forwarded under the acceptsate key.
            if (vchType == VchType.FranchiserOrder)
            {
                param[BillKeyField.acceptsate] = data.GetValue<int>(BillKeyField.state, 0);
            }
            var rtnMessage = "";
            // Fixed-asset types leave the generic path entirely. Each opens its own action in view
            // mode with vouchers hidden, and the method then returns, so none of the rights checks
            // or page settings below apply to them.
            if (VchTypeHelper.CheckExists(vchType, VchType.AssetPurchase, VchType.AssetReduction,
                VchType.AssetImpairment, VchType.AssetUpdate, VchType.AssetDepreciation))
            {
                var newParam = new HashObject();
                // Purchase and update both use FixedAssetsAction and are told apart by cMode 2 or
                // 4. Every asset page receives the bill's vchcode under its own ID key.
                if (vchType == VchType.AssetPurchase) //固定资产采购
                {
                    LimitUtils.Limit(742, OperatorLimit.Look, 1);
                    newParam[FixedAssetsFields.cMode] = 2;
                    newParam[BillParamFields.Mode] = "V";
                    newParam[BillParamFields.NoViewVoucher] = 1;
                    newParam[FixedAssetsFields.FixedAssetsID] = data.GetValue<int>(BillKeyField.vchcode);
                    var action = new FixedAssetsAction { PageParams = newParam };
                    action.ExecuteModal();
                }
                if (vchType == VchType.AssetReduction) //固定资产减少
                {
                    LimitUtils.Limit(743, OperatorLimit.Look, 1);
                    newParam[BillParamFields.Mode] = "V";
                    newParam[BillParamFields.NoViewVoucher] = 1;
                    newParam[FixedAssetsFields.FixedMinusID] = data.GetValue<int>(BillKeyField.vchcode);
                    var action = new FixedMinusAction { PageParams = newParam };
                    action.ExecuteModal();
                }
                if (vchType == VchType.AssetImpairment) //固定资产减值
                {
                    LimitUtils.Limit(744, OperatorLimit.Look, 1);
                    newParam[BillParamFields.Mode] = "V";
                    newParam[BillParamFields.NoViewVoucher] = 1;
                    newParam[FixedAssetsFields.FixedImpairmentID] = data.GetValue<int>(BillKeyField.vchcode);
                    var action = new FixedImpairmentAction { PageParams = newParam };
                    action.ExecuteModal();
                }
                if (vchType == VchType.AssetUpdate) //固定资产改制
                {
                    LimitUtils.Limit(745, OperatorLimit.Look, 1);
                    newParam[FixedAssetsFields.cMode] = 4;
                    newParam[BillParamFields.Mode] = "V";
                    newParam[BillParamFields.NoViewVoucher] = 1;
                    newParam[FixedAssetsFields.FixedChangeID] = data.GetValue<int>(BillKeyField.vchcode);
                    var action = new FixedAssetsAction { PageParams = newParam };
                    action.ExecuteModal();
                }
                // Depreciation sets mode 3 instead of Mode "V" and opens as an MDI window rather
                // than modally.
                if (vchType == VchType.AssetDepreciation) //固定资产折旧单
                {
                    LimitUtils.Limit(758, OperatorLimit.Look, 1);
                    newParam[FixedAssetsFields.mode] = 3;
                    newParam[FixedAssetsFields.FixedVchcode] = data.GetValue<int>(BillKeyField.vchcode);
                    newParam[BillParamFields.NoViewVoucher] = 1;
                    var action = new FixedDepreciation { PageParams = newParam };
                    action.ExecuteMDI();
                }
                return;
            }
            // Quotation and invoice types skip the Look-right check. For every other type, a
            // denied Look shows the returned message and then continues the print batch, the same
            // way a deleted bill does.
            if (!VchTypeHelper.CheckExists(vchType, VchType.QuotationBill
                , VchType.QuotationChange, VchType.Invoice, VchType.RetailInvoice)
                && !LimitUtils.GetLimitMessage((int)vchType, OperatorLimit.Look, out rtnMessage))
            {
                GraspMessageBox.Show(rtnMessage, delegate
                {
                    NextPrint(data, billOpenState, parentAction);
                });
                return;
            }
            // A brand-new bill (vchcode 0, state not Open) needs either the Add or the Copy right.
            // With both denied, the voucher's rights message is shown and the batch moves on. A
            // row with a non-zero vchcode passes this check even when both rights are denied.
            if (!VchTypeHelper.CheckExists(vchType, VchType.QuotationBill
                , VchType.QuotationChange, VchType.Invoice, VchType.RetailInvoice))
            {
                var flag1 = LimitUtils.Limit((int)vchType, OperatorLimit.Add, 0);
                var flag2 = LimitUtils.Limit((int)vchType, OperatorLimit.Copy, 0);

                if (!flag1 && !flag2 && data.GetValue<int>(BillKeyField.vchcode, 0) == 0
                    && billOpenState != BillOpenState.Open)
                {
                    var reMessage = LimitUtils.GetVchLimit((int)vchType);
                    GraspMessageBox.Show(reMessage, delegate
                    {
                        NextPrint(data, billOpenState, parentAction);
                    });
                    return;
                }
            }

            // Retail types always open RetailBillAction modally with param. When the system option
            // retail_save_option is "1", the Copy right is required first, and a denial shows its
            // message and moves on.
            if (VchTypeHelper.IsRetailVchtypes(vchType))
            {
                LimitUtils.Limit((int)vchType, OperatorLimit.Copy, 0);
                var check = SysData.GetSysData("retail_save_option").ToString();
                var msg = "";
                if (check.Equals("1") && !LimitUtils.GetLimitMessage((int)vchType, OperatorLimit.Copy, out msg))
                {
                    GraspMessageBox.Show(msg, delegate
                    {
                        NextPrint(data, billOpenState, parentAction);
                    });
                    return;
                }

                var isRunning = CarpaBrowser.IsRunning;

                var pageAction = new RetailBillAction();
                pageAction.PageParams = param;
                pageAction.ExecuteModal();
            }
            else if (vchType == VchType.ProgressTask)
            {
                var action = new BillProductTaskAction { PageParams = param, ParentAction = parentAction };
                action.ExecuteModal();
            }
            else if (vchType == VchType.BomPlan)    //bom计划单
            {
                var action = new BomPlanAction { PageParams = param, ParentAction = parentAction };
                action.ExecuteModal();
            }
            else
            {
                // All remaining types use the page mapped by GetBillPageAction. An unmapped type
                // yields null, and nothing opens and no message is shown.
                var billAction = GetBillPageAction(vchType);
                if (billAction == null) return;

                // param is copied into the page's existing PageParams rather than replacing them,
                // so keys the page set for itself and param lacks survive.
                param.CopyTo(billAction.Action.PageParams);

                // Quotations open at once and skip the batch-print, posting and parent wiring
                // below.
                if (vchType == VchType.QuotationBill || vchType == VchType.QuotationChange)
                {
                    billAction.Action.ExecuteMDI();
                    return;
                }
                if (vchType == VchType.Invoice || vchType == VchType.RetailInvoice)
                {
                    // Invoices keep the calling page as BathPageAction.
                    billAction.Action.BathPageAction = parentAction;
                }

                // A retail bill opened for anything but viewing also needs right 736 with Copy.
                // When that check returns false, the method stops before the page opens.
                if (vchType == VchType.RetailBill && billOpenState != BillOpenState.Open &&
                    !LimitUtils.Limit(736, OperatorLimit.Copy, 1))
                {
                    return;
                }

                // The presence of the continueprint key marks a batch item, whatever its value.
                // The page receives the whole print list, the current index and the trimmed form
                // title, so it can step through the batch.
                if (data.ContainsKey(BillKeyField.continueprint))  //判断是否有下一张打印单据
                {
                    billAction.Action.BathPrintList = data.GetValue<IList>("PrintList", null);
                    billAction.Action.PageParams[BillKeyField.printIndex] = data.GetValue<int>(BillKeyField.printIndex, 0);
                    billAction.Action.PageParams[BillKeyField.formtitle] = data.GetValue<string>(BillKeyField.formtitle, string.Empty).Trim();
                }

                // In Check state, the page receives the list of bills to post, the current
                // position in that list and the parent page, so it can post them one after
                // another.
                if (billOpenState == BillOpenState.Check) //过账一张单据
                {
                    billAction.Action.BathPostBillList = data.GetValue<IList>("PostList", null);
                    billAction.Action.PageParams["PostIndexOf"] = data.GetValue<int>("PostIndexOf", 0);
                    billAction.Action.BathPageAction = parentAction;
                }

                // Modify and CopyNew also link back to the parent page.
                if (billOpenState == BillOpenState.Modify || billOpenState == BillOpenState.CopyNew)
                {
                    billAction.Action.BathPageAction = parentAction;
                }

                // When stockflag is set, the row's ready-made detail list becomes the page's
                // details parameter.
                if (data.GetValue<bool>(BillFields.stockflag, false))
                {
                    billAction.Action.PageParams[BillParamFields.details] = data.GetValue<IHashObjectList>(BillParamFields.details);
                }

                billAction.Action.ExecuteMDI();
            }
        }

        /// <summary>
        /// 通过IHashObject下一张打印单据
        /// </summary>
        /// <param name="data">一行单据数据</param>
        /// <param name="billOpenState">状态</param>
        /// <param name="parentAction">父页面</param>
        public static void NextPrint(IHashObject data, BillOpenState billOpenState, PageAction parentAction = null)
        {
            // Rows without printIndex are not part of a print batch, so failures outside a batch
            // end here.
            if (!data.ContainsKey(BillKeyField.printIndex))
            {
                return;
            }

            // PrintList is expected on any row that carries printIndex.
            var index = data.GetValue<int>(BillKeyField.printIndex);
            var printArr = data.GetValue<IList>(BillFields.PrintList);

            // Only advances while a later item exists. At index 2 of a four-item list, item 3 is
            // copied onto the same row object, printIndex becomes 3, and ShowBill runs again. At
            // index 3 the batch ends. ShowBill and NextPrint call each other, so each skipped item
            // adds a level of recursion.
            if (index < printArr.Count - 1)
            {
                ((IHashObject)printArr[index + 1]).CopyTo(data);
                data[BillKeyField.printIndex] = index + 1;
                ShowBill(data, billOpenState, parentAction);
            }
        }

        /// <summary>
        /// 根据vchcode刷新打开单据
        /// </summary>
        /// <param name="vchcode"></param>
        /// <param name="vchtype"></param>
        public static void OpenBillByVchcode(int vchcode, int vchtype)
        {
            // Builds a request to load one bill read-only, with billopenstate set to the raw value
            // 2.
            var param = new HashObject();
            var proxy = new BillWebServiceProxy();

            param[BillKeyField.vchcode] = vchcode;
            param[BillKeyField.vchtype] = vchtype;
            param[BillKeyField.billopenstate] = 2;
            param[BillKeyField.ReadOnly] = true;

            // billInfo names the detail tables to load for each bill block. Type 146 takes its
            // account block from 账单, and every other type takes it from 财务.
            var billInfo = new HashObject();
            billInfo[BillParamFields.details] = ClientBillUtils.GetDlyName(BillOpenState.Open, (VchType)vchtype, BillBlock.明细);
            if (vchtype == 146)
            {
                billInfo[BillParamFields.account] = ClientBillUtils.GetDlyName(BillOpenState.Open, (VchType)vchtype, BillBlock.账单);
            }
            else
            {
                billInfo[BillParamFields.account] = ClientBillUtils.GetDlyName(BillOpenState.Open, (VchType)vchtype, BillBlock.财务);
            }
            billInfo[BillParamFields.preferential] = ClientBillUtils.GetDlyName(BillOpenState.Open, (VchType)vchtype, BillBlock.优惠);
            // The load is asynchronous and the result arrives in the callback. A null result opens
            // nothing. A loaded bill is flagged isunionquery and opened in Open state, so it
            // passes through the server deletion check in ShowBill again.
            proxy.LoadBillByVchcode(param, billInfo, delegate (IHashObject data)
            {
                if (data != null)
                {
                    data[BillKeyField.isunionquery] = true;
                    ShowBill(data, BillOpenState.Open);
                }
            });
        }

        public static string GetKtypeName(VchType vchtype, string ktypeName)
        {
            // Picks a warehouse caption for four bill types. A name containing "2" gets the first
            // set of captions (要货, 退货 or 发货), and any other name gets the second set (配送 or 收货).
            // Other types return an empty string, and ktypeName must not be null, because Contains
            // is called on it.
            var labelName = "";
            if (ktypeName.Contains("2"))
            {
                switch (vchtype)
                {
                    case VchType.OutWarehouse:
                        labelName = "要货";
                        break;
                    case VchType.InWarehouse:
                        labelName = "退货";
                        break;
                    case VchType.SaleBill:
                        labelName = "发货";
                        break;
                    case VchType.ReturnBill:
                        labelName = "发货";
                        break;
                }
            }
            else
            {
                switch (vchtype)
                {
                    case VchType.OutWarehouse:
                        labelName = "配送";
                        break;
                    case VchType.InWarehouse:
                        labelName = "收货";
                        break;
                    case VchType.SaleBill:
                        labelName = "收货";
                        break;
                    case VchType.ReturnBill:
                        labelName = "收货";
                        break;
                }
            }
            return labelName;
        }

        /// <summary>
        /// 根据单据类型判断使用哪个action
        /// </summary>
        /// <param name="vchType"></param>
        /// <returns>Action</returns>
        public static IBillBasePage<GoodsBasePageAction> GetBillPageAction(VchType vchType)
        {
            // Creates a new page instance on every call. Several page classes serve many types;
            // for example, SwitchBillPage handles SwitchBill, StockBill, both sub-warehouse bills
            // and DirectDispatching. Any type not listed returns null.
            IBillBasePage<GoodsBasePageAction> page = null;
            switch (vchType)
            {
                case VchType.BuyReBill:
                case VchType.ExchangeBill:
                case VchType.PopReturnBill:
                case VchType.SubLeftScore:
                case VchType.OtherSaleNotStock:
                case VchType.SubTakeBill:
                case VchType.OtherSaleReturnNotStock:
                case VchType.Exchange2Bill:
                case VchType.BuyBill:
                case VchType.PopPurchase:
                case VchType.OtherBuyNotStock:
                case VchType.OtherBuyReturnNotStock:
                    page = new SaleBillPage();
                    break;

                case VchType.AskQuoteBill:
                case VchType.OrderBill:
                    page = new OrderBillPage();
                    break;

                case VchType.RecBill:
                case VchType.FeeBill:
                case VchType.ChildOrderBill:
                case VchType.FeeSurvey:
                case VchType.FeeShare:
                case VchType.PayBill:
                case VchType.FeeOption:
                case VchType.AssetBill:
                case VchType.ScrapBill:
                case VchType.ScrapReturnBill:
                case VchType.BorrowBill:
                case VchType.Sr_presaleorder:
                case VchType.Sr_return:
                case VchType.PrepayBill:
                case VchType.OtherIncome:
                case VchType.OtherExpense:
                case VchType.CashTransfer:
                    page = new ExpenseBillPage();
                    break;

                case VchType.CheckBill:
                case VchType.OtherLend:
                case VchType.SubScoreExpress:
                case VchType.SubScoreReturn:
                case VchType.BuyLend:
                case VchType.BuyLendBack:
                case VchType.SaleLend:
                case VchType.SaleLendBack:
                case VchType.LendIn:
                case VchType.LendInBack:
                case VchType.LendOut:
                case VchType.LendOutBack:
                    page = new LendBillPage();
                    break;

                case VchType.CommissionOther:
                case VchType.CommJobs:
                    page = new CommissionOthBillPage();
                    break;

                case VchType.SwitchBill: page = new SwitchBillPage(); break;

                case VchType.SaleBill:
                case VchType.ReturnBill:
                case VchType.LimitOrder:
                    page = new ChangeBillPage();
                    break;
                case VchType.AccountBill:
                    page = new AccountBillPage();
                    break;
                case VchType.StockBill:
                case VchType.SubOutWarehouse:
                case VchType.SubInWarehouse:
                case VchType.DirectDispatching:
                    page = new SwitchBillPage();
                    break;
                case VchType.GroupApply: //调货申请
                case VchType.OutWarehouse:
                case VchType.InWarehouse:
                    page = new ApplyBillPage();
                    break;
                case VchType.ProdDraw:
                case VchType.ProdDrawBack:
                    page = new ProdDrawBillPage();
                    break;
                case VchType.ItemSale: //组合销售
                case VchType.ItemSaleReturn:
                    page = new ItemSaleBillPage();
                    break;
                case VchType.LossReport:    //报损报溢
                case VchType.OverflowReport:
                case VchType.ReturnBill2:
                case VchType.RetailBill:
                    page = new StockBillPage();
                    break;
                case VchType.DistBill:
                    page = new DistBillPage();
                    break;
                case VchType.Invoice:
                case VchType.RetailInvoice:
                    page = new InvoiceBillPage();
                    break;
                case VchType.Profit:
                case VchType.ProfitSurvey:
                    page = new ProfitBillPage();
                    break;
                case VchType.CostFee:
                    page = new ProdCostDistributeBillPage();
                    break;
                case VchType.StoreBill:
                case VchType.InvAllotBill:
                case VchType.MovementBill:
                case VchType.ModificationBill:
                case VchType.FranchiserOrder:
                    page = new FranchiserBillPage();
                    break;
                case VchType.QuotationBill:
                case VchType.QuotationChange:
                    page = new AskQuoteBillPage();
                    break;
            }
            return page;
        }

        /// <summary>
        /// 打开其他出库单和其他入库单页面
        /// </summary>
        /// <param name="AUserLimitNo">单据权限编号</param>
        /// <param name="inVoiceData">单据数据</param>
        /// <param name="billOpenState">新建或查看</param>
        public static void ShowOtherBill(int AUserLimitNo, IHashObject inVoiceData, BillOpenState billOpenState, PageAction parentAction = null)
        {
            // Rights numbers 451 and 453 open an outgoing bill (imode "0"), and 452 and 454 an
            // incoming one (imode "1"). New requires the Add right and sets editmode "A", while
            // Open requires Look and sets "V". A denied right returns before any page opens.
            switch (AUserLimitNo)
            {
                case 451:           //其他出库单1
                case 453:           //其他出库单2

                    inVoiceData["imode"] = "0";
                    if (billOpenState == BillOpenState.New)
                    {
                        if (!LimitUtils.Limit(AUserLimitNo, OperatorLimit.Add, 1))
                        {
                            return;
                        }
                        inVoiceData["editmode"] = "A";
                    }
                    else if (billOpenState == BillOpenState.Open)
                    {

                        if (!LimitUtils.Limit(AUserLimitNo, OperatorLimit.Look, 1))
                        {
                            return;
                        }
                        inVoiceData["editmode"] = "V";
                    }
                    // Other states leave editmode as the caller set it, and rights numbers outside
                    // the four skip every check and set neither key.
                    break;

                case 452:       //其他入库单1
                case 454:       //其他入库单2

                    inVoiceData["imode"] = "1";
                    if (billOpenState == BillOpenState.New)
                    {
                        if (!LimitUtils.Limit(AUserLimitNo, OperatorLimit.Add, 1))
                        {
                            return;
                        }
                        inVoiceData["editmode"] = "A";
                    }
                    else if (billOpenState == BillOpenState.Open)
                    {
                        if (!LimitUtils.Limit(AUserLimitNo, OperatorLimit.Look, 1))
                        {
                            return;
                        }
                        inVoiceData["editmode"] = "V";
                    }
                    break;
            }

            // The caller's row becomes the new page's PageParams as the same object, so the imode
            // and editmode written above reach the page.
            IBillBasePage<GoodsBasePageAction> invoiceInfo = new InvoiceBillPage();
            invoiceInfo.Action.PageParams = inVoiceData;
            invoiceInfo.Action.ExecuteMDI();
        }

        /// <summary>
        /// 是否保留用户输入qty的数量
        /// </summary>
        /// <param name="row">行数据</param>
        /// <param name="grid">列表控件</param>
        /// <returns>是否保留</returns>
        public static bool IsQtyKeepUserInput(IHashObject row, DataGrid grid)
        {
            // Works out whether a row's quantity keeps the user's input and records the answer in
            // the row's iskeep field on every path before returning it. Grids on forms other than
            // GoodsBasePageForm always get false.
            var isKeep = false;
            if (grid.Form is GoodsBasePageForm)
            {
                var goodsBaseForm = grid.Form as GoodsBasePageForm;
                var vchType = (VchType)goodsBaseForm.VchType.Value;
                // In trade version 2, for types that have details, the batch attribute pgmancode
                // decides. LimitOrder keeps the quantity only when pgmancode is non-zero and
                // costmode is 3.
                if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vchType))
                {
                    var pgmanMode = row.GetValue("pgmancode", 0);  //料品是否批次属性
                    if (vchType == VchType.LimitOrder)
                    {
                        var PriceType = row.GetValue("costmode", 0);
                        if (pgmanMode != 0 && PriceType == 3)
                        {
                            row[BillGridFields.iskeep] = true;
                            return true;
                        }
                        row[BillGridFields.iskeep] = false;
                        return false;
                    }
                    // With pgmancode 2, the quantity is kept unless the type takes Mxm input or is
                    // CheckBill. It is forced to be kept for SubInWarehouse or StockBill on "Grid"
                    // and for SubOutWarehouse on "Grid2".
                    if (pgmanMode == 2)
                    {
                        isKeep = !VchTypeHelper.MxmInputVchtypes(vchType) 
                            && vchType != VchType.CheckBill;
                        if (VchTypeHelper.CheckExists(vchType, VchType.SubInWarehouse, VchType.StockBill)
                            && (grid.Name == "Grid"))
                        {
                            isKeep = true;
                        }

                        if (VchTypeHelper.CheckExists(vchType, VchType.SubOutWarehouse)
                            && (grid.Name == "Grid2"))
                        {
                            isKeep = true;
                        }
                        row[BillGridFields.iskeep] = isKeep;
                        return isKeep;
                    }

                    // Any other pgmancode keeps the quantity only when it is 1 and the type is not
                    // an order type, except on SwitchBill's "Grid". For example, a SaleBill row
                    // with pgmancode 1 gives true, and one with pgmancode 0 gives false.
                    isKeep = row.GetValue("pgmancode", 0) == 1 && !VchTypeHelper.OrderVchtypes(vchType);
                    if (grid.Name == "Grid" && vchType == VchType.SwitchBill)
                    {
                        isKeep = false;
                    }
                    row[BillGridFields.iskeep] = isKeep;
                    return isKeep;
                }
                // In trade version 3, for serial-number input or sale types, the quantity is kept
                // when snmancode is 1. It is then cleared for a LimitOrder without costmode 3, for
                // the four sub-score types and for SwitchBill's "Grid".
                if (SysData.TraDevVersion == 3
                    && (VchTypeHelper.SNInPutVchtypes(vchType)
                    || VchTypeHelper.SnSaleVchtypes(vchType)))
                {
                    isKeep = row.GetValue("snmancode", 0) == 1;
                    //销售类，序列号不输入数量
                    if (vchType == VchType.LimitOrder && row.GetValue("costmode", 0) != 3)
                    {
                        isKeep = false;
                    }
                    var vchTypeArray =new[]{VchType.SubScoreReturn, VchType.SubTakeBill, VchType.SubLeftScore,
                                                               VchType.SubScoreExpress};
                    if (VchTypeHelper.CheckExists(vchType, vchTypeArray))
                    {
                        isKeep = false;
                    }

                    if (vchType == VchType.SwitchBill && grid.Name == "Grid")
                    {
                        isKeep = false;
                    }

                    row[BillGridFields.iskeep] = isKeep;
                    return isKeep;
                }
                // Every other version or type records false.
                row[BillGridFields.iskeep] = false;
                return false;
            }
            row[BillGridFields.iskeep] = false;
            return false;
        }

        public static bool IsOutGrid(VchType vchtype, string gridName = "Grid")
        {
            // Only types accepted by SlOutVchTypes can have an outgoing grid. SubOutWarehouse
            // counts only "Grid2", SaleBill and ReturnBill count any grid, and the others count
            // only "Grid". For example, SubOutWarehouse called with the default "Grid" returns
            // false.
            var isOut = false;
            if (VchTypeHelper.SlOutVchTypes(vchtype))
            {
                if (vchtype == VchType.SubOutWarehouse)
                {
                    if (gridName == "Grid2")
                    {
                        isOut = true;
                    }
                }
                else if (vchtype == VchType.SaleBill || vchtype == VchType.ReturnBill)
                {
                    isOut = true;
                }
                else if (gridName == "Grid")
                {
                    isOut = true;
                }
            }

            return isOut;
        }

        public static bool IsOutSltype(VchType vchtype, string sltypeidname)
        {
            // For these return-style types the field "sltypeid" is not outgoing and any other
            // field name is. OutWarehouse reverses that, and every other type treats any field as
            // outgoing.
            if (vchtype == VchType.ReturnBill || vchtype == VchType.SaleBill //退货
                || vchtype == VchType.InWarehouse || vchtype == VchType.ReturnBill2)//5.9新增不同种退货单 
            {
                if (sltypeidname == "sltypeid")
                {
                    return false;
                }
                return true;
            }
            if (vchtype == VchType.OutWarehouse)//配送
            {
                if (sltypeidname == "sltypeid")
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 去掉单据明细保留录入的数量
        /// </summary>
        /// <param name="gird">列表控件</param>
        public static void RemoveKeepUserInput(DataGrid gird)
        {
            // Turns off KeepUserInput on each column that IsFormatColumn accepts, and leaves all
            // other columns unchanged. IsFormatColumn returns true only for an XWNumberColumn, so
            // the cast always holds.
            foreach (var col in gird.Columns)
            {
                if (IsFormatColumn(col))
                {
                    ((XWNumberColumn)col).KeepUserInput = false;
                }
            }
        }

        /// <summary>
        /// 是否是资源Type列，如里是计算列,并且Expression不为空
        /// </summary>
        /// <param name="column">列</param>
        /// <returns>是否是资源Type列</returns>
        public static bool IsFormatColumn(Column column)
        {
            // Any other column type becomes null under the as-cast and returns false. Only
            // editable formula number columns whose Expression differs from "" qualify.
            var col = column as XWNumberColumn;
            if (col != null && col.IsFormulaColumn && col.Expression != "" && !col.IsReadOnly)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 设置明细自动明细上取值的仓库编码为null
        /// 同i5逻辑一致
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public static IHashObject SetSltypeToNull(IHashObject rowData)
        {
            // Does anything only when stock locations are in use, and returns the same row object
            // it was given.
            if (SysCon.UseStockLocation)
            {
                var isService = 0;
                // The item's ptypetype is read from the row when present, and otherwise from the
                // base-info cache by ptypeid. A row with neither leaves the value at 0, so nothing
                // is cleared.
                if (rowData.ContainsKey(GoodsPtypeFields.ptypetype))
                {
                    isService = rowData.GetValue(GoodsPtypeFields.ptypetype, 0);
                }
                else
                {
                    var ptypeId = rowData.GetValue<string>(RetPtypeFields.ptypeid, "");
                    if (!string.IsNullOrEmpty(ptypeId))
                    {
                        isService = int.Parse(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, GoodsPtypeFields.ptypetype).ToString());
                    }
                }
                
                // Only items with ptypetype 1 have both stock-location id, name and code sets
                // cleared. They are set to empty strings rather than removed.
                if (isService == 1)//降级处理(如果勾选的目的优先去明细，但服务类料品不能从明细去，所以强制改为优先料品)
                {
                    rowData[GoodsPtypeFields.sltypeid] = string.Empty;
                    rowData[StockFields.slfullname] = string.Empty;
                    rowData[StockFields.slusercode] = string.Empty;
                    rowData[GoodsPtypeFields.sltypeid2] = string.Empty;
                    rowData[StockFields.sl2fullname] = string.Empty;
                    rowData[StockFields.sl2usercode] = string.Empty;
                }
            }
            return rowData;
        }
    }
}
