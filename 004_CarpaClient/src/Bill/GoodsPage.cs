/*
 * Holds part of an abstract, generic bill page for goods bills. It checks the bill's two grids for
 * rows in voucher-type-specific name and code columns. On load, it binds the header, restores
 * labels from the server's bill record, and fetches member card details asynchronously. It also
 * derives the page's current state and read-only flag from how the bill was opened, the user's
 * permissions and an audit flag. The remaining members set the decimal formats of the total fields
 * and pick the "I" or "S" direction letter for the main grid from the voucher-type groups.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Bill;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

// ReSharper disable RedundantUsingDirective
// ReSharper enable once CheckNamespace
namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : Carpa.Net.WebServiceProxy
    {

        #region 重写函数

        /// <summary>
        ///     检查客户或者供应商是否即将被删除
        /// </summary>
        /// <returns>true 不会被删除</returns>
        public bool IsWillDelete()
        {
            var vchtype = (VchType)Convert.ToInt32(Form.VchType.Value);
            // Advice sell and advice buy bills return false before any grid is examined.
            if (vchtype == VchType.AdviceSell || vchtype == VchType.AdviceBuy)
            {
                return false;
            }

            bool result;
            // For the listed trade, member, processing, assembly and price bills, the check uses
            // the afullname/ausercode columns. Grid2 is consulted only when Grid gives false, so
            // the result is true if either grid reports true.
            if (VchTypeHelper.CheckExists(vchtype, VchType.SaleOut, VchType.SaleReturn, VchType.Preference
                                                      , VchType.BuyIn, VchType.BuyReturn, VchType.Vipcard, VchType.VipAdjEntry, VchType.Vipclose, VchType.Vipinfo
                                                      , VchType.Vipgathering,VchType.VipPointReset,VchType.VipEndInvalid
                                                      , VchType.ImProcessin, VchType.ImProcessot, VchType.ExProcessin, VchType.ExProcessot, VchType.Asemble,VchType.DisAsemble
                                                      ,VchType.AdjustPrice))
            {
                result = ClientBillUtils.RwoWillDelete(Form.Grid, "afullname", "ausercode");
                if (!result)
                {
                    result = ClientBillUtils.RwoWillDelete(Form.Grid2, "afullname", "ausercode");
                }
                return result;
            }

            // For invoice bills, the result depends only on whether Grid exists and has a "number"
            // column, not on its rows.
            if (VchTypeHelper.InvoiceBillVchtypes(vchtype))
            {
                if (Form.Grid == null)
                {
                    return false;
                }
                XWGrid gridView = Form.Grid;
                Column column = gridView.FindColumn("number");
                if (column == null)
                {
                    return false;
                }
                return true;
            }

            // A price adjust bill gives true only when Grid has both the pfullname and pusercode
            // columns; row contents are not checked.
            if (vchtype == VchType.PriceAdjust)
            {
                 if (Form.Grid == null)
                {
                    return false;
                }
                 XWGrid gridView = Form.Grid;
                 Column columnafullname = gridView.FindColumn("pfullname");
                 Column columnausercode = gridView.FindColumn("pusercode");

                 if (columnafullname == null || columnausercode == null)
                {
                    return false;
                }
                return true;
            }

            // Every other voucher type checks the product name/code columns, except ImBom and
            // DeBom, which switch to the isfullname/isusercode pair.
            var mmColName = "pfullname";
            var mmColNameCode = "pusercode";
            if (vchtype == VchType.ImBom || vchtype == VchType.DeBom)
            {
                mmColName = "isfullname";
                mmColNameCode = "isusercode";
            }

            // Same Grid-then-Grid2 order as above: true if either grid reports true.
            result = ClientBillUtils.RwoWillDelete(Form.Grid, mmColName,mmColNameCode);
            if (!result)
            {
                result = ClientBillUtils.RwoWillDelete(Form.Grid2, mmColName, mmColNameCode);
            }

            return result;
        }

        public override void BindVchMode()
        {
            VchModel.BindData(Data);
        }
        #endregion

        #region 类内部使用

        /// <summary>
        /// Runs the page's post-load sequence; derived pages may override it, and loadDataAfted is
        /// a separate virtual step inside it.
        /// </summary>
        public virtual void FormLoaded()
        {
            // The header is bound first, and the gathering date is captured afterwards, so
            // OldGatheringDate holds the value the bill opened with.
            this.SetCustomHeaderReadOnlyAndBindData();
            OldGatheringDate = this.VchModel.GatheringDate;
            loadDataAfted();
            // Only bills not opened as new read the "_bill" record from ServerContext. Its comment
            // fills Mtype, and its gather and fee flags replace the Atype and FeeAccount text with
            // a fixed multi-account label.
            if (GoodsBillState.BillOpenState != BillOpenState.AddNew)
            {
                var bill = ServerContext["_bill"] as IHashObject;
                Form.Mtype.Text = bill.GetValue<string>("comment", string.Empty);
                if (bill.GetValue("gather", false))
                {
                    Form.Atype.Text = "现金银行多账户";
                }
                if (bill.GetValue("fee", false))
                {
                    Form.FeeAccount.Text = "现金银行多账户";
                }
            }
            // Once the bill has any detail rows, its bill type can no longer be changed.
            if (VchModel.BillDetials.Count > 0)
            {
                Form.BillType.IsEnabled = false;
            }
            // The change tag is cleared after all of the load-time field writes above.
            GoodsBillState.BillChangeTag = false;

            // Continue-printing is queued on the dispatcher rather than run inline, so it executes
            // after this load method returns; the "continueprint" page parameter defaults to
            // false.
            Form.Dispatcher.BeginInvoke(() =>
                                            {
                                                bool isContinuePrint =
                                                    PageParams.GetValue("continueprint", false);
                                                ClientBillUtils.ContinuePrint(Form.PrintReport, isContinuePrint);
                                            });
        }

        public virtual void loadDataAfted()
        {
            // Red-word mode is switched on only when RedWord is exactly "T".
            this.SetRed(VchModel.RedWord == "T");
            if (VchModel.VchType == VchType.VipTotal || VchModel.VchType == VchType.VipRetail)
            {
                // A card id that parses to zero (or fails to parse) means no member card. The
                // panel is hidden and the method returns without calling the service. If the
                // account id matches the fixed value and a multi-account value exists, the account
                // is labelled as multi-card and the gather, money and account fields are disabled.
                if (FormatData.StringToInt32(VchModel.VipCardID, 0) == 0)
                {
                    Form.VipPanel.IsVisible = false;
                    if (VchModel.AtypeID == "0000200006" && Form.VipMultAccount.Value != null)
                    {
                        Form.Atype.Text = "会员储值（多卡）"; Form.GatherTotal.IsEnabled = Form.Money.IsEnabled = Form.Atype.IsEnabled = false;
                    }
                    return;
                }
                // Otherwise the card is looked up asynchronously by the card label's text; a null
                // or empty result leaves the panel as it is.
                BillService.GetVipType(Form.lblVipCard.Text, (result) =>
                    {
                        if (result == null || result.Count == 0)
                            return;
                        // All labels are hidden first, then the card and name labels are re-shown.
                        // The net effect is that the card and name are visible, the gather and
                        // total labels are hidden, and the discount label depends on the flags
                        // read below.
                        Form.VipPanel.IsVisible = true;
                        Form.lblVipCard.IsVisible = false;
                        Form.lblVipDiscountname.IsVisible = false;
                        Form.lblVipName.IsVisible = false;
                        Form.lblGather.IsVisible = false;
                        Form.lblVipTotal.IsVisible = false;
                        Form.lblVipCard.IsVisible = true;
                        Form.lblVipName.IsVisible = true;
                        Form.lblGather.IsVisible = false;
                        Form.lblVipCardID.Value = result.GetValue<int>("vipcardid", 0);
                        Form.VipCardTypeID.Value = result.GetValue<int>("cardtypeid", 0);
                        Form.lsSave.Value = result.GetValue<int>("lssave", 0);
                        // The extend flag becomes 1 only for "T"; the other flags are read as
                        // integers that default to 0 when absent.
                        Form.Extend.Value = result.GetValue<string>("extend", string.Empty) == "T" ? 1 : 0;
                        Form.Integral.Value = result.GetValue<int>("integral", 0);
                        Form.DiscountCard.Value = result.GetValue<int>("discountcard", 0);
                        Form.lsVipPrice.Value = result.GetValue<int>("lsvipprcie", 0);
                        Form.lblVipName.Text = result.GetValue<string>("holdername", string.Empty);
                        // The discount label is shown when any one of the extend, stored-value,
                        // member-price, integral or discount-card flags equals 1.
                        if (((int)Form.Extend.Value == 1) || ((int)Form.lsSave.Value == 1) || ((int)Form.lsVipPrice.Value) == 1 || ((int)Form.Integral.Value == 1))
                        {
                            Form.lblVipDiscountname.IsVisible = true;
                        }
                        if ((int)Form.DiscountCard.Value == 1)
                        {
                            Form.lblVipDiscountname.IsVisible = true;
                        }
                        // A zero VipDiscount is shown as "100%". Any other value is divided by
                        // 100, passed through FormatDiscount, multiplied by 100 and suffixed with
                        // "%".
                        Form.lblVipDiscountname.Text = Convert.ToString(VchModel.VipDiscount == 0 ? 100 : FormatData.FormatDiscount(VchModel.VipDiscount / 100) * 100) + "%";
                        // Unlike the no-card branch, which only needs a non-null multi-account
                        // value, this branch needs the value's list to hold more than one entry.
                        if (VchModel.AtypeID == "0000200006" && Form.VipMultAccount.Value != null && ((System.Collections.IList)Form.VipMultAccount.Value).Count >1)
                        {
                            Form.Atype.Text = "会员储值（多卡）"; Form.GatherTotal.IsEnabled = Form.Money.IsEnabled = Form.Atype.IsEnabled = false;
                        }
                    });
            }

        }

        public virtual void SetGoodsBillState()
        {
            // Each call assigns a fresh Guid to the bill state.
            this.GoodsBillState.Guid = Guid.NewGuid();
            // canAudit defaults to 0. Zero selects the plain states, and any other value selects
            // the NoAudit variants.
            var canAudit = FormatData.ToInt32(ServerContext["canAudit"], 0);
            switch (GoodsBillState.BillOpenState)
            {
                case BillOpenState.AddNew:
                    // A new bill is editable when the user holds either the New or the Modify
                    // permission for its voucher type. Without both, it is AddNewNoAudit and
                    // read-only whatever canAudit is.
                    if (LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.New) ||
                        LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify))
                    {
                        GoodsBillState.BillCurrentState = canAudit == 0 ? BillCurrentState.AddNew : BillCurrentState.AddNewNoAudit;
                        GoodsBillState.BillReadOnlyFlag = false;
                    }
                    else
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.AddNewNoAudit;
                        GoodsBillState.BillReadOnlyFlag = true;
                    }
                    break;
                case BillOpenState.Where:
                case BillOpenState.BillNo:
                case BillOpenState.UuCode:
                    // Bills opened by query, bill number or code are Modify or Browse depending on
                    // CanModifyBill.
                    if (CanModifyBill(GoodsBillState.BillOpenState))
                    {
                        GoodsBillState.BillCurrentState = canAudit == 0 ? BillCurrentState.Modify : BillCurrentState.ModifyNoAudit;
                        GoodsBillState.BillReadOnlyFlag = false;
                    }
                    else
                    {
                        GoodsBillState.BillCurrentState = canAudit == 0 ? BillCurrentState.Browse : BillCurrentState.BrowseNoAudit;
                        GoodsBillState.BillReadOnlyFlag = true;
                    }
                    // A retail bill is made read-only unless its lsretail value equals 10,
                    // overriding the result above. Returning here has the same effect as break,
                    // since nothing follows the switch.
                    if (VchModel.IsRetail && Data.GetValue<int>("lsretail", 0) != 10)
                    {
                        GoodsBillState.BillReadOnlyFlag = true;
                        return;
                    }
                    break;
                // Open states not handled in this switch leave the current state and read-only
                // flag unchanged.
                case BillOpenState.BrowNoAudit:
                    GoodsBillState.BillCurrentState = canAudit == 0 ? BillCurrentState.Browse : BillCurrentState.BrowseNoAudit;
                    GoodsBillState.BillReadOnlyFlag = true;
                    break;
            }

        }

        protected virtual void InitOther()
        {
            // Precision is the total scale plus ten. For example, DitTotal 2 gives each total
            // field precision 12 and scale 2.
            Form.PreferenTotal.DecimalPrecision = Form.GatherTotal.DecimalPrecision
            = Form.FeeTotal.DecimalPrecision = Form.Money.DecimalPrecision
            = Form.FeePayTotal.DecimalPrecision = Form.FeeTotal.DecimalPrecision
            = Form.ProcessingFeeTotal.DecimalPrecision = Form.ProcessingFeeInvoiceTotal.DecimalPrecision = DitDefInfo.DitTotal + 10;
            Form.PreferenTotal.DecimalScale = Form.GatherTotal.DecimalScale
                   = Form.FeeTotal.DecimalScale = Form.Money.DecimalScale
                   = Form.FeePayTotal.DecimalScale = Form.FeeTotal.DecimalScale
                   = Form.ProcessingFeeTotal.DecimalScale = Form.ProcessingFeeInvoiceTotal.DecimalScale = DitDefInfo.DitTotal;

            // These voucher types, and AdjustPrice below, return before InitGrid, so their main
            // grid is not initialized by this method.
            if (VchTypeHelper.CheckExists(VchModel.VchType,
                VchType.SaleReturn,VchType.Preference, VchType.BuyIn, VchType.BuyReturn, VchType.Vipcard,
                VchType.VipAdjEntry, VchType.Vipclose, VchType.Vipinfo, VchType.Vipgathering, VchType.VipPointReset,VchType.VipEndInvalid,
                VchType.ImProcessin, VchType.ImProcessot, VchType.ExProcessin, VchType.ExProcessot, VchType.Asemble, VchType.DisAsemble,
                VchType.Price, VchType.PriceCheck))
            {
                return;
            }

            if (VchTypeHelper.CheckExists(VchModel.VchType,VchType.AdjustPrice))
            {
                return;
            }

            InitGrid(Form.Grid);
        }

        
        /// <summary>
        /// The direction letter ("I" or "S", VchInOutType) of the page's main goods grid, decided by the
        /// bill kind as DoPtypeMergerLast (GoodsPage.ImportAndAccounts) decides the Indef it merges Grid with.
        /// </summary>
        public string GetIndef()
        {
            // The default is "S". Each following block may overwrite it, so when a voucher type
            // falls into several groups, the last matching block decides.
            var Indef = "S";

            if (VchTypeHelper.BillApplys(VchModel.VchType) || VchTypeHelper.BillBuys(VchModel.VchType)
                || VchTypeHelper.BillComFins(VchModel.VchType) || VchTypeHelper.BillProdFins(VchModel.VchType))
            {
                Indef = "I";
            }
            if (VchTypeHelper.BillChanges(VchModel.VchType))
            {

                // Within change bills, only the three listed return and replenishment types take
                // "I".
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.零售异动退货单, VchType.批发异动退货单, VchType.生产补货单))
                {
                    Indef = "I";
                }
            }

            if (VchTypeHelper.BillComOths(VchModel.VchType))
            {
                //通用出库单，借报出库单合并商品条码进行判定
                if (VchModel.VchType == VchType.通用出库单)
                {
                    Indef = "I";                    
                }
            }
            //借出单，借出的入库单 转 入库的，出库的是出库单
            if (VchTypeHelper.BillLends(VchModel.VchType))
            {
                // Lend bills that are select-job types, or the listed lend-out type, take "S"; all
                // other lend bills take "I".
                if (VchTypeHelper.SelectJobVchtypes(VchModel.VchType) || VchModel.VchType == VchType.借出出单)
                {
                    Indef = "S"; // 借出商品入库
                }
                else
                {
                    Indef = "I";                    
                }
            }
            // Order, ration and sale bills take "I" unless they are select-job types. A select-job
            // type keeps whatever letter earlier blocks assigned.
            if (VchTypeHelper.BillOrders(VchModel.VchType))
            {
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }

            // Within production-draw bills, only the listed draw type takes "I".
            if (VchTypeHelper.BillProdDraws(VchModel.VchType))
            {
                //生产领料单，生产领料单退货单，合并条码进行判定
                if (VchModel.VchType == VchType.生产领料单)
                {
                    Indef = "I";
                }
            }

            if (VchTypeHelper.BillRations(VchModel.VchType))
            {
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }
            if (VchTypeHelper.BillSales(VchModel.VchType))
            {
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }
            return Indef;
        }

        /// <summary>
        /// Loads the child rows of a bill-of-materials parent row into the grid (ComBomQty, GoodsPage.LineMerging, hands it
        /// the MRPBOM page's grid and the parent row); the page kind that keeps a bill of materials sets it.
        /// </summary>
        public Action<DataGrid, IHashObject> prodBomLoaded;

        #endregion

    }
}
