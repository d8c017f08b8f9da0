/*
 * Sets up one goods-bill page that serves sales, purchase, return, consignment, delegate and
 * borrow-conversion bills, with VchModel.VchType choosing what each hook does. The base GoodsPage
 * calls these overrides during the page lifecycle: to retitle and show or hide header controls, to
 * build the grid columns for the type and BillType, to build the right-click menu, and on save to
 * turn the page into bill-index, detail-row and account hash objects for the server. Freight
 * handling is spread over several methods that share one value, the FeeTypePre page parameter.
 * SetBillControlVisible, loadDataAfted and DisFeeForm write it, and GridSummaryChange reads it.
 * DisArAp asks a service for receivable or payable figures and passes the dsi or dsj callback,
 * which writes the summary text.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;

using CarpaClient.BillRunner;

using CarpaClient;
using CarpaClient.Common;

using CarpaClient.Bill;
using CarpaClient.Vch;

using CarpaServer.Common.Proxy;

using GraspControls;
using GraspControls.Tc;

using Carpa.Net;
using Galbenia.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;


namespace CarpaClient.Bill
{
    /// <summary>
    /// The generic argument is the server proxy type the base page uses. Everything here branches
    /// on VchModel.VchType, GoodsBill.BillType and GoodsBillState, so a new bill type usually needs
    /// a case in several methods.
    /// </summary>
    public class SaleBillPage : GoodsPage<CarpaServer.Bill.Proxy.SaleBillPageServiceProxy>
    {
        /// <summary>
        /// The base call comes first because GoodsBillState, GoodsBill and Form are read right
        /// after it. isTcChangeCell is switched on only for bills opened to update or as a draft.
        /// New bills and bills opened from row data leave it as the base set it.
        /// </summary>
        public override void Initialize()
        {           
            base.Initialize();
            if (this.GoodsBillState.BillOpenState == BillOpenState.Update || this.GoodsBillState.BillOpenState == BillOpenState.Draft)
            {
                //设置Grid可以直接修改不会触发根据Toolbar触发过程
                this.GoodsBill.isTcChangeCell = true;
            }
            // Grid_Loaded is queued on the grid's dispatcher and not called inline. That way it
            // runs after the current dispatcher work has finished and the columns that InitColumns
            // adds already exist.
            this.Form.Grid.Dispatcher.BeginInvoke(() =>
                {
                    Grid_Loaded();
                   
                });
        }

        /// <summary>
        /// Each case sets the window title and help item, then relabels or hides header controls
        /// for that bill type. Any VchType without a case keeps the labels the base gave it.
        /// base.InitTitle runs after the switch, so anything it assigns to these same controls wins
        /// over the values set here.
        /// </summary>
        protected override void InitTitle()
        {
            VchType vchType = this.VchModel.VchType;
            switch (vchType)
            {
                case VchType.SaleBill:
                    this.GoodsBill.FormTitle = this.GoodsBill.HelpItem = "销售单";
                    this.Form.Btype.Label = "购买单位";
                    this.Form.Ktype.Label = "发货仓库";
                    this.Form.Atype.Label = "收款账户";
                    this.Form.GatherTotal.Label = "收款金额";
                    this.Form.SaleOrder.Text = "销售订单";
                    this.Form.GatherDate.Label = "收款日期";
                    this.Form.CollectionProcess.Text = "收款过程";
                    // The collection-process button is shown only when an existing bill is opened
                    // from row data. For new, updated or draft bills it is hidden.
                    this.Form.CollectionProcess.IsVisible = this.GoodsBillState.BillOpenState == BillOpenState.OpenFromRowData;
                    // The quotation button's visibility follows its enabled state, so a disabled
                    // button is hidden instead of shown greyed out.
                    this.Form.Quotation.IsVisible = this.Form.Quotation.IsEnabled;
                    break;
                case VchType.SaleRetBill:
                    this.GoodsBill.FormTitle = this.GoodsBill.HelpItem = "销售退货单";
                    this.Form.Btype.Label = "退货单位";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "付款金额";
                    this.Form.SaleOrder.Text = "销售单";
                    this.Form.CollectionProcess.Text = "付款过程";
                    this.Form.CollectionProcess.IsVisible = this.GoodsBillState.BillOpenState == BillOpenState.OpenFromRowData;
                    this.Form.GatherDate.IsVisible = false;
                    break;
                case VchType.PurchaseRetBill:
                    this.GoodsBill.FormTitle = this.GoodsBill.HelpItem = "进货退货单";
                    this.Form.Btype.Label = "收货单位";
                    this.Form.Ktype.Label = "发货仓库";
                    this.Form.Atype.Label = "收款账户";
                    this.Form.GatherTotal.Label = "收款金额";
                    this.Form.CollectionProcess.Text = "收款过程";
                    this.Form.CollectionProcess.IsVisible = this.GoodsBillState.BillOpenState == BillOpenState.OpenFromRowData;
                    this.Form.SaleOrder.Text = "进货单";
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    break;
                // This case and the next three hide every payment control: account, gather total,
                // multiple payment and both preferential totals. Unlike the sales and purchase
                // cases, the help item is also set apart from the title.
                case VchType.ConsignDlyBill:
                    this.GoodsBill.FormTitle = "委托发货单";
                    this.GoodsBill.HelpItem = "委托代销业务";
                    this.Form.Btype.Label = "收货单位";
                    this.Form.Ktype.Label = "发货仓库";
                    this.Form.SaleOrder.Text = "销售订单";
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.Atype.IsVisible = false;
                    this.Form.GatherTotal.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                case VchType.ConsignRetBill:
                    this.GoodsBill.FormTitle = "委托退货单";
                    this.GoodsBill.HelpItem = "委托代销业务";
                    this.Form.Btype.Label = "发货单位";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.SaleOrder.Text = "委托发货单";
                    this.Form.SaleOrder.Width = 80;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.Atype.IsVisible = false;
                    this.Form.GatherTotal.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                case VchType.DelegateNotFee:
                    this.GoodsBill.FormTitle = "受托收货单";
                    this.GoodsBill.HelpItem = "受托代销业务";
                    this.Form.Btype.Label = "发货单位";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.SaleOrder.Text = "进货订单";
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.Atype.IsVisible = false;
                    this.Form.GatherTotal.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                case VchType.DelegateRetFee:
                    this.GoodsBill.FormTitle = "受托退货单";
                    this.GoodsBill.HelpItem = "受托代销业务";
                    this.Form.Btype.Label = "受托单位";
                    this.Form.Ktype.Label = "发货仓库";
                    this.Form.SaleOrder.Text = "受托收货单";
                    this.Form.SaleOrder.Width = 80;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.Atype.IsVisible = false;
                    this.Form.GatherTotal.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                // Unlike the other consignment cases, the settlement bill keeps the account and
                // gather-total controls visible. It hides the warehouse instead, because
                // settlement has no per-bill warehouse field here.
                case VchType.ConsignPayBill:
                    this.GoodsBill.FormTitle = "委托结算单";
                    this.GoodsBill.HelpItem = "委托代销业务";
                    this.Form.Btype.Label = "结算单位";
                    this.Form.SaleOrder.Text = "委托发货单";
                    this.Form.SaleOrder.Width = 80;
                    this.Form.Ktype.IsVisible = false;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                // Mirrors the consignment settlement case, but relabels the account and amount
                // controls with the payment captions.
                case VchType.DelegateNotPaid:
                    this.GoodsBill.FormTitle = "受托结算单";
                    this.GoodsBill.HelpItem = "受托代销业务";
                    this.Form.Btype.Label = "受托单位";
                    this.Form.SaleOrder.Text = "受托收货单";
                    this.Form.SaleOrder.Width = 80;
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "付款金额";
                    this.Form.Ktype.IsVisible = false;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.MultPay.IsVisible = false;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    break;
                case VchType.PurchaseBill:
                    this.GoodsBill.FormTitle = this.GoodsBill.HelpItem = "进货单";
                    this.Form.Btype.Label = "供货单位";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "付款金额";
                    this.Form.GatherDate.Label = "付款日期";
                    this.Form.Quotation.Text = "选询价单";
                    this.Form.CollectionProcess.Text = "付款过程";
                    this.Form.CollectionProcess.IsVisible = this.GoodsBillState.BillOpenState == BillOpenState.OpenFromRowData;
                    this.Form.SaleOrder.Text = "进货订单";
                    this.Form.VipCard.IsVisible = false;
                    this.Form.Quotation.IsVisible = this.Form.Quotation.IsEnabled;
                    break;
                // Both borrow-conversion types show MultPay and hide the warehouse selector.
                // RebuildBillIndex still sends VchModel.KtypeID for them.
                case VchType.IOUNoticeOut:
                    this.GoodsBill.FormTitle = "借出转销售";
                    this.GoodsBill.HelpItem = "商品借进、借出业务";
                    this.Form.Btype.Label = "结算单位";
                    this.Form.Atype.Label = "收款账户";
                    this.Form.GatherTotal.Label = "实收金额";
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.MultPay.IsVisible = true;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    this.Form.Ktype.IsVisible = false;
                    this.Form.SaleOrder.Text = "借出单";
                    break;
                case VchType.IOUNoticeIn:
                    this.GoodsBill.FormTitle = "借进转进货";
                    this.GoodsBill.HelpItem = "商品借进、借出业务";
                    this.Form.Btype.Label = "发货单位";
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "实付金额";
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.BillType.IsVisible = false;
                    this.Form.VipCard.IsVisible = false;
                    this.Form.CollectionProcess.IsVisible = false;
                    this.Form.MultPay.IsVisible = true;
                    this.Form.PreferenTotal.IsVisible = false;
                    this.Form.PreferenedTotal.IsVisible = false;
                    this.Form.Ktype.IsVisible = false;
                    this.Form.SaleOrder.Text = "借进单";
                    break;
            }
            // Called after all the per-type assignments, so the base can still adjust or override
            // the labels and visibility set above.
            base.InitTitle();
        }

        /// <summary>
        /// The base wiring runs first. The FeeType handler is then added with +=, so each extra
        /// call to this method would attach DisFeeForm once more and make it run several times per
        /// change.
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();
            this.Form.FeeType.Change += new EventHandler(this.DoFeeTypeChange);
        }

        /// <summary>
        /// Shows extra grid columns that depend on the bill. The ten xw_dsf columns are enabled
        /// only for sale and purchase bills whose BillType is Test or Purchase, the same condition
        /// under which InitColumns sets AllowHideDSF. The stock-location columns depend on the
        /// system option.
        /// </summary>
        private void Grid_Loaded()
        {
            if (this.VchModel.VchType == VchType.SaleBill || this.VchModel.VchType == VchType.PurchaseBill)
            {
                if (this.GoodsBill.BillType == BillType.Test || this.GoodsBill.BillType == BillType.Purchase)
                {
                    this.Form.Grid.FindColumn("xw_dsf1").DesignVisible = true;
                    // IsVisible is true only when the column has no stored configured visibility.
                    // A stored value of either true or false leaves the column hidden here. For
                    // example, ConfigVisible null gives visible, and ConfigVisible true gives
                    // hidden.
                    this.Form.Grid.FindColumn("xw_dsf1").IsVisible = !this.Form.Grid.FindColumn("xw_dsf1").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf2").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf2").IsVisible = !this.Form.Grid.FindColumn("xw_dsf2").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf3").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf3").IsVisible = !this.Form.Grid.FindColumn("xw_dsf3").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf4").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf4").IsVisible = !this.Form.Grid.FindColumn("xw_dsf4").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf5").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf5").IsVisible = !this.Form.Grid.FindColumn("xw_dsf5").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf6").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf6").IsVisible = !this.Form.Grid.FindColumn("xw_dsf6").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf7").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf7").IsVisible = !this.Form.Grid.FindColumn("xw_dsf7").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf8").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf8").IsVisible = !this.Form.Grid.FindColumn("xw_dsf8").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf9").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf9").IsVisible = !this.Form.Grid.FindColumn("xw_dsf9").ConfigVisible.HasValue;
                    this.Form.Grid.FindColumn("xw_dsf10").DesignVisible = true;
                    this.Form.Grid.FindColumn("xw_dsf10").IsVisible = !this.Form.Grid.FindColumn("xw_dsf10").ConfigVisible.HasValue;
                }
            }

            //设置单据已有的货位 和 辅货位列 可见
            var grid = this.Form.Grid;
            // Both lookups are null-checked because InitColumns adds slusercode only when
            // CheckMutiSLtype also holds, so the column may be absent. The same condition is
            // written into RebuildBillDetails through sltypeid.
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(this.VchModel.VchType))
            {
                var column = grid.FindColumn("slusercode");

                if (column != null)
                {
                    column.DesignVisible = true;
                    column.IsVisible = !column.ConfigVisible.HasValue;
                }

                var column2 = grid.FindColumn("sl2usercode");
                if (column2 != null)
                {
                    column2.DesignVisible = true;
                    // Same rule as the other columns: a stored configured visibility of any value
                    // leaves the secondary location column hidden.
                    column2.IsVisible = !column2.ConfigVisible.HasValue;
                }
            }
        }

        /// <summary>
        /// Only delegates to the base. It remains as an override point in the bill state sequence.
        /// </summary>
        public override void SetGoodsBillState()
        {
            base.SetGoodsBillState();
        }

        /// <summary>
        /// Decides the upstream and downstream bill buttons after the base has set them. Both are
        /// hidden unless the bill was opened from row data and the view-code button is already
        /// visible.
        /// </summary>
        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();
            if (this.GoodsBillState.BillOpenState != BillOpenState.OpenFromRowData)
            {
                this.Form.ViewUpBill.IsVisible = this.Form.ViewDownBill.IsVisible = false;
            }
            else
            {
                if (!this.Form.ViewCodeBill.IsVisible)
                {
                    this.Form.ViewUpBill.IsVisible = this.Form.ViewDownBill.IsVisible = false;
                }
                else
                {
                    // Most listed types show both buttons. The consignment and delegate return
                    // bills show only the upstream button. Any type not listed hides both,
                    // including types that have a title case in InitTitle.
                    switch (this.VchModel.VchType)
                    {
                        case VchType.PurchaseBill:
                        case VchType.SaleBill:
                        case VchType.ConsignPayBill:
                        case VchType.DelegateNotFee:
                        case VchType.ConsignDlyBill:
                        case VchType.DelegateNotPaid:
                        case VchType.PurchaseRetBill:
                        case VchType.SaleRetBill:
                            this.Form.ViewUpBill.IsVisible = this.Form.ViewDownBill.IsVisible = true;
                            break;
                        case VchType.ConsignRetBill:
                        case VchType.DelegateRetFee:
                            this.Form.ViewUpBill.IsVisible = true;
                            this.Form.ViewDownBill.IsVisible = false;
                            break;
                        case VchType.IOUNoticeIn:
                        case VchType.IOUNoticeOut:
                            this.Form.ViewUpBill.IsVisible = this.Form.ViewDownBill.IsVisible = true;
                            break;
                        default:
                            this.Form.ViewUpBill.IsVisible = this.Form.ViewDownBill.IsVisible = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// After the base pass, the bill date is forced visible. The gather-unit selector is hidden
        /// first and switched back on further down only when its condition holds. Fee controls
        /// matter only for FeeVchtypes. The fee panel appears only when IsDisFeeTotal is true and
        /// BillType is Sale. Otherwise it is hidden and the shipping panel shrinks to a height of
        /// 25.
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            this.Form.BillDate.IsVisible = true;
            this.Form.GatherBtype.IsVisible = false;
            if (VchTypeHelper.FeeVchtypes(this.VchModel.VchType))
            {
                this.Form.ShippingPanel.IsVisible = true;
                bool flag = IsDisFeeTotal() && this.GoodsBill.BillType == BillType.Sale;
                if (!flag)
                {
                    this.Form.FeePanel.IsVisible = false;
                    this.Form.ShippingPanel.Height = 25;
                }
                else
                {
                    // 初始化运费类型框数据
                    if (this.VchModel.VchType == VchType.PurchaseBill)
                    {
                        this.Form.FeeType.IsVisible = false;
                        this.Form.FeeAtype.IsVisible = false;
                    }
                    else
                    {
                        // The stored FeeTypePre index is restored into the combo box. DisFeeForm
                        // is then called directly, so the account selector and the feetotal
                        // column's read-only state follow that index even if the selection did not
                        // change.
                        this.Form.FeeType.SelectedIndex = FeeTypePre;
                        DisFeeForm();
                    }
                    // The fee fields are reset only once the bill is initialized and its BillType
                    // can still be changed. A first layout pass leaves loaded values alone.
                    if (this.GoodsBill.isInitialized && this.Form.BillType.IsEnabled)
                    {
                        InitFeePanelControl();
                    }
                    // The fee panel is made visible only after the reset. Earlier in this method,
                    // the IsDisFeeTotal-and-Sale check may already have hidden it.
                    this.Form.FeePanel.IsVisible = true;
                }
            }
            // The gather unit is shown for gathering types when the system option is on, or when
            // the bill already carries a gather unit that differs from the main unit. For example,
            // with the option off, GatherBtypeID "B2" and BtypeID "B1" show it, but equal IDs or
            // an empty gather ID keep it hidden.
            if (VchTypeHelper.GatheringVchtypes(this.VchModel.VchType) && (SysCon.GatheringBtype || ((!CustomString.Empty(this.VchModel.GatherBtypeID) && this.VchModel.GatherBtypeID != this.VchModel.BtypeID) && !this.Form.GatherBtype.IsVisible)))
            {
                this.Form.GatherBtype.IsVisible = true;
            }
            // The default-discount control survives only for bills opened as new from the home
            // face or bills of BillType Sale. Every other combination hides it.
            if (this.GoodsBillState.BillOpenState != BillOpenState.AddFromHomeFace && this.GoodsBill.BillType != BillType.Sale)
            {
                this.Form.DefDiscount.IsVisible = false;
            }
            if (this.VchModel.VchType == VchType.SaleBill && SysCon.SysBillDist)
            {
                this.Form.Zctype.IsVisible = true;
            }
            // Retail bills lose barcode entry, product merge and import. When the page parameter
            // isBalance is true, they also lose next, previous and view-code navigation.
            if (VchModel.IsRetail)
            {
                this.Form.BarCodeEntry.IsVisible = false;
                this.Form.PtypeMerger.IsVisible = false;
                this.Form.BillImport.IsVisible = false;
                if (PageParams.GetValue("isBalance", false))
                {
                    this.Form.NextBill.IsVisible = false;
                    this.Form.ForwardBill.IsVisible = false;
                    this.Form.ViewCodeBill.IsVisible = false;
                }
            }
            // For the four main sale and purchase types, the product-choice button appears unless
            // TraDevVersion is 2 or the bill was opened from row data.
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.PurchaseBill, VchType.SaleBill, VchType.PurchaseRetBill, VchType.SaleRetBill))
            {
                this.Form.ChoosePY.IsVisible = (SysData.TraDevVersion != 2) && (this.GoodsBillState.BillOpenState != BillOpenState.OpenFromRowData);
            }
        }

        /// <summary>
        /// After the base sets captions, the SaleOrder caption is set to the sales-order text for
        /// every type. InitTitle also writes a per-type caption to this control, so whichever of
        /// the two runs later decides what is shown.
        /// </summary>
        public override void SetBillControlText()
        {
            base.SetBillControlText();
            this.Form.SaleOrder.Text = "销售订单";
        }

        /// <summary>
        /// The default discount is read-only on sale bills when limit check 894 returns false. It
        /// is set before the base call, so the base pass can still change it. The same check makes
        /// the discount grid columns read-only in InitColumns.
        /// </summary>
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            this.Form.DefDiscount.IsReadOnly = (VchModel.VchType == VchType.SaleBill && !CarpaClient.Common.LimitUtils.Limit(894, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0));

            base.SetControlsReadOnly(readOnlyFlag);

            // After the base has applied read-only state, the bill date is reopened for retail
            // bills that were not opened from row data. This needs the page to be in read-only
            // mode and limit check 460 to pass.
            if (VchModel.IsRetail && GoodsBillState.BillOpenState != BillOpenState.OpenFromRowData && GoodsBillState.BillReadOnlyFlag && CarpaClient.Common.LimitUtils.Limit(460, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
            {
                this.Form.BillDate.IsReadOnly = false;
            }
        }

        /// <summary>
        /// Builds the grid columns. Most checks use the vchtype page parameter, which becomes
        /// VchType value 0 when absent. The stock-location, fee, limit and AllowHideDSF checks read
        /// VchModel.VchType instead. Columns added with Add are the entry columns, and those added
        /// with AddColCon carry extra row values. Field names such as feetotal and price are looked
        /// up later through VchColConGetFeild in RebuildBillDetails and GridSummaryChange.
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();

            var vchtype = (VchType)PageParams.GetValue<int>("vchtype", 0);

            AddColCon(BillColumn.TextColumn("多商品编号", "multpusercode", false, true, default(BasicType), default(FieldsList)), "Grid");

            AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");

            Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
            Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);

            // Per-row warehouse columns appear only when multiple warehouses are allowed.
            // RebuildBillDetails uses the same CheckMutiKtype test to take ktypeid from the row
            // and not from the header.
            if (CheckMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid", false);
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid", false);
            }

            // Location columns need all three: multiple locations allowed, the system
            // stock-location option, and a stock-location bill type. Grid_Loaded relies on the
            // same option and type test and null-checks the column for the case where
            // CheckMutiSLtype fails.
            if (CheckMutiSLtype() && SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid", false);
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid", false);
            }

            // Flavour columns exist only when TraDevVersion is 4. RebuildBillDetails copies
            // kwtypeid from every row whatever the version.
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
            }

            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);

            // Date, batch and quantity-breakdown columns are added only for BillType Sale. The
            // three date and batch columns are made editable only for the listed types. Every
            // other type keeps whatever read-only state BillColumn gave them.
            if (this.GoodsBill.BillType == BillType.Sale)
            {
                var prodate = BillColumn.BillProdateColumn("生产日期", "prodate", true, true);
                var usefulenddate = BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true);
                var blockno = BillColumn.BillBlocknoColumn("批号", "blockno", true, true);

                if (VchTypeHelper.CheckExists(vchtype, VchType.ConsignPayBill, VchType.IOUNoticeIn, VchType.IOUNoticeOut, VchType.DelegateNotFee, VchType.DelegateNotPaid, VchType.ConsignRetBill, VchType.PurchaseBill, VchType.SaleRetBill))
                {
                    prodate.IsReadOnly = false;
                    usefulenddate.IsReadOnly = false;
                    blockno.IsReadOnly = false;
                }

                Add(prodate, "Grid", false);
                Add(usefulenddate, "Grid", false);
                Add(blockno, "Grid", false);

                Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
                Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
                Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
                Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
            }

            // Exactly one qty column is added on every path. TraDevVersion 2 uses the package
            // columns when the type is a detail-code input or management type. Version 3 uses the
            // serial-number quantity column for serial-number input types. All other cases use the
            // plain quantity column.
            switch (SysData.TraDevVersion)
            {
                case 2:
                    if (VchTypeHelper.MxmInputVchtypes(vchtype))
                    {
                        Add(BillColumn.PGQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                        Add(BillColumn.BillPGManCodeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGHolQtyColumn("总件数", "pgholinqty", true, false), "Grid", false);
                        Add(BillColumn.PGQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else if (VchTypeHelper.MxmMangeVchtypes(vchtype))
                    {
                        Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                        Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid", false);
                        Add(BillColumn.PGSaleQtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    break;
                case 3:
                    if (VchTypeHelper.SNInPutVchtypes(vchtype))
                    {
                        Add(BillColumn.BillSnColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    else
                    {
                        Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    }
                    break;
                default:
                    Add(BillColumn.QtyColumn("数量", "qty", true, false, true), "Grid", false);
                    break;
            }

            Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);

            // Price and amount appear only for PriceVchtypes. For the six settlement, return and
            // borrow types listed, the price column's double-click handler is detached, so
            // double-clicking no longer opens a price choice.
            if (VchTypeHelper.PriceVchtypes(vchtype))
            {
                var price = BillColumn.PriceColumn("单价", "price", true, false);
                var total = BillColumn.TotalColumn("金额", "total", true, false, true);

                if (VchTypeHelper.CheckExists(vchtype, VchType.IOUNoticeIn, VchType.ConsignRetBill, VchType.ConsignPayBill, VchType.DelegateNotPaid, VchType.DelegateRetFee, VchType.IOUNoticeOut))
                {
                    price.DoubleClick -= BillColumn.DoPriceDoubleClick;
                }

                Add(price, "Grid", false);
                Add(total, "Grid", false);
            }

            // Discount columns need both BillType Sale and a discount type. RebuildBillDetails
            // uses the same two conditions to read discount values from the row.
            if (GoodsBill.BillType == BillType.Sale && VchTypeHelper.DisCountVchtypes(vchtype))
            {
                Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid", false);
                Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid", false);
                Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid", false);
            }

            // Tax columns are added for Sale or Purchase bill types of a tax vchtype.
            // RebuildBillDetails reads hantaxprice and hantaxtotal whatever the condition, falling
            // back to 0 when they are missing.
            if ((GoodsBill.BillType == BillType.Sale || GoodsBill.BillType == BillType.Purchase))
            {
                if (VchTypeHelper.TaxVchtypes(vchtype))
                {
                    Add(BillColumn.TaxRateColumn("税率", "taxrate", true, false), "Grid", false);
                    Add(BillColumn.TaxTotalColumn("税额", "taxtotal", true, true), "Grid", false);
                    Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice", true, false), "Grid", false);
                    Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal", true, false), "Grid", false);
                }
            }

            // The per-row freight column is an expression column kept between 0 and 1,000,000,000.
            // Its Sum summary is what GridSummaryChange copies into the FeeTotal header box. Its
            // Change and LostFocus events go to the shared BillColumn handlers.
            if (this.GoodsBill.BillType == BillType.Sale && IsDisFeeTotal() && VchTypeHelper.FeeVchtypes(this.VchModel.VchType))
            {
                var feetotal = BillColumn.ExpressionColumn("运费", "feetotal", DitDefInfo.DitTotal, true, ColumnSummaryKind.Sum, true, false);

                (feetotal as GraspExpressionTextColumn).MinValue = new decimal(0);
                (feetotal as GraspExpressionTextColumn).MaxValue = new decimal(1000000000);

                feetotal.Change += new EventHandler<ColumnChangeEventArgs>(BillColumn.DoChange);
                (feetotal as GraspExpressionTextColumn).LostFocus += BillColumn.column_LostFocus;
                AddColCon(feetotal, "Grid");

                //进货单要添加入库单价和金额字段
                if (this.VchModel.VchType == VchType.PurchaseBill)
                {
                    Add(BillColumn.InPriceColumn("入库单价", "inprice", true, true), "Grid", false);
                    Add(BillColumn.InTotalColumn("入库金额", "intotal", true, true), "Grid", false);
                }
            }

            // Retail price and amount columns are added only for BillType Sale and retail
            // vchtypes. RebuildBillDetails sends retailprice 0 for any other bill.
            if (this.GoodsBill.BillType == BillType.Sale && VchTypeHelper.RetailVchtypes(vchtype))
            {
                Add(BillColumn.BillRetailPriceColumnVis(true, false), "Grid", false);
                Add(BillColumn.BillRetailTotalColumnVis(true, false), "Grid", false);
            }

            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);

            // The invoice total column is forced visible and editable whatever defaults BillColumn
            // set. RebuildBillDetails sends it only under the same condition and sends 0
            // otherwise.
            if (this.GoodsBill.BillType == BillType.Sale && VchTypeHelper.InvTotalVchtypes(vchtype))
            {
                var invocetotal = BillColumn.BillInvoceTotalColumn("开票金额", "invocetotal", true, true);
                invocetotal.IsVisible = true;
                invocetotal.IsReadOnly = false;
                Add(invocetotal, "Grid", false);
            }

            Add(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid", false);
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);

            //增加辅助单位选项  
            if (this.GoodsBill.BillType == BillType.Sale && IsDisUNIT2())
            {
                Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
            }

            // These support columns hold the values that RebuildBillDetails reads back from each
            // row, such as urate, unit, zerocostprice, the order links, goodsno and dlyorder.
            // Removing one makes the matching detail field fall back to its default.
            AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
            AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");

            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
            AddColCon(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid");
            AddColCon(BillColumn.BillVipCardIdColumn("会员卡ID", "vipcardid", false, true), "Grid");
            AddColCon(BillColumn.BillOrderCodeColumn("定单号", "ordercode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderDlyCodeColumn("定单DLYORDER", "orderdlycode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false, true), "Grid");
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
            AddColCon(BillColumn.TextColumnVis("审核售价成本", "auditcostprice", true), "Grid");

            // Column limits from the base apply to the listed purchase and delegate types and to
            // every type that SaleTotalDisplayVchtypes accepts.
            if (VchTypeHelper.CheckExists(vchtype, VchType.PurchaseBill, VchType.DelegateNotFee, VchType.DelegateNotPaid, VchType.DelegateRetFee, VchType.PurchaseRetBill, VchType.IOUNoticeIn) || VchTypeHelper.SaleTotalDisplayVchtypes(vchtype))
            {
                base.SetColumnLimit();
            }

            // On sale bills, failing limit check 894 locks the discount fields and failing check
            // 405 locks the price and tax-price fields. Check 405 also decides in AddGridPopopMenu
            // when the price-choice menu is offered.
            if (VchModel.VchType == VchType.SaleBill)
            {
                if (!CarpaClient.Common.LimitUtils.Limit(894, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
                {
                    this.Form.Grid.SetBillFieldLimitReadOnly(new[] { "discount", "discountprice", "discounttotal" });
                }
                if (!CarpaClient.Common.LimitUtils.Limit(405, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
                {
                    this.Form.Grid.SetBillFieldLimitReadOnly(new[] { "price", "total", "hantaxprice", "hantaxtotal" });
                }

            }

            // For sale and purchase bills AllowHideDSF is turned on only with BillType Test or
            // Purchase. Other BillTypes on those two vchtypes leave it as it was. Every other
            // vchtype turns it off.
            if (VchModel.VchType == VchType.SaleBill || VchModel.VchType == VchType.PurchaseBill)
            {
                if (this.GoodsBill.BillType == BillType.Test || this.GoodsBill.BillType == BillType.Purchase)
                {
                    this.Form.Grid.AllowHideDSF = true;
                    this.AddRightClickDcfColumn();
                }
            }
            else
            {
                this.Form.Grid.AllowHideDSF = false;
            }
        }

        /// <summary>
        /// Only delegates to the base loader. It remains as an override point.
        /// </summary>
        protected override void LoadBillDataBase()
        {
            base.LoadBillDataBase();
        }

        /// <summary>
        /// Runs after the base has loaded the bill. For a saved sale bill (VchCode not 0), the fee
        /// type index and fee total are restored from the server's _bill object, both defaulting
        /// when missing. DisFeeForm runs before FeeTotal is set: with index 1 it calls
        /// ClearGridFeeTotal, which rewrites the FeeTotal box, so the stored total must be written
        /// after it.
        /// </summary>
        public override void loadDataAfted()
        {
            base.loadDataAfted();
            if (this.VchModel.VchCode != 0)
            {
                if (this.VchModel.VchType == VchType.SaleBill)
                {
                    this.Form.FeeType.SelectedIndex = (this.ServerContext["_bill"] as IHashObject).GetValue<int>("feetype", 0);
                    this.DisFeeForm();
                    this.Form.FeeTotal.Text = (this.ServerContext["_bill"] as IHashObject).GetValue<string>("feetotal", string.Empty);
                }
            }

            // 初始化单据的往来账户
            if (this.VchModel.VchType == VchType.SaleBill || this.VchModel.VchType == VchType.SaleRetBill)
            {
                if (FormatData.ObjToDecimal(this.Form.lblVipCardID.Value) > 0)
                {
                    this.Form.Atype.Subjecttype = 19;
                }
                else
                {
                    this.Form.Atype.Subjecttype = 15;
                }
            }
        }

        /// <summary>
        /// Consignment settlement bills never fall through to the base cost logic. auditcostprice
        /// is filled from the commission cost price service only when hightaudit is 1. Otherwise
        /// the row is left untouched. All other types use the base.
        /// </summary>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            //协议进价，审核价取协议进价
            if (VchType.ConsignPayBill == VchModel.VchType)
            {
                if (HightAuditData.GetValue<int>("hightaudit", 0) == 1)
                {
                    rowData["auditcostprice"] = this.SelfService.GetCommissionJsCostPrice(this.VchModel.BtypeID,
                        rowData.GetValue<string>("ptypeid", string.Empty));
                }
                return;
            }
            base.GetBillCostPrice(rowData);
        }

        /// <summary>
        /// Only sale and purchase bills request the receivable or payable summary. Every other type
        /// returns without a call.
        /// </summary>
        protected override void DisArAp()
        {
            string btypeid;
            if (this.VchModel.VchType == VchType.SaleBill)
            {
                // A sale bill queries the gather unit when that selector is visible and has a
                // value. Otherwise it queries the main unit. The result arrives through dsi.
                btypeid = this.Form.GatherBtype.IsVisible && this.Form.GatherBtype.Value != null ? this.VchModel.GatherBtypeID : this.VchModel.BtypeID;

                this.BillService.GetDisArAp(btypeid, this.VchModel.VchCode, this.dsi);
                return;
            }
            if (this.VchModel.VchType == VchType.PurchaseBill)
            {
                // A purchase bill always queries the main unit, and dsj handles the result. The
                // bill's VchCode is not passed here.
                btypeid = this.VchModel.BtypeID;
                this.SelfService.GetArAp(btypeid, this.dsj);
            }
        }

        /// <summary>
        /// Each read builds a new SaleBill with a fresh SaleBillModel, so two reads give two
        /// separate objects with no shared state.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get
            {
                return new SaleBill(this, new SaleBillModel());
            }
        }

        /// <summary>
        /// 存为草稿时的vchtype
        /// </summary>
        public override void SaveDraftVchTypeDeal(IHashObject data)
        {
            // Only sale bills saved as a draft with a nonzero VIP card ID and the auto-update flag
            // set to 1 try to upgrade the card. The data argument is not changed. Every failure
            // shows a message or returns quietly and does not stop the draft save.
            if (this.VchModel.VchType == VchType.SaleBill)
            {
                if (this.GoodsBillState.BillSaveState == BillSaveState.Draft && FormatData.ObjToInt32(this.Form.lblVipCardID.Value) != 0)
                {
                    if (FormatData.ObjToInt32(this.Form.lblAutoUpdate.Value) == 1)
                    {
                        // qh is the request for VipToUpdate, holding the current operator and the
                        // card ID. It is built before the card lookup but used only if the checks
                        // below pass.
                        IHashObject qh = new HashObject();
                        qh["OperatorID"] = UserInfo.UserID;
                        qh["CardID"] = this.Form.lblVipCardID.Value;

                        var list = extProxy.GetUpdateInfo(FormatData.ObjToInt32(this.Form.lblVipCardID.Value));
                        // No card row means nothing to upgrade, so the method returns without any
                        // message.
                        if (list.Count == 0)
                        {
                            return;
                        }

                        // Only the first returned row is read. Card states 1 and 2 block the
                        // upgrade with a message. Any other state, including the default 0 when
                        // the field is missing, goes on.
                        var cardState = (((IList)list)[0] as IHashObject).GetValue<int>("cardstate", 0);

                        if (cardState == 1 || cardState == 2)
                        {
                            GraspMessageBox.Show("该卡已经停用或者挂失！");
                            return;
                        }

                        // The return code decides the message. 0 means the upgrade succeeded, -6
                        // gets its own message, and every other nonzero value gets the general
                        // rule-change error.
                        var ret = this.VipUpdateService.VipToUpdate(qh);

                        var message = string.Empty;
                        if (ret != 0)
                        {
                            if (ret == -6)
                                message = "该会员卡有效期已过！";
                            else
                                message = "升级卡错误，卡类型升级规则已经改变，请检查数据！";

                            GraspMessageBox.Show(message);
                            return;
                        }
                        // The success message shows the card number text from the form, with
                        // surrounding spaces trimmed.
                        GraspMessageBox.Show(String.Format("卡号：<{0}>会员卡达到升级条件，已成功升级！", this.Form.lblVipCard.Text.Trim()));


                    }
                }
            }
        }

        /// <summary>
        /// Returns the base result unchanged. It remains as an override point for row conversion.
        /// </summary>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            var rowData = base.ToRowData(selectedData, isImport, isCZD);

            return rowData;
        }

        /// <summary>
        /// Fills the bill header for saving from VchModel and the form, using the original header
        /// kept under olddata. olddata must be present, since it is read before any check. It is
        /// set to null at the end so it is not sent on.
        /// </summary>
        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            var olddata = billData.GetValue<IHashObject>("olddata");
            billData["vchcode"] = this.VchModel.VchCode;
            billData["modino"] = UserInfo.UserID;
            // If the original lsretail string is "10", the stored value is that field read as an
            // integer, which is 10. Otherwise it is 1 for a retail bill and 0 for any other, so a
            // retail bill with lsretail "5" stores 1.
            billData["isretail"] = olddata.GetValue<string>("lsretail", "") == "10" ? olddata.GetValue<int>("lsretail", 10) : this.VchModel.IsRetail ? 1 : 0;
            billData["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(this.VchModel.BillDate));
            billData["number"] = this.VchModel.BillNumber;
            billData["vchtype"] = this.VchModel.VchType;
            billData["comment"] = this.Form.Mtype.Text;
            billData["btypeid"] = this.VchModel.BtypeID;
            billData["zctypeid"] = this.Form.Zctype.Value;

            //代销结算单 对方代销单据 不赋值(代销存放接收日期 调拔单存放调入机构/销售类型单存放结算单位/委托发出存放规划出库日期 其他为空)
            if (VchTypeHelper.GatheringVchtypes(VchModel.VchType))
            {
                if (!CustomString.Empty(this.VchModel.GatherBtypeID) && this.Form.GatherBtype.IsVisible)
                {
                    billData["gatherbtypeid"] = this.VchModel.GatherBtypeID;
                }
                else
                {
                    billData["gatherbtypeid"] = this.VchModel.BtypeID;
                }

            }
            billData["etypeid"] = this.VchModel.EtypeID;
            billData["ktypeid"] = this.VchModel.KtypeID;
            // The input operator is the current user for bills created from the home face, and the
            // bill's stored InputNo otherwise. An existing bill being saved as an update, with
            // Draft not equal to 3, also switches to the current user when the ModInputNo option
            // is on.
            var inputno = this.GoodsBillState.BillOpenState == BillOpenState.AddFromHomeFace ? UserInfo.UserID : this.VchModel.InputNo;
            if (this.VchModel.VchCode != 0 && this.VchModel.Draft != 3 && SysCon.ModInputNo
                && GoodsBillState.BillSaveState == BillSaveState.Update)
            {
                inputno = UserInfo.UserID;
            }
            billData["inputno"] = inputno;

            var auditValidata = new AuditFinishValidate(GoodsBill);
            // Multi-level audit applies when hightaudit is 1 and inputn is above 1. Levels 2 to
            // inputn are checked in order. Each level that passes appends "P" and its number, and
            // any failure clears the all-passed flag. For example, with inputn 3, level 2 passing
            // and level 3 failing gives "P2" and HightAudit 0, while both passing gives "P2P3" and
            // HightAudit 1.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1
                && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                //审核值如果有多级审核
                var inputno1 = "";
                bool auditFlag = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (auditValidata.GetCheckResult(VchModel, i, "asc"))
                    {
                        inputno1 = inputno1 + "P" + i;
                    }
                    else
                    {
                        auditFlag = false;
                    }
                }
                this.Form.HightAuditFlag.Value = inputno1;
                billData["inputno1"] = inputno1;
                this.Form.HightAudit.Value = auditFlag ? 1 : 0;
            }
            else
            {
                // Without multi-level audit, HightAudit is reset to 0 and inputno1 is not put into
                // billData at all.
                this.Form.HightAudit.Value = 0;
            }

            // The posting operator is the input operator when Draft is 1, and the current user in
            // every other case.
            billData["postno"] = this.VchModel.Draft == 1 ? inputno : UserInfo.UserID;
            billData["draft"] = this.VchModel.Draft;

            billData["billtype"] = this.GoodsBill.BillType;

            //账款日期
            billData["gatheringdate"] = this.VchModel.GatheringDate;

            billData["projectid"] = this.VchModel.DtypeID;
            billData["vipcardid"] = System.Convert.ToString(this.Form.lblVipCardID.Value);
            billData["vipdiscount"] = this.VchModel.VipDiscount;
            billData["defdiscount"] = this.VchModel.DefDiscount;

            // For a purchase bill, the header total is the formatted total-column sum for BillType
            // Test. Any other BillType takes the hantaxtotal sum as it stands, without
            // FormatTotal.
            if (this.VchModel.VchType == VchType.PurchaseBill)
            {
                billData["feebtypeid"] = this.Form.FeeBtype.Value;
                billData["total"] = this.GoodsBill.BillType == BillType.Test ? FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("total")].SummaryValue) : this.Form.Grid.Columns[(this.VchColConGetFeild("hantaxtotal"))].SummaryValue;
            }
            else
            {
                // 销售单的时候
                if (this.VchModel.VchType == VchType.SaleBill && this.GoodsBill.BillType == BillType.Sale)
                {
                    // For a sale bill of BillType Sale, the fee account is sent only when the fee
                    // total is nonzero and the fee type is visible, and is empty otherwise. A
                    // hidden fee type is sent as -1, and the fee total text is parsed with 0 as
                    // the fallback.
                    if (FormatData.ObjToDecimal(this.Form.FeeTotal.Value) == 0 || !this.Form.FeeType.IsVisible)
                    {
                        billData["atypeid"] = string.Empty;
                    }
                    else
                    {
                        billData["atypeid"] = this.Form.FeeAtype.Value;
                    }
                    if (this.Form.FeeType.IsVisible)
                    {
                        billData["feetype"] = this.Form.FeeType.Value;
                    }
                    else
                    {
                        billData["feetype"] = -1;
                    }
                    billData["feebtypeid"] = this.Form.FeeBtype.Value;
                    billData["feetotal"] = this.Form.FeeTotal.Text.StringToTotal(0M);
                }
                // For non-purchase bills, Sale or Purchase BillTypes of a discount type send the
                // formatted hantaxtotal sum. All others send the raw total-column sum.
                billData["total"] = (this.GoodsBill.BillType == BillType.Sale || this.GoodsBill.BillType == BillType.Purchase) && VchTypeHelper.DisCountVchtypes(this.VchModel.VchType) ? FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("hantaxtotal")].SummaryValue) : this.Form.Grid.Columns[this.VchColConGetFeild("total")].SummaryValue;
            }

            // The last header fields come straight from hidden form values and the client's MAC
            // address. olddata is then cleared so the original row is not sent with the header.
            billData["ispos"] = this.Form.IsPos.Value;
            billData["savemenid"] = this.Form.MenID.Value;
            billData["savecardid"] = this.Form.SaveCardID.Value;
            billData["macaddress"] = AppUtilsClient.MacAddress;
            billData["olddata"] = null;

            return billData;
        }

        /// <summary>
        /// Turns one grid row into a saved detail after the base pass. The grid row itself is in
        /// olddata. A row without ptypeid is returned as that original row, not as the rebuilt
        /// detail, so blank rows skip everything below.
        /// </summary>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            detail = base.RebuildBillDetails(detail);

            var olddata = detail.GetValue<IHashObject>("olddata");

            decimal baseQty = new decimal(0);
            if (CustomString.Empty(olddata.GetValue<string>("ptypeid")))
            {
                return olddata;//为空商品编码
            }
            else
            {
                // Quantities are sent in the base unit. CalcBaseQty converts the entered quantity
                // with the row's unit rate, and the entered value is kept separately as assqty.
                // Prices go through CalcBasePrice the same way, with the entered-unit price kept
                // in the ass* fields.
                baseQty = CarpaClient.Common.CalcRunner.CalcBaseQty(olddata.GetValue<decimal>("qty", 0), olddata.GetValue<decimal>("urate", 0));
            }

            detail["modivchcode"] = this.VchModel.VchCode;
            detail["vchcode"] = this.VchModel.VchCode;
            detail["btypeid"] = this.VchModel.BtypeID;
            detail["etypeid"] = this.VchModel.EtypeID;
            // The per-row warehouse is used only when multiple warehouses are allowed and the
            // row's trimmed ktypeid is not empty. Otherwise the header warehouse is used.
            detail["ktypeid"] = CheckMutiKtype() && !CustomString.Empty(olddata.GetValue<string>("ktypeid", string.Empty).Trim()) ? olddata.GetValue<string>("ktypeid") : this.VchModel.KtypeID;

            detail["ktypeid2"] = string.Empty;

            detail["sltypeid"] = olddata.GetValue<string>("sltypeid", string.Empty);
            detail["ptypeid"] = olddata.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = olddata.GetValue<string>("kwtypeid", string.Empty);

          

            detail["qty"] = baseQty;

            // Sale-type discount bills keep the row discount only when IsDisDiscount is true, and
            // use 1 otherwise. The tax rate is stored as a fraction, so a rate that FormatTax
            // leaves as 13 becomes 0.13.
            if (this.GoodsBill.BillType == BillType.Sale && VchTypeHelper.DisCountVchtypes(this.VchModel.VchType))
            {
                detail["discount"] = IsDisDiscount() ? olddata.GetValue<decimal>("discount", 1) : 1;
                detail["discountprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0);
                detail["discounttotal"] = olddata.GetValue<decimal>(this.VchColConGetFeild("discounttotal"), 0);


                detail["tax"] = FormatData.FormatTax(olddata.GetValue<decimal>("taxrate", 0)) / 100;
                detail["taxprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["asstaxprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0);
                detail["taxtotal"] = olddata.GetValue<decimal>("taxtotal", 0);
                detail["tax_total"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0);

                if (CarpaClient.VchTypeHelper.FeeVchtypes(this.VchModel.VchType))
                {
                    // An empty freight string becomes 0 before formatting. For purchase bills, the
                    // stock-in price and amount come from the inprice and intotal columns when
                    // IsDisFeeTotal is true, and from the discounted price and amount otherwise.
                    detail["feetotal"] = FormatData.FormatTotal(string.IsNullOrEmpty(olddata.GetValue<string>("feetotal", string.Empty)) ? 0 : olddata.GetValue<decimal>("feetotal", 0));

                    if (VchModel.VchType == VchType.PurchaseBill)
                    {
                        if (IsDisFeeTotal())
                        {
                            detail["inprice"] = olddata.GetValue<decimal>("inprice", 0);
                            detail["intotal"] = olddata.GetValue<decimal>("intotal", 0);
                        }
                        else
                        {
                            detail["inprice"] = olddata.GetValue<decimal>(VchColConGetFeild("discountprice"), 0);
                            detail["intotal"] = olddata.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0);
                        }
                    }
                }
            }
            else
            {
                // Outside the sale-discount case, the discount is always 1. Purchase BillTypes
                // still send the tax rate and tax amount. Others send tax and taxtotal as 0 but
                // still take the tax-inclusive price and total from the row.
                detail["discount"] = 1;
                detail["discountprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0), olddata.GetValue<decimal>("urate", 0));
                detail["assdiscountprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0);
                detail["discounttotal"] = olddata.GetValue<decimal>(this.VchColConGetFeild("discounttotal"), 0);
                if (this.GoodsBill.BillType == BillType.Purchase)
                {
                    detail["tax"] = FormatData.FormatTax(olddata.GetValue<decimal>("taxrate", 0)) / 100;
                    detail["taxprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));
                    detail["asstaxprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0);
                    detail["taxtotal"] = olddata.GetValue<decimal>("taxtotal", 0);
                    detail["tax_total"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0);
                }
                else
                {

                    detail["tax"] = 0;
                    detail["taxprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0), olddata.GetValue<decimal>("urate", 0));
                    detail["asstaxprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0);
                    detail["taxtotal"] = 0;
                    detail["tax_total"] = olddata.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0);
                }

                //收取运费处理
                if (CarpaClient.VchTypeHelper.FeeVchtypes(this.VchModel.VchType))
                {
                    detail["feetotal"] = 0;
                    if (VchModel.VchType == VchType.PurchaseBill)
                    {
                        detail["inprice"] = olddata.GetValue<decimal>(VchColConGetFeild("price"), 0);
                        detail["intotal"] = olddata.GetValue<decimal>(VchColConGetFeild("total"), 0);
                    }
                }
            }

            // Purchase bills take the cost total from the row. Every other type works it out from
            // costprice times base quantity, so cost price 5 with base quantity 24 gives 120
            // before formatting.
            if (this.VchModel.VchType == VchType.PurchaseBill)
            {
                detail["costtotal"] = FormatData.FormatTotal(olddata.GetValue<decimal>("costtotal", 0));
                detail["costprice"] = olddata.GetValue<decimal>("costprice", 0);
            }
            else
            {
                detail["costtotal"] = FormatData.FormatTotal(olddata.GetValue<decimal>("costprice", 0) * baseQty);
                detail["costprice"] = olddata.GetValue<decimal>("costprice", 0);
            }

            detail["blockno"] = olddata.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = olddata.GetValue<string>("goodsno", string.Empty);

            // The header price is converted to the base unit with urate. The total is taken from
            // the row as it stands, since it is the same in either unit.
            detail["price"] = CarpaClient.Common.CalcRunner.CalcBasePrice(olddata.GetValue<decimal>(this.VchColConGetFeild("price"), 0), olddata.GetValue<decimal>("urate", 0));
            detail["total"] = olddata.GetValue<decimal>(this.VchColConGetFeild("total"), 0);

            //生产日期处理
            detail["prodate"] = CarpaClient.FormatData.StringToDate(olddata.GetValue<string>("prodate", string.Empty), "");
            // The production date is parsed by StringToDate, while the expiry date is passed on as
            // the raw string.
            detail["usefulenddate"] = olddata.GetValue<string>("usefulenddate", string.Empty);
            detail["comment"] = olddata.GetValue<string>("vchmemo", string.Empty);//备注
            detail["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(this.VchModel.BillDate));//单据日期

            //以下几个字段是区分大小单位用的
            detail["assqty"] = olddata.GetValue<decimal>("qty", 0);
            detail["assprice"] = olddata.GetValue<decimal>(this.VchColConGetFeild("price"), 0);
            detail["unitrate"] = olddata.GetValue<decimal>("urate", 0);
            detail["vchtype"] = this.VchModel.VchType;

            // The cost mode comes from the product ID through AppUtilsClient, not from the row.
            detail["costmode"] = AppUtilsClient.GetCostModel(olddata.GetValue<string>("ptypeid", string.Empty));


            detail["unit"] = olddata.GetValue<int>("unit", 0);
            detail["ordercode"] = olddata.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = olddata.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = olddata.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = olddata.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = olddata.GetValue<string>("ubarcode", string.Empty);

            // The invoice total is sent only for BillType Sale on invoice-total types, matching
            // the column added in InitColumns. Every other bill sends 0.
            if (GoodsBill.BillType == BillType.Sale && VchTypeHelper.InvTotalVchtypes(VchModel.VchType))
            {
                detail["invocetotal"] = olddata.GetValue<decimal>("invocetotal", 0);
            }
            else
            {
                detail["invocetotal"] = 0;
            }

            detail["projectid"] = this.VchModel.DtypeID;
            // Retail price follows the same rule as the retail columns: only BillType Sale on
            // retail types, and 0 otherwise.
            if (GoodsBill.BillType == BillType.Sale && VchTypeHelper.RetailVchtypes(VchModel.VchType))
            {
                detail["retailprice"] = olddata.GetValue<decimal>("retailprice", 0);
            }
            else
            {
                detail["retailprice"] = 0;
            }
            // The row's status text is turned into its numeric form by BillStateToInt. The
            // optional integer and decimal fields default to 0 when missing.
            detail["handinputzero"] = FormatData.GetHashObject<int>(olddata, "zerocostprice", 0);
            detail["pstatus"] = AppUtilsClient.BillStateToInt(olddata.GetValue<string>("pstutas", string.Empty));
            detail["vipcardid"] = FormatData.GetHashObject<int>(olddata, "vipcardid", 0);
            detail["promovchcode"] = FormatData.GetHashObject<int>(olddata, "promovchcode", 0);
            detail["dlyorder"] = FormatData.GetHashObject<decimal>(olddata, "dlyorder", 0);

            //应用于销售向导
            detail["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "sideqty", 0));

            // Package detail fields are sent only when TraDevVersion is 2. The two raw detail
            // objects are copied only when the row has those keys, so a missing key stays missing
            // and is never sent as null.
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                detail["pgdetail"] = FormatData.GetHashObject<string>(olddata, "pgdetail", string.Empty);
                detail["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholinqty", 0));
                detail["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(olddata, "pgholqty", 0));
                detail["pgmancode"] = FormatData.GetHashObject<int>(olddata, "pgmancode", 0);

                if (olddata.ContainsKey("pgdetaildata"))//负责单据打开时串货位的
                {
                    detail["pgdetaildata"] = olddata["pgdetaildata"];
                }

                if (olddata.ContainsKey("pgdetailstr"))//按数量生成箱码用的，现在一次过账才保存
                {
                    detail["pgdetailstr"] = olddata["pgdetailstr"];
                }
            }

            // Serial-number fields are sent only when TraDevVersion is 3. sndetails is copied as
            // the raw object only when the row has it.
            if (CarpaClient.SysData.TraDevVersion == 3)
            {
                detail["snmancode"] = FormatData.GetHashObject<int>(olddata, "snmancode", 0);
                if (olddata.ContainsKey("sndetails"))                
                {
                    detail["sndetails"] = olddata["sndetails"];
                }
            }

            detail["kwmancode"] = olddata.GetValue<int>("kwmancode", 0);

            // olddata is cleared last, after every field above has read from it.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Makes no other change to the account entry. It only removes olddata before sending.
        /// </summary>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"] = null;

            return data;
        }

        //提交的往来账户明细，可以区分单准备、会员两种账户类型
        public override System.Collections.IList BillAccounts(IHashObject billData)
        {
            // 账户折算类
            var rba = new RebuildVchData(Action);

            // 账户明细
            var accountsDetailsData = new List<IHashObject>();

            // Builds the account entries sent with the bill. In order they are: the payment
            // accounts (usedtype "3" for multiple, "2" for a single one), the preferential amount
            // ("2"), VIP card payments ("5") and freight accounts ("9"). The flag and counter
            // decide whether the payment entries come from the account-detail list or from the
            // bill's single account.
            var isMultAccounts = false;      // 是否存在多账户
            var accountCnt = 0;

            // A missing or non-list accountdetails value is treated as an empty list, so no
            // payment account entries are added from it.
            var accountDetailsList = billData["accountdetails"] as System.Collections.IList ?? new List<IHashObject>();
            // The scan stops as soon as a second nonzero total is found. For example, totals [0,
            // 50, 30] make it multiple, while [50, 0] or an empty list do not.
            foreach (IHashObject o in accountDetailsList)
            {
                if (FormatData.GetHashObject<decimal>(o, "total", 0) != 0)
                {
                    accountCnt++;
                    if (accountCnt > 1)
                    {
                        isMultAccounts = true;
                        break;
                    }
                }
            }

            // Every nonzero detail is rebuilt as a usedtype "3" entry. On an update where the
            // account caption is not the multi-account caption and the gather date is editable,
            // each entry's total is replaced by the bill's whole GatherTotal.
            if (isMultAccounts)
            {
                // 多账户存在且总额不为零的情况
                foreach (IHashObject o in accountDetailsList)
                {
                    if (o.GetValue<decimal>("total", 0) != 0)
                    {
                        IHashObject data = new HashObject();
                        data = rba.RebuildAccounts(o);
                        data["usedtype"] = "3";

                        if (this.GoodsBillState.BillOpenState == BillOpenState.Update
                            && this.Form.Atype.Text.Trim() != "现金银行多账户" && !this.Form.GatherDate.IsReadOnly)
                        {
                            // 修改单据且 收款账户不为“现金银行多账户”且日期允许修改的
                            data["total"] = this.VchModel.GatherTotal;
                        }

                        accountsDetailsData.Add(data);
                    }
                }
            }
            else if (!CustomString.Empty(this.Data.GetValue<string>("atypeid", string.Empty)) && this.VchModel.GatherTotal != 0)
            {
                // 销售、销售退货、进货单应收已收不为零的情况
                IHashObject data = new HashObject();
                // The single-account case needs a non-empty atypeid in the page data and a nonzero
                // GatherTotal. The entry is built from an empty object, then filled with
                // VchModel.AtypeID and GatherTotal.
                data = rba.RebuildAccounts(data);
                data["atypeid"] = this.VchModel.AtypeID;
                data["total"] = this.VchModel.GatherTotal;
                data["usedtype"] = "2";

                accountsDetailsData.Add(data);
            }

            // 优惠金额账户提交
            // 销售单XWSALE、销售退货单XWSALERET、进货单XWPURCHASE
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.SaleBill, VchType.PurchaseBill, VchType.SaleRetBill, VchType.PurchaseRetBill)
                && this.VchModel.PreferenTotal != 0)
            {
                IHashObject data = new HashObject();
                data = rba.RebuildAccounts(data);
                data["atypeid"] = "000040000390000";
                data["total"] = this.VchModel.PreferenTotal;
                data["usedtype"] = "2";

                accountsDetailsData.Add(data);
            }

            // 单据上使用的会员账户提交
            // 销售单XWSALE、销售退货单XWSALERET、进货单XWPURCHASE
            if (VchTypeHelper.VipMultPayVchtypes(this.VchModel.VchType))
            {
                // Only rows with a nonzero vipcardid are sent. On sale bills the formatted total
                // is negated, so a card payment of 30 is sent as -30. goodsno carries the row's
                // colrowno.
                var payList = billData["vipaccountdetails"] as System.Collections.IList ?? new List<IHashObject>();

                foreach (IHashObject o in payList)
                {
                    if (o.GetValue<int>("vipcardid", 0) != 0)
                    {
                        IHashObject data = new HashObject();
                        data = rba.RebuildAccounts(o);
                        data["usedtype"] = "5";

                        if (this.VchModel.VchType == VchType.SaleBill)
                        {
                            data["total"] = -FormatData.FormatTotal(data.GetValue<decimal>("total", 0));
                        }
                        data["vipcardid"] = o.GetValue<int>("vipcardid",0);
                        data["vipcardno"] = o.GetValue<string>("vipcardno", "");
                        data["goodsno"] = o.GetValue<int>("colrowno", 0);

                        accountsDetailsData.Add(data);
                    }
                }

            }

            // 单据上收取运费账户提交
            if (VchTypeHelper.FeeVchtypes(this.VchModel.VchType)
                && this.IsDisFeeTotal() && this.GoodsBill.BillType == BillType.Sale)
            {

                // 运费账户明细
                isMultAccounts = false;

                var feeAccountDetailsList = billData["feeaccountdetails"] as System.Collections.IList ?? new List<IHashObject>();
                // Freight detail rows are used only when the list has more than one row. Each
                // nonzero row becomes a usedtype "9" entry for the fee unit. A single-row list
                // always falls through to the single fee account check.
                if (feeAccountDetailsList.Count > 1)
                {
                    foreach (IHashObject o1 in feeAccountDetailsList)
                    {
                        if (o1.GetValue<decimal>("total", 0) != 0)
                        {
                            IHashObject data = new HashObject();
                            data = rba.RebuildAccounts(o1);
                            isMultAccounts = true;
                            data["btypeid"] = this.Form.FeeBtype.Value;
                            data["usedtype"] = "9";

                            accountsDetailsData.Add(data);
                        }
                    }
                }

                // Without freight detail entries, one fee entry is sent when the page data has a
                // fee account and the fee pay total is nonzero. Its total is the box's raw text,
                // not a parsed number.
                if (!isMultAccounts && !CustomString.Empty(this.Data.GetValue<string>("feeatypeid", string.Empty))
                    && this.Form.FeePayTotal.Text.StringToTotal(0) != 0)
                {
                    IHashObject data2 = new HashObject();
                    data2 = rba.RebuildAccounts(data2);
                    data2["atypeid"] = this.Form.FeeAccount.Value;
                    data2["btypeid"] = this.Form.FeeBtype.Value;
                    data2["total"] = this.Form.FeePayTotal.Text;
                    data2["usedtype"] = "9";

                    accountsDetailsData.Add(data2);
                }
            }
            return accountsDetailsData;
        }

        /// <summary>
        /// After the base recomputes the summaries, the freight column's formatted sum is copied
        /// into the FeeTotal box for Sale-type fee bills that show freight. It is skipped when
        /// FeeTypePre is 1, or on a sale bill not marked IsFeeEdit whose sum is 0. For example,
        /// FeeTypePre 0 with a sum of 35 writes 35, while an untouched sale bill with a sum of 0
        /// keeps its box value.
        /// </summary>
        public override void GridSummaryChange()
        {
            base.GridSummaryChange();

            if (CarpaClient.VchTypeHelper.FeeVchtypes(this.VchModel.VchType) && this.GoodsBill.BillType == BillType.Sale)
            {
                if (!IsDisFeeTotal()) return;
                var feetotal = FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("feetotal")].SummaryValue);
                if (this.FeeTypePre == 1 || (this.VchModel.VchType == VchType.SaleBill && !this.IsFeeEdit && feetotal == 0))
                {
                    return;
                }
                this.Form.FeeTotal.Text = feetotal.ToString();
            }
        }

        /// <summary>
        /// Adds menus after the base in a fixed order, each with a caption, shortcut, a flag, and
        /// an enabled state. notSelectedptype is true when no row is selected or the selected row
        /// has no ptypeid. Several entries use it to stay disabled on blank rows.
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            var notSelectedptype = grid.SelectedRowData == null || string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("ptypeid", string.Empty));
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.SaleBill, VchType.SaleRetBill, VchType.PurchaseBill,
                VchType.ConsignDlyBill, VchType.DelegateNotFee, VchType.PurchaseRetBill))
            {
                // On sale bills, the price-choice menu is always offered when limit check 405
                // passes. Without it, the menu is offered only if the SysConUserPrice option is on
                // and a row is selected. It is enabled only on the price column, outside view
                // mode, when isEnabled1 is true, not on a retail draft, and on a product row.
                if (this.VchModel.VchType == VchType.SaleBill)
                {
                    if (CarpaClient.Common.LimitUtils.Limit(405, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
                    {
                        menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, grid.FocusedColumn.DataField == "price" && GoodsBillState.BillCurrentState != BillCurrentState.View
                            && isEnabled1 != false && (!VchModel.IsRetail || GoodsBillState.BillOpenState != BillOpenState.Draft) && !notSelectedptype));
                    }
                    else
                    {
                        if (SysCon.SysConUserPrice && grid.SelectedRowData != null)
                        {
                            menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, grid.FocusedColumn.DataField == "price" && GoodsBillState.BillCurrentState != BillCurrentState.View
                           && isEnabled1 != false && (!VchModel.IsRetail || GoodsBillState.BillOpenState != BillOpenState.Draft) && !notSelectedptype));
                        }

                    }
                }
                else
                {
                    menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, grid.FocusedColumn.DataField == "price" && GoodsBillState.BillCurrentState != BillCurrentState.View
                        && isEnabled1 != false && (!VchModel.IsRetail || GoodsBillState.BillOpenState != BillOpenState.Draft) && !notSelectedptype));
                }
            }

            // The serial-number menu exists only when TraDevVersion is 3 and the bill type takes
            // serial numbers. It is enabled by AppUtilsClient's check of the selected row together
            // with isEnabled1.
            if (CarpaClient.SysData.TraDevVersion == 3 && !CarpaClient.VchTypeHelper.NoSNVchtypes(this.VchModel.VchType))
            {
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, CarpaClient.AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) && isEnabled1));
            }


            // Save-as-draft follows isEnabled. Direct posting is enabled for every bill not opened
            // from row data.
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled));

            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, this.GoodsBillState.BillOpenState != BillOpenState.OpenFromRowData));


            if (this.VchModel.VchType == VchType.SaleBill)
            {
                menus.Add(GridMenu.CreateMenu("航天金穗接口", Shortcut.None, false, true));
            }
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.SaleBill, VchType.SaleRetBill, VchType.PurchaseBill,
                   VchType.PurchaseRetBill, VchType.ConsignPayBill, VchType.ConsignDlyBill,
                   VchType.ConsignRetBill, VchType.DelegateNotFee, VchType.DelegateRetFee,
                   VchType.DelegateNotPaid))
            {
                // The gift menu is listed for the ten sale, purchase, consignment and delegate
                // types but is always disabled on retail bills. Elsewhere it follows isEnabled1,
                // view mode and the product-row check.
                if (this.VchModel.IsRetail)
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, false));
                }
                else
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, isEnabled1 && GoodsBillState.BillCurrentState != BillCurrentState.View && !notSelectedptype));
                }
            }

            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            // Product distribution is left out for the two settlement types and the two borrow
            // types. The price-history menus are added only on the purchase or the sale side.
            if (!VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.ConsignPayBill, VchType.DelegateNotPaid, VchType.IOUNoticeOut, VchType.IOUNoticeIn))
            {
                menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
            }
            if (VchModel.VchType == VchType.PurchaseRetBill || VchModel.VchType == VchType.PurchaseBill)
            {
                menus.Add(GridMenu.CreateMenu("历史进价", Shortcut.None, false, isEnabled1));
            }
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.SaleBill, VchType.SaleRetBill))
            {
                menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, false, isEnabled1));
            }
        }

        /// <summary>
        /// Sets freight to 0 on every row that has a product, runs the row recalculation for
        /// feetotal, and writes the row back by its __rowIndex. Blank rows are skipped. The
        /// FeeTotal text is captured first and written back at the end, so the header total
        /// survives whatever the row updates do to it.
        /// </summary>
        private void ClearGridFeeTotal()
        {
            var festotalvalue = this.Form.FeeTotal.Text.StringToDecimal(0);
            var list = this.Form.Grid.SaveData();
            foreach (IHashObject o in list)
            {
                if (!CustomString.Empty(o.GetValue<string>("ptypeid", string.Empty)))
                {
                    o["feetotal"] = 0;
                    GridRowCalculateHandler.ChangeCloumn("feetotal", o);
                    this.Form.Grid.ModifyRowData(o.GetValue<int>("__rowIndex", 0), o, true);
                }
            }

            this.Form.FeeTotal.Text = festotalvalue.ToString();
        }

        /// <summary>
        /// Called on every FeeType change. All the dependent state is handled in DisFeeForm.
        /// </summary>
        internal void DoFeeTypeChange(object sender, EventArgs e)
        {
            this.DisFeeForm();
        }

        /// <summary>
        /// Applies the selected fee type index. Index 0 enables auto-allocation (when the page is
        /// not read-only) and shows the fee account, filling it with a default if it is empty.
        /// Index 1 clears the account and zeroes every row's freight. Any other index only hides
        /// the account. The index is stored in FeeTypePre last, for GridSummaryChange and
        /// SetBillControlVisible to read.
        /// </summary>
        private void DisFeeForm()
        {
            var value = this.Form.FeeType.SelectedIndex;// 查找选项
            this.Form.FeeAutoAllot.IsEnabled = !this.GoodsBillState.BillReadOnlyFlag && value == 0;
            this.Form.FeeAtype.IsEnabled = value == 0;
            this.Form.FeeAtype.IsVisible = value == 0;
            if (value == 0)
            {
                if (Form.FeeAtype.Text == "")
                {
                    // The default account arrives through a service callback. Its full name is
                    // looked up in the base-info cache before the selector is set, so the selector
                    // may still be empty when this method returns.
                    SelfService.GetDefaultAtypeLimitSaleFee((atypeid) =>
                    {
                        var fullname = FormatData.ObjToString(
                            AppUtilsClient.GetBaseInfoCacheKeyValue("atype", atypeid, "afullname"));
                        SetSelectorEdit(Form.FeeAtype, atypeid, fullname);
                    });
                }
            }
            else if (value == 1)
            {
                this.Form.FeeAtype.Text = "";
                this.Form.FeeAtype.Value = "";
                ClearGridFeeTotal();
            }
            // On an editable page the feetotal column is read-only unless auto-allocation is
            // enabled. For example, index 1 disables auto-allocation and so locks the column. A
            // read-only page leaves the column's state unchanged.
            if (!this.GoodsBillState.BillReadOnlyFlag)
            {
                var column = this.Form.Grid.FindColumn("feetotal");
                if (column != null)
                {
                    column.IsReadOnly = !this.Form.FeeAutoAllot.IsEnabled;
                }
            }
            this.FeeTypePre = value;
        }

        /// <summary>
        /// After the base configures the product selector, consignment and delegate types limit it
        /// to the bill's unit. Some types also add a selector unit for the stock source they draw
        /// on. Types without a case add nothing.
        /// </summary>
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.DelegateRetFee, VchType.DelegateNotPaid, VchType.DelegateDlyOther, VchType.ConsignRetBill, VchType.ConsignPayBill, VchType.ConsignDlyOther))
            {
                column.Mode.BtypeId = this.VchModel.BtypeID;
            }
            switch (this.VchModel.VchType)
            {
                case VchType.ConsignPayBill:
                case VchType.ConsignRetBill:
                    column.Mode.Units.Add(SelectorUnit.TermInOutStore);
                    break;
                case VchType.DelegateNotPaid:
                case VchType.DelegateRetFee:
                    column.Mode.Units.Add(SelectorUnit.TermExitStore);
                    break;
                case VchType.IOUNoticeIn:
                    column.Mode.Units.Add(SelectorUnit.InOutcomeBorrow);
                    break;
                case VchType.IOUNoticeOut:
                    column.Mode.Units.Add(SelectorUnit.OutNotBackInStore);
                    break;
            }
        }

        /// <summary>
        /// Clears the fee unit and fee pay total. The fee account fields are cleared only when
        /// GoodsBill.IsSelectBillType is true.
        /// </summary>
        private void InitFeePanelControl()
        {
            this.Form.FeeBtype.Value = "";
            if (GoodsBill.IsSelectBillType)
            {
                this.Form.FeeAccount.Value = "";
                this.Form.FeeMultAccount.Value = null;
            }
            this.Form.FeePayTotal.Value = 0;
        }

        /// <summary>
        /// The freight type index is kept in PageParams under feetypepre, defaulting to 0, not in a
        /// field. DisFeeForm writes it, and SetBillControlVisible and GridSummaryChange read it.
        /// </summary>
        private int FeeTypePre
        {
            get
            {
                return PageParams.GetValue<int>("feetypepre", 0);
            }
            set
            {
                PageParams["feetypepre"] = value;
            }
        }

        /// <summary>
        /// Server proxy used only by SaveDraftVchTypeDeal to perform the VIP card upgrade. Each
        /// page instance creates its own.
        /// </summary>
        CarpaServer.Other.Proxy.VipUpdateQueryServiceProxy VipUpdateService = new CarpaServer.Other.Proxy.VipUpdateQueryServiceProxy();

        /// <summary>
        /// Server proxy used only by SaveDraftVchTypeDeal to read card information, including
        /// cardstate, before upgrading.
        /// </summary>
        CarpaServer.Bill.RetailBill.Proxy.VipUpdateQueryExtServiceProxy extProxy = new CarpaServer.Bill.RetailBill.Proxy.VipUpdateQueryExtServiceProxy();

        private void dsi(IHashObject returnObj)
        {
            decimal YpTotal = FormatData.FormatTotal(returnObj.GetValue<decimal>("YpTotal", 0));
            decimal total = 0;

            if (this.GoodsBill.BillType == BillType.Test)
            {
                total = FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("total")].SummaryValue);
            }
            else
            {
                total = FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("hantaxtotal")].SummaryValue);
            }
            this.Form.DisArApAndGoods.Text = "本次应收：";
            if (CarpaClient.Common.LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
            {
                this.Form.DisArApAndGoods.Text += FormatData.FormatTotal(total
                                            - this.Form.GatherTotal.Text.StringToTotal(0) -
                                            this.Form.PreferenTotal.Text.StringToTotal(0)).ToString();
            }
            else
            {
                this.Form.DisArApAndGoods.Text += "***";
            }

            decimal ars = FormatData.FormatTotal(returnObj.GetValue<decimal>("@dar", 0));
            this.Form.DisArApAndGoods.Text += "    累积应收：" + FormatData.FormatTotal((ars + (total
                                            - this.Form.GatherTotal.Text.StringToTotal(0) -
                                            this.Form.PreferenTotal.Text.StringToTotal(0)))).ToString();
            this.Form.DisArApAndGoods.Text += "    预收余额：" + FormatData.FormatTotal(YpTotal).ToString();

            // The summary text is shown and the page's _timer is started once the text is
            // complete.
            this.Form.DisArApAndGoods.IsVisible = true;
            this._timer.Start();
        }

        /// <summary>
        /// Callback for the purchase-bill payable query. The cumulative payable is aptotal minus
        /// artotal, plus this bill's amount only when it is not opened from row data. For example,
        /// 5000 - 1000 + 650 gives 4650 for a new bill, and 4000 when opened from row data. The
        /// this-time figure is masked as *** when limit check 403 fails.
        /// </summary>
        private void dsj(IHashObject returnObj)
        {
            decimal artotal = FormatData.FormatTotal(returnObj.GetValue<decimal>("artotal", 0));
            decimal aptotal = FormatData.FormatTotal(returnObj.GetValue<decimal>("aptotal", 0));
            decimal yptotal = FormatData.FormatTotal(returnObj.GetValue<decimal>("yptotal", 0));
            decimal total = 0;
            var isload = this.GoodsBillState.BillOpenState == BillOpenState.OpenFromRowData ? 0 : 1;
            if (this.GoodsBill.BillType == BillType.Test)
            {
                total = FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("total")].SummaryValue);
            }
            else
            {
                total = FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("hantaxtotal")].SummaryValue);
            }
            this.Form.DisArApAndGoods.Text = "本次应付：";
            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Disable, 0))
            {
                this.Form.DisArApAndGoods.Text += FormatData.FormatTotal(total
                                            - this.Form.GatherTotal.Text.StringToTotal(0)
                                            - this.Form.PreferenTotal.Text.StringToTotal(0)).ToString();
            }
            else
            {
                this.Form.DisArApAndGoods.Text += "***";
            }
            this.Form.DisArApAndGoods.Text += "   累积应付：" + FormatData.FormatTotal(aptotal
                                            - artotal + isload * (total
                                            - this.Form.GatherTotal.Text.StringToTotal(0)
                                            - this.Form.PreferenTotal.Text.StringToTotal(0))).ToString();
            this.Form.DisArApAndGoods.Text += "   预付余额：" + FormatData.FormatTotal(yptotal).ToString();

            // As in dsi, the text is shown and _timer started only after every part has been
            // appended.
            this.Form.DisArApAndGoods.IsVisible = true;
            this._timer.Start();
        }

    }
}
