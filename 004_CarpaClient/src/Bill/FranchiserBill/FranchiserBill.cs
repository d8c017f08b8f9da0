/*
 * Builds and runs the save-time checks for franchise-store transfer bills and related bill types.
 * FranchiserBill.GetValidator picks header validators from the bill's VchType and the current
 * BillSaveState, then calls AddDetailValidator once per detail row to add row validators. Each
 * validator returns an ExecuteInvoker whose delegate either calls e.Invoke to hand control on, or
 * calls e.NetworkFaildInvoke with a message and returns without calling Invoke. Header checks read
 * form controls and the bill model, while row checks read one IBillDetailModel together with the
 * grid and global SysData settings.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using Newtonsoft.Json;

using System.Linq;
using Carpa.Collections;
using CarpaClient.Bill;
using CarpaClient.Other;
using CarpaClient.Common;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;





namespace CarpaClient.Bill.FranchiserBill
{
    /// <summary>
    /// 加盟店调拨单
    /// </summary>
    public class FranchiserBill : BaseBill
    {
        /// <summary>
        /// Passes the page and model straight to BaseBill; no extra setup happens here.
        /// </summary>
        public FranchiserBill(IBillBasePage<GoodsBasePageAction> billBase, FranchiserBillModel t)
            : base(billBase, t)
        {



        }

        /// <summary>
        /// Appends to the caller's list and returns that same list. saveState is read once, so
        /// every state-dependent choice below uses that one value. For example, an audit save of a
        /// 配送 bill adds CheckArLimitValidation, AuditFinishValidate, VipCardValidation,
        /// BillNoValidate, VSFHeaderMustValidate and SltypeValidation besides the unconditional
        /// validators.
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            BillSaveState saveState = this.Action.GoodsBillState.BillSaveState;
            list.Add(new GridDataValidation(this));
            list.Add(new VchPatChLimit(this)); //判断单据商品上限保存

            // CanSaveDraftAudingBillValidate is added only for VchType.加盟店调拨, the same type that
            // is left out of AuditFinishValidate below.
            if (BillModel.VchType == VchType.加盟店调拨)
                list.Add(new CanSaveDraftAudingBillValidate(this));

            list.Add(new FranchiserBillValidation(this));//加盟店校验

            if (BillBase.GoodsBill.BillModel.VchType == VchType.配送)
                list.Add(new CheckArLimitValidation(this));

            // Row validators come after the header ones above and before the trailing date and
            // quantity checks, two per detail row; blank rows are included, and
            // FranchiserDetailValidation passes them on.
            foreach (IBillDetailModel detailmodel in BillModel.BillDetials)
            {
                AddDetailValidator(detailmodel, list);
            }

            if (saveState == BillSaveState.审核)
            {
                if (BillModel.VchType != VchType.加盟店调拨)
                    list.Add(new AuditFinishValidate(this));
            }

            if (BillModel.VchType == VchType.配送 || BillModel.VchType == VchType.配送退货)
            {
                list.Add(new VipCardValidation(this));
            }


            // Bill-number and required-header checks run only in the 审核 and 录入 states; any other
            // save state skips them.
            if (saveState == BillSaveState.审核 || saveState == BillSaveState.录入)
            {
                list.Add(new BillNoValidate(this)); //单据号码验证
                list.Add(new VSFHeaderMustValidate(this));
            }

            list.Add(new DateTimeValidation(this));  //时间验证
            list.Add(new AccecpetQtyValidation(this));

            if (saveState == BillSaveState.审核 || saveState == BillSaveState.录入)
            {
                list.Add(new SltypeValidation(this));
            }

            return list;
        }


        /// <summary>
        /// Called from GetValidator for each detail; adds the row's expiry-date check and then
        /// FranchiserDetailValidation bound to the same row model.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {

            list.Add(new UseFullEndDateValidate(this, model));    //有效期 
            list.Add(new FranchiserDetailValidation(this, model));
        }
    }



    /// <summary>
    /// Asks for confirmation before saving a 差异验收单 whose total accepted quantity is zero or less;
    /// other bill types pass straight through.
    /// </summary>
    public class AccecpetQtyValidation : GoodsValidation, IExecuteInvoker
    {

        public AccecpetQtyValidation(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel model = GoodsBill.BillModel;
            CarpaServer.Bill.Proxy.BillWebServiceProxy proxy = GoodsBill.BillWebService;


            ExecuteInvoker invoker = new ExecuteInvoker((Executor e) =>
            {
                if (GoodsBill.BillModel.VchType == VchType.差异验收单)
                {
                    decimal acceptqty = 0;
                    // SummaryValue of the acceptqty column is nullable; a null summary counts as 0
                    // and therefore leads to the confirmation.
                    decimal? decqty = Form.Grid.Columns["acceptqty"].SummaryValue;
                    acceptqty = decqty == null ? 0 : (decimal)decqty;


                    if (acceptqty <= 0)
                    {
                        string msg = "验收数量为0，请确认是否全部拒收？";
                        // Runs after the user answers: it clears IsKeyPressed either way, on
                        // cancel moves focus to the qty cell and does not continue the chain, and
                        // on confirm continues with e.Invoke.
                        MessageBoxConfirmClosedHandler handler = delegate(bool ok)
                        {
                            Action.Form.IsKeyPressed.Value = false;
                            if (!ok)
                            {
                                Form.Grid.FocusSelectedRowColumn("qty");
                                return;
                            }

                            e.Invoke();
                        };

                        GraspMessageBox.Confirm(msg, handler);
                        // Returning here keeps the e.Invoke below from running before the user has
                        // answered; without it the save would go on at once and could be continued
                        // a second time from the handler.
                        return;
                    }
                }
                e.Invoke();
            });

            return invoker;
        }
    }


    /// <summary>
    /// For 配送 bills, requires a price type on the form and asks the server whether its id still
    /// exists; other types continue unchecked.
    /// </summary>
    public class PriceTypeValidation : GoodsValidation, IExecuteInvoker
    {

        public PriceTypeValidation(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            ExecuteInvoker invoker = new ExecuteInvoker((Executor e) =>
            {
                IBillClientModel model = GoodsBill.BillModel;
                if (model.VchType == VchType.配送)
                {
                    // A null Tag or empty display text counts as missing, so the Tag.ToString call
                    // below is reached only with a non-null Tag.
                    if (GoodsBill.Form.PriceType.Tag == null || GoodsBill.Form.PriceType.Text == "")
                    {
                        GoodsBill.Form.PriceType.Focus(true);
                        e.NetworkFaildInvoke("价格方式不能为空！");
                        return;
                    }

                    // A new service proxy is created on each run, and IsExistPRTypeId gets the
                    // Tag's string form; a false result fails with the deleted-price-type message.
                    CarpaServer.Other.Proxy.XwPPriceOrderSetFrmServiceProxy service = new CarpaServer.Other.Proxy.XwPPriceOrderSetFrmServiceProxy();

                    if (!service.IsExistPRTypeId(GoodsBill.Form.PriceType.Tag.ToString()))
                    {
                        GoodsBill.Form.PriceType.Focus(true);
                        e.NetworkFaildInvoke("该价格方式不存在,可能已经被删除！");
                        return;
                    }

                }
                e.Invoke();

            });

            return invoker;
        }
    }





    /// <summary>
    /// Header check for the store and warehouse fields. saveState and model are captured when
    /// BeginInvoke is called, not when the delegate later runs.
    /// </summary>
    public class FranchiserBillValidation : GoodsValidation, IExecuteInvoker
    {

        public FranchiserBillValidation(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            BillSaveState saveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel model = GoodsBill.BillModel;

            ExecuteInvoker invoker = new ExecuteInvoker((Executor e) =>
            {
                // When this branch is taken the audit-state checks below are skipped; a 加盟店调拨 bill
                // whose store field is hidden falls through to them instead.
                if (model.VchType == VchType.加盟店调拨 && Form.Mdtype.IsVisible)
                {
                    if (string.IsNullOrEmpty(model.MdTypeId.ToString()))
                    {
                        Form.Mdtype.Focus();

                        e.NetworkFaildInvoke("必须输入要货门店！");
                        return;
                    }
                }
                else if (saveState == BillSaveState.审核)
                {
                    if (Form.Mdtype.IsVisible)
                    {
                        if (string.IsNullOrEmpty(model.MdTypeId.ToString()))
                        {
                            Form.Mdtype.Focus();
                            // Only 配送 gets the requesting-store wording; every other type gets the
                            // return-store wording.
                            string msg = model.VchType == VchType.配送 ? "必须输入要货门店" : "必须输入退货门店";
                            e.NetworkFaildInvoke(msg);
                            return;
                        }
                    }

                    // Single-warehouse bills need a header warehouse when that field is visible
                    // and empty, unless no row with a PtypeID has a GetPtypeType other than 1;
                    // multi-warehouse bills are checked per row in FranchiserDetailValidation
                    // instead.
                    if (!model.MutilStock)
                    {
                        if (Form.Ktype.IsVisible)
                        {
                            if (string.IsNullOrEmpty(Form.Ktype.Text))
                            {
                                //判断所有商品是不是扣率商品
                                int flag = 0;
                                // Stops at the first row with a PtypeID whose GetPtypeType is not
                                // 1. Rows of types 1, 1, 2 set flag at the third row; rows of only
                                // type 1, or only blank rows, leave flag at 0 and the empty
                                // warehouse is accepted.
                                foreach (IBillDetailModel dt in model.BillDetials)
                                {
                                    if (!string.IsNullOrEmpty(dt.PtypeID) && AppUtilsClient.GetPtypeType(dt.PtypeID) != 1)//非扣率商品
                                    {
                                        flag = 1;   //必须录入的,只要有一个非扣率的流程就通过
                                        break;
                                    }
                                }
                                if (flag == 1)  //必须录入
                                {
                                    e.NetworkFaildInvoke("必须输入仓库！");
                                    return;
                                }

                            }

                        }
                    }
                }

                e.Invoke();
            });

            return invoker;
        }
    }

    /// <summary>
    /// Row check run once per detail row. The branch is chosen by bill type first, then by save
    /// state: 加盟店调拨, otherwise 审核, otherwise all remaining states; a non-blank row that passes its
    /// branch then also gets a grid-wide detail comparison unless the bill is 加盟店调拨.
    /// </summary>
    public class FranchiserDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public FranchiserDetailValidation(GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {



        }


        public ExecuteInvoker BeginInvoke()
        {
            // Captured when BeginInvoke is called, so the branch reflects the state at that
            // moment.
            BillSaveState saveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel billModel = this.GoodsBill.BillModel;



            ExecuteInvoker invoker = new ExecuteInvoker((Executor e) =>
            {

                if (billModel.VchType == VchType.加盟店调拨)
                {
                    // Blank rows skip the row checks and let the chain continue.
                    if (this.BillDetailModel.PtypeID == "") //如果是空行，则在命令中过滤掉
                    {
                        e.Invoke();
                        return;
                    }

                    // Zero and negative quantities fail with separate messages, and a positive Qty
                    // can still fail below when CalcBaseQty with URate yields zero or less.
                    if (this.BillDetailModel.Qty == 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，未录入要货数量！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (this.BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，要货数量不能为负！", this.BillDetailModel.RowIndex));
                        return;
                    }
                    if (CarpaClient.Common.CalcRunner.CalcBaseQty(this.BillDetailModel.Qty, this.BillDetailModel.URate) <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,换算出来的基本单位数量为0！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    // SideQty and AcceptSideQty may be zero but not negative.
                    if (this.BillDetailModel.SideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (this.BillDetailModel.AcceptSideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行验收副单位数量录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }



                    // A negative price is accepted only when the row's State is non-empty.
                    if (BillDetailModel.Price < 0 && string.IsNullOrEmpty(BillDetailModel.State))
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    // rationqty is read from the raw detail data with default 0; anything above
                    // the 1e-9 threshold counts as an existing distributed quantity, so tiny
                    // floating-point remainders are ignored.
                    if (Convert.ToDouble(this.BillDetailModel.DetailData.GetValue<double>("rationqty", 0d)) > 0.000000001)
                    {
                        e.NetworkFaildInvoke("已经被引用过，有配送数量，不能修改！");
                        return;
                    }

                    if (billModel.VchType != VchType.加盟店调拨)
                    {
                        if ((TraDevVersion)CarpaClient.SysData.TraDevVersion == TraDevVersion.总部版 &&
                            CarpaClient.VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) == false && // 有货位管理
                            this.BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && // 启用
                            string.IsNullOrEmpty(BillDetailModel.KWtypeID)) // 商品无货位
                        {
                            Form.Grid.Focus();
                            e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", this.BillDetailModel.RowIndex, CarpaClient.SysData.KwTypeName));
                            return;
                        }
                    }
                }
                else if (saveState == BillSaveState.审核)
                {
                    if (this.BillDetailModel.PtypeID == "") //如果是空行，则在命令中过滤掉
                    {
                        e.Invoke();
                        return;
                    }

                    // In multi-warehouse mode, a row whose GetPtypeType is not 1 needs either a
                    // header warehouse or its own KtypeID while the warehouse field is visible.
                    if (AppUtilsClient.GetPtypeType(this.BillDetailModel.PtypeID) != 1 &&
                        billModel.MutilStock && Form.Ktype.IsVisible &&
                        string.IsNullOrEmpty(Form.Ktype.Text) && string.IsNullOrEmpty(this.BillDetailModel.KtypeID))
                    {
                        Form.Ktype.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (billModel.VchType != VchType.加盟店调拨)
                    {
                        // Under 总部版, a row whose cached ptype record has cakwmancode 1 must carry
                        // a KWtypeID; the message uses SysData.KwTypeName as the field name.
                        if ((TraDevVersion)CarpaClient.SysData.TraDevVersion == TraDevVersion.总部版 &&
                            AppUtilsClient.GetbaseInfoCach("ptype", this.BillDetailModel.PtypeID).GetValue<int>("cakwmancode") == 1 && //--启用货位管理--有缓存
                            CustomString.Empty(this.BillDetailModel.KWtypeID))  // 商品无货位
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", this.BillDetailModel.RowIndex, CarpaClient.SysData.KwTypeName));
                            return;
                        }
                    }


                    // After the product checks, quantity must be strictly positive; zero and
                    // negative get different messages.
                    if (this.BillDetailModel.Qty == 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，未录入数量！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (this.BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，数量必须大于0！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    // Accepted quantity may equal but not exceed the quantity: Qty 10 with
                    // AcceptQty 10 passes, with 11 fails.
                    if (this.BillDetailModel.AcceptQty > this.BillDetailModel.Qty)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，验收数量不能大于配送数量！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    // && binds tighter than ||, so DiscountTotal is checked only for 折扣库存调价单,
                    // while a zero or negative Total or Price fails any bill type. Rows with a
                    // non-empty State are exempt from all three.
                    if (this.BillDetailModel.Total <= 0 || this.BillDetailModel.Price <= 0 || billModel.BillType == BillType.折扣库存调价单 && this.BillDetailModel.DiscountTotal <= 0)  //进价、金额、折扣金额等于0都强制录入
                    {
                        if (string.IsNullOrEmpty(this.BillDetailModel.State))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                            return;
                        }
                    }

                    // Only the lower bound, Discount greater than 0, is tested here.
                    if (billModel.BillType == BillType.折扣库存调价单 && this.BillDetailModel.Discount <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10!", this.BillDetailModel.RowIndex));
                        return;
                    }

                    // A GoodsNo of -9999 on a row of a 精确扣率 product fails with the no-batch
                    // message, but only when SelectJobVchtypes is true for the bill type.
                    if (CarpaClient.VchTypeHelper.SelectJobVchtypes(billModel.VchType) == true && //--出口校验
                        AppUtilsClient.GetCostModel(this.BillDetailModel.PtypeID) == CostModel.精确扣率 && //--精确扣率商品
                        string.IsNullOrEmpty(BillDetailModel.PtypeID) == false &&
                        BillDetailModel.GoodsNo == -9999)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,所选商品没有指定批次！", BillDetailModel.RowIndex));
                        return;
                    }

                    if (billModel.VchType == VchType.差异验收单 && BillDetailModel.Price > 0)
                    {
                        // The difference amount is (Qty - AcceptQty) * Price passed through
                        // FormatTotal. Qty 5, AcceptQty 4, Price 0.001 gives 0.001, which fails
                        // here if FormatTotal's precision turns it into 0 while the difference of
                        // 1 is still positive.
                        decimal dtotal = FormatData.FormatTotal((BillDetailModel.Qty - BillDetailModel.AcceptQty) * (decimal)BillDetailModel.Price);
                        if (dtotal == 0 && BillDetailModel.Qty - BillDetailModel.AcceptQty > 0)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误，差异验收生成的加盟店配送退货单金额为0! ", this.BillDetailModel.RowIndex));
                            // RowIndex is the row number shown in messages and RowIndex - 1 the
                            // grid index, so row 3 selects grid index 2 before its qty cell is
                            // focused.
                            Form.Grid.SelectedRowIndex = this.BillDetailModel.RowIndex - 1;
                            Form.Grid.FocusSelectedRowColumn("qty");
                            return;
                        }
                    }

                    // Under 销售版, secondary-unit quantities follow the main ones: SideQty not
                    // negative, AcceptSideQty not above SideQty, and for 差异验收单 full acceptance of
                    // Qty needs full acceptance of SideQty, while full acceptance of a non-zero
                    // SideQty needs a non-zero AcceptQty.
                    if ((TraDevVersion)CarpaClient.SysData.TraDevVersion == TraDevVersion.销售版)
                    {
                        if (this.BillDetailModel.SideQty < 0)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", this.BillDetailModel.RowIndex));
                            return;
                        }

                        if (this.BillDetailModel.AcceptSideQty > this.BillDetailModel.SideQty)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误，验收副单位数量不能大于副单位数量！", this.BillDetailModel.RowIndex));
                            return;
                        }
                        if (billModel.VchType == VchType.差异验收单)
                        {
                            if (this.BillDetailModel.AcceptQty == this.BillDetailModel.Qty && this.BillDetailModel.SideQty != this.BillDetailModel.AcceptSideQty)
                            {
                                e.NetworkFaildInvoke(string.Format("第{0}行录入错误，数量全部验收时,副单位数量也必须全部验收！", this.BillDetailModel.RowIndex));
                                Form.Grid.SelectedRowIndex = this.BillDetailModel.RowIndex - 1;
                                Form.Grid.FocusSelectedRowColumn("qty");
                                return;
                            }

                            if (this.BillDetailModel.AcceptQty == 0 && this.BillDetailModel.SideQty == this.BillDetailModel.AcceptSideQty && this.BillDetailModel.SideQty != 0)
                            {
                                e.NetworkFaildInvoke(string.Format("第{0}行录入错误，副单位数量全部验收时,验收数量不能为0！", this.BillDetailModel.RowIndex));
                                Form.Grid.SelectedRowIndex = this.BillDetailModel.RowIndex - 1;
                                Form.Grid.FocusSelectedRowColumn("qty");
                                return;
                            }
                        }
                    }

                    if ((TraDevVersion)CarpaClient.SysData.TraDevVersion == TraDevVersion.商品条码版 &&
                        this.BillDetailModel.SnDetails != null && this.BillDetailModel.SnDetails.Count > 0 && //有序列号
                        billModel.VchType == VchType.差异验收单) //验收入库
                    {
                        // Counts serial-number entries whose accept flag is true; entries without
                        // the flag count as not accepted. With Qty 3 and three serials, accepting
                        // all 3 units but only 2 serials fails the first check, and accepting 0
                        // units with any serial ticked fails the second.
                        int acceptSnCount = ((IEnumerable<IHashObject>)ClientBillUtils.TransformList(this.BillDetailModel.SnDetails)).Count(a => a.GetValue<bool>("accept", false) == true);

                        if (this.BillDetailModel.AcceptQty == this.BillDetailModel.Qty && acceptSnCount != this.BillDetailModel.SnDetails.Count)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误，非严格序列号商品数量全部验收时，序列号也必须全部验收！", this.BillDetailModel.RowIndex));
                            Form.Grid.SelectedRowIndex = this.BillDetailModel.RowIndex - 1;
                            Form.Grid.FocusSelectedRowColumn("qty");
                            return;
                        }

                        if (this.BillDetailModel.AcceptQty == 0 && acceptSnCount > 0)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误，非严格序列号商品验收数量为0时，不能验收序列号！", this.BillDetailModel.RowIndex));
                            Form.Grid.SelectedRowIndex = this.BillDetailModel.RowIndex - 1;
                            Form.Grid.FocusSelectedRowColumn("qty");
                            return;
                        }
                    }
                }
                else
                {
                    if (this.BillDetailModel.PtypeID == "") //如果是空行，则在命令中过滤掉
                    {
                        e.Invoke();
                        return;
                    }
                    // Other save states apply looser rules: zero quantity, price and total are
                    // allowed and only negatives fail, while the discount must still be positive
                    // for 折扣库存调价单.
                    if (this.BillDetailModel.Qty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (this.BillDetailModel.Total < 0 || this.BillDetailModel.Price < 0 || billModel.BillType == BillType.折扣库存调价单 && this.BillDetailModel.DiscountTotal < 0)
                    {
                        if (string.IsNullOrEmpty(this.BillDetailModel.State))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                            return;
                        }
                    }

                    if (this.BillDetailModel.SideQty < 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }

                    if (billModel.BillType == BillType.折扣库存调价单 && this.BillDetailModel.Discount <= 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10!", this.BillDetailModel.RowIndex));
                        return;
                    }

                }

                

                // Every row reaching this point passed its branch above; 加盟店调拨 bills are left out
                // of this quantity comparison.
                if (GoodsBill.BillModel.VchType != VchType.加盟店调拨)  //例外单据要去掉数量校验
                {
                    string message = "";

                    // licSource is 4 for 差异验收单 and 3 for every other type reaching here; it goes
                    // with the qty column, the numeric VchType and the zero-based grid row to
                    // CheckBillDetaiEqual, whose message is reported when it returns false.
                    int licSource = GoodsBill.BillModel.VchType == VchType.差异验收单 ? 4 : 3;

                    bool flag = ClientBillUtils.CheckBillDetaiEqual(this.Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, this.BillDetailModel.RowIndex - 1, ref message, licSource, 1); //客户端校验明细
                    if (!flag)
                    {
                        this.Form.Grid.Focus();
                        e.NetworkFaildInvoke(message);
                        return;
                    }
                }

                // Reached only when no check above failed; hands control on to the next validator.
                e.Invoke();

            });

            return invoker;


        }
    }
}
