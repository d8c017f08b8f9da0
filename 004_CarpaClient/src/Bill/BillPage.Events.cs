/*
 * Wires the bill page's form and grid controls to handler methods and implements several of those
 * handlers. InitSelectorFormAtypeModel reads VchModel.VchType and writes Subjecttype values into
 * the Form's account selectors, so it depends on VchModel already holding the bill type.
 * BindControlEvents attaches the handlers. Grid Change and SelectionChanged handlers are attached
 * later, from each grid's Loaded event, and only when that grid is visible at that moment. The two
 * linked-bill buttons share one query path, which uses Form.IsKeyPressed to block a second
 * opening.
 */
using System;

using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;
using WMath = System.Math;
using CarpaClient.Tc;
using CarpaServer;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Bill {
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy {

        #region 单据级事件绑定
        /// <summary>
        /// 按单据类型初始化账户选择器的科目类型
        /// </summary>
        protected virtual void InitSelectorFormAtypeModel() {
            // Start from 0 so a bill type that matches none of the checks below ends with subject
            // type 0 rather than keeping a value from an earlier call.
            Form.Atype.Subjecttype = 0;
            //采购类
            if (VchTypeHelper.BillBuys(VchModel.VchType)) {
                // The checks below are separate ifs, not else-ifs, so when a bill type satisfies
                // several helper predicates the last matching block's value wins.
                Form.Atype.Subjecttype = 16;
                Form.FeeAccount.Subjecttype = 16;
            }
            if (VchTypeHelper.BillChanges(VchModel.VchType)) {
                Form.Atype.Subjecttype = 16;
            }
            if (VchTypeHelper.BillOrders(VchModel.VchType)) {
                Form.Atype.Subjecttype = 3;
            }
            if (VchTypeHelper.BillComFins(VchModel.VchType)) {
                Form.Atype.Subjecttype = 3;
            }
            // Count bills are set back to 0 here, which overrides any value an earlier block in
            // this method assigned for the same type.
            if (VchTypeHelper.BillCounts(VchModel.VchType)) {
                Form.Atype.Subjecttype = 0;
            }
            //借贷类
            if (VchTypeHelper.BillLends(VchModel.VchType)) {
                // Lend bills change only LendAtype. Form.Atype keeps whatever earlier blocks set,
                // and a lend type other than PTLend or LsLend leaves LendAtype untouched.
                if (VchModel.VchType == VchType.PTLend) {
                    Form.LendAtype.Subjecttype = 22;
                }
                if (VchModel.VchType == VchType.LsLend) {
                    Form.LendAtype.Subjecttype = 21;
                }
            }
            //生产落实
            if (VchTypeHelper.BillProdFins(VchModel.VchType)) {
                Form.Atype.Subjecttype = 3;
            }
            //生产类
            if (VchTypeHelper.BillProduces(VchModel.VchType)) {
                Form.Atype.Subjecttype = 16;
            }
            //加工类
            if (VchTypeHelper.BillRations(VchModel.VchType)) {
                Form.Atype.Subjecttype = 3;
            }
            //销售类
            if (VchTypeHelper.BillSales(VchModel.VchType)) {
                // Retail and Catering share the VIP-card rule and the FeeAccount value, but only
                // Retail also sets FeeAtype.
                if (VchModel.VchType == VchType.Retail ||
                    VchModel.VchType == VchType.Catering) {
                    if (VchModel.VchType == VchType.Retail) {
                        Form.FeeAtype.Subjecttype = 23;
                    }
                    // The choice depends on the card field's value at call time. For example, a
                    // Retail bill whose lblVipCardID converts to 5 gets Atype 19, FeeAtype 23 and
                    // FeeAccount 16, while an empty or zero card value gives Atype 15.
                    if (CarpaClient.FormatData.ObjToDecimal(Form.lblVipCardID.Value) > 0) {
                        Form.Atype.Subjecttype = 19;
                    }
                    else {
                        Form.Atype.Subjecttype = 15;
                    }
                    Form.FeeAccount.Subjecttype = 16;
                }
                else if (VchModel.VchType == VchType.PrintSale) {
                    Form.Atype.Subjecttype = 16;
                }
                else if (VchModel.VchType == VchType.WHSecondSale) {
                    Form.Atype.Subjecttype = 26;
                }
                else if (VchModel.VchType == VchType.DyncSale) {
                    Form.Atype.Subjecttype = 27;
                }
                else {
                    Form.Atype.Subjecttype = 3;
                }
            }
            //调拨类
            if (VchTypeHelper.BillSwitchs(VchModel.VchType)) {
                if (VchModel.VchType == VchType.WPickingBill) {
                    Form.Atype.Subjecttype = 15;
                }
                else {

                    Form.Atype.Subjecttype = 16;
                }
            }
            //加工杂费用
            if (VchTypeHelper.BillProdCost(VchModel.VchType)) {
                Form.Atype.Subjecttype = 24;
            }
            //费用类
            if (VchTypeHelper.BillExpenses(VchModel.VchType)) {
                // Expense types not listed in this switch keep the Atype value from earlier
                // blocks, or 0 if none matched.
                switch (VchModel.VchType) {
                    case VchType.Expenses:
                        Form.Atype.Subjecttype = 15;
                        break;
                    case VchType.VchTransfer:
                        Form.Atype.Subjecttype = 16;
                        break;
                    case VchType.FeeComplaint:
                        Form.Atype.Subjecttype = 23;
                        break;
                    case VchType.FeeMobilize:
                        Form.Atype.Subjecttype = 23;
                        break;
                    case VchType.YhjFailure:
                        Form.Atype.Subjecttype = 3;
                        break;
                    case VchType.VipCardStock:
                        Form.Atype.Subjecttype = 13;
                        break;
                    case VchType.VipCardReplace:
                        Form.Atype.Subjecttype = 13;
                        break;
                    case VchType.VipCardFailure:
                        Form.Atype.Subjecttype = 13;
                        break;
                    case VchType.FeeBackCost:
                        Form.Atype.Subjecttype = 3;
                        break;
                    case VchType.FeePaper:
                        Form.Atype.Subjecttype = 4;
                        break;
                    case VchType.GatherAccount:
                        Form.Atype.Subjecttype = 12;
                        break;
                    case VchType.Cashhandover:
                        Form.Atype.Subjecttype = 4;
                        break;
                    case VchType.GatherAccount2:
                        Form.Atype.Subjecttype = 12;
                        break;
                    case VchType.cn:
                        Form.Atype.Subjecttype = 4;
                        break;
                    case VchType.SYJ:
                        Form.Atype.Subjecttype = 12;
                        break;
                    case VchType.BankDeposit:
                        Form.Atype.Subjecttype = 4;
                        break;
                    case VchType.GatherAccount3:
                        Form.Atype.Subjecttype = 12;
                        break;
                }
            }
        }

        /// <summary>
        /// Each += adds one more subscription, so calling this method twice would make every
        /// handler run twice per event.
        /// </summary>
        public virtual void BindControlEvents() {
            #region 单据级的事件绑定

            // Several controls share one handler: SaleOrder, Quotation, SelectDD and SelectDJ all
            // go to DoSelectVch, and GatherTotal and FeePayTotal both go to DoTotalChange.
            Form.ForwardBill.Click += DoForwardBill;
            Form.NextBill.Click += DoNextBill;
            Form.ViewCodeBill.Click += DoViewCodeBill;
            Form.BarCodeEntry.Click += DoBarCodeEntry;
            Form.BarCodePrint.Click += DoBarCodePrint;

            Form.BarCodeSetting.Click += DoBarCodeSetting;
            Form.PtypeMerger.Click += DoPtypeMerger;
            Form.BillImport.Click += DoBillImport;
            Form.PtypeCodeSwith.Click += DoPtypeCodeSwith;
            Form.PtypeDetail.Click += DoPtypeDetail;
            Form.BtypeDetail.Click += DoBtypeDetail;
            Form.EmployDetail.Click += DoEmployDetail;
            Form.Attachment.Click += DoAttachment;
            Form.VipCard.Click += DoVipCard;
            Form.BillType.Change += DoBillTypeChange;
            Form.DefDiscount.Change += DoDiscountChange;
            Form.CollectionProcess.Click += DoCollectionProcess;
            Form.ChoosePY.Click += DoChoosePY;
            Form.SaleOrder.Click += DoSelectVch;

            Form.Atype.Change += DoAtypeChange;
            Form.FeeAccount.Change += DoFeeAccountChange;
            Form.GatherTotal.Change += DoTotalChange;
            Form.FeePayTotal.Change += DoTotalChange;
            Form.MultPay.Click += MultAccount;
            Form.FeeMultPay.Click += MultAccount;
            Form.PreferenTotal.Change += DoChangeFreeTotal;  // 优惠金额改变事件
            Form.PreferenTotal.EnterPress += PreferenTotal_EnterPress;
            Form.Btype.Change += BtypeChange;
            Form.GatherBtype.SelectorSelected += TCSelected; //添加收款客户的选择变化时间
            Form.GatherBtype.Change += BaseInfoTCChange;
            Form.Zctype.SelectorSelected += TCSelected;
            Form.Zctype.Change += BaseInfoTCChange;
            // LendAtype routes its Change event to the same TCSelected handler that the other
            // selectors use for SelectorSelected.
            Form.LendAtype.Change += TCSelected;

            (Form.Btype.Selector as GraspSelector).bindDataSelf += DoBtypeSelectedOrEnter;
            (Form.GatherBtype.Selector as GraspSelector).bindDataSelf += DoBtypeSelectedOrEnter; //双击的候跳到收款客户
            (Form.Mtype.Selector as GraspSelector).bindDataSelf += DoMtypeSelectedOrEnter;
            (Form.Zctype.Selector as GraspSelector).bindDataSelf += DoZctypeSelectedOrEnter;
            (Form.Mdtype.Selector as GraspSelector).bindDataSelf += DoMdtypeSelectedOrEnter;

            Form.Etype.SelectorSelected += EtypeSelected;
            Form.Etype.EnterPress += EtypeEnterPress;
            Form.Etype.Change += BaseInfoTCChange;
            Form.Ktype.Change += KtypeChange;
            Form.Ktype2.Change += KtypeChange;
            Form.Ktype.SelectorSelected += TCSelected;
            Form.Ktype2.SelectorSelected += TCSelected;
            Form.Ktype.EnterPress += KtypeEnterPress;
            Form.Ktype2.EnterPress += KtypeEnterPress;
            Form.Ztype.SelectorSelected += TCSelected;
            Form.Ztype.Change += BaseInfoTCChange;
            Form.Dtype.SelectorSelected += DoDtypeSelectorSelected;
            Form.Dtype.EnterPress += DtypeEnterPress;
            Form.Dtype.Change += BaseInfoTCChange;


            // The report printer pulls its master data and detail list from this page through
            // these two callbacks.
            Form.PrintReport.GetMasterData += doGetReportMasterData;
            Form.PrintReport.InitDetailList += doInitDetailList;
            Form.BillHelp.Click += DoBillHelp;
            Form.FullPromo.Click += DoFullPromo;
            Form.Voucher.Click += VoucherExecute;
            Form.Quotation.Click += DoSelectVch;
            //销售订单
            Form.SelectDD.Click += DoSelectVch;
            Form.SelectDJ.Click += DoSelectVch;

            Form.Loaded += FormLoaded;
            Form.Change += FormChange;

            #endregion 单据级的事件绑定



            #region 表体级的事件绑定

            Form.Grid.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.Grid.SummaryChanged += GridSummaryChanged;
            // Grid's OnAfterResetConfig also gets DoGridRefrice further down. Multicast delegates
            // run in subscription order, so DoAfterResetConfig runs before the stock location
            // columns are adjusted.
            Form.Grid.OnAfterResetConfig += DoAfterResetConfig;
            Form.Grid.BeforeDataBind += DoBeforeDataBind;

            // Grid and Grid2 share most row and cell handlers, so those handlers must work out
            // which grid raised the event from the sender.
            Form.Grid.RowRendering += GridRowRendering;
            Form.Grid.CellClick += GridCellClick;
            Form.Grid2.CellClick += GridCellClick;
            Form.Grid.CellBeginEdit += GridCellBeginEdit;
            Form.Grid.GotFocus += Grid_GotFocus;
            Form.Grid.LostFocus += Grid_LostFocus;
            //（区分实体单据和固定单据）仓库单据、快餐单据、零售单据在进入明细行时自动滚动到加载明细行区域
            Form.Grid.DealSrollBarTips += Grid_DealSrollBarTips;
            Form.Grid.RowKeyDown += Grid_RowKeyDown;

            Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;

            Form.Grid2.RowRendering += GridRowRendering;
            Form.Grid2.CellBeginEdit += GridCellBeginEdit;
            Form.Grid2.GotFocus += Grid_GotFocus;
            Form.Grid2.LostFocus += Grid_LostFocus;
            //（区分实体单据和固定单据）仓库单据、快餐单据、零售单据在进入明细行时自动滚动到加载明细行区域
            Form.Grid2.DealSrollBarTips += Grid_DealSrollBarTips;
            Form.Grid2.RowKeyDown += Grid_RowKeyDown;
            Form.Grid2.BeforeDataBind += DoGrid2BeforeDataBind;

            Form.Grid.RowDeleted += GridRowDeleted;
            Form.Grid2.RowDeleted += GridRowDeleted;
            Form.Grid2.SelectionBeforeChanged += DoSelectionBeforeChanged;

            //是否可编辑
            Form.Grid.Loaded += DoBindGridChangeEvents;
            Form.Grid2.Loaded += DoBindGridChangeEvents;
            Form.ExpenseGrid.Loaded += DoBindGridChangeEvents;

            #endregion



            //仓库刷新
            Form.Grid.OnAfterResetConfig += DoGridRefrice;
            // Hooking the config reset makes the stock location column settings be applied again
            // after every reset, not just once.
            Form.Grid2.OnAfterResetConfig += DoGridRefrice;
            Form.ExpenseGrid.OnAfterResetConfig += DoGridRefrice;

            // 单据日期 录携单号 制单人 制单机构 如果按回车则让Grid得到聚焦
            Form.BillDate.EnterPress += SetGirdFocus;
            // BillDate, BillNumber and Mtype move focus into the grid on Enter, and Mtype does the
            // same when a selector item is chosen.
            Form.BillNumber.EnterPress += SetGirdFocus;
            Form.Mtype.EnterPress += SetGirdFocus;
            Form.Mtype.SelectorSelected += SetGirdFocus;

            //添加显示关联单据列表的命令
            Form.ViewUpBill.Click += ViewUpBill_Click;
            Form.ViewDownBill.Click += ViewDownBill_Click;
            Form.Grid.AfterReset += DoAfterReset;
            Form.AccountDetail.Click += AccountDetail;
            Form.QRCode.Click += QRCode_Click;
            Form.QRCode.MouseEnter += QRCode_MouseEnter;
            Form.QRCode.MouseLeave += QRCode_MouseLeave;
            //快捷选品器
            Form.ProductSelect.Click += ProductSlelectClick;
        }
        /// <summary>
        /// 优惠  按下【Enter】键后光标自动回到对应的按钮上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PreferenTotal_EnterPress(object sender, EnterPressEventArgs e) {
            // BeginInvoke queues the focus change until the current Enter handling has finished,
            // so the key press is fully processed before focus moves to Quit.
            Form.Dispatcher.BeginInvoke(() => Form.Quit.Focus());
        }

        /// <summary>
        /// Only the Enter key does anything here. The SysSecQtyNotFocus setting is read again on
        /// every Enter, so a change to it takes effect on the next Enter.
        /// </summary>
        void Grid_RowKeyDown(object sender, DataGridRowKeyDownEventArgs e) {
            //按回车时更新辅助数量列是否可停留
            if (e.Key != Key.Enter)
                return;
            // The grid is reached through the sender, so the same handler serves both Grid and
            // Grid2.
            DataGrid xwgrid = sender as GraspGrid;

            // A grid without this column skips the update. When SysSecQtyNotFocus is true,
            // IsTabStop becomes false and keyboard navigation passes over the column.
            Column secQtyColumn1 = xwgrid.FindColumn("secqty1");
            if (secQtyColumn1 != null) {
                secQtyColumn1.IsTabStop = !CarpaClient.SysCon.SysSecQtyNotFocus;
            }

            Column secQtyColumn2 = xwgrid.FindColumn("secqty2");
            if (secQtyColumn2 != null) {
                secQtyColumn2.IsTabStop = !CarpaClient.SysCon.SysSecQtyNotFocus;
            }

        }

        /// <summary>
        /// Runs on Loaded for Grid, Grid2 and ExpenseGrid. Handlers are attached only to a sender
        /// named Grid or Grid2 that is visible at load, so any other sender, or a hidden grid, gets
        /// no Change or SelectionChanged handler here.
        /// </summary>
        void DoBindGridChangeEvents(object sender, EventArgs e) {
            //Grid绑定Changed事件
            if ((sender as GraspGrid).Name.Equals("Grid") && Form.Grid.IsVisible) {
                Form.Grid.Change += DoGridChange;
                Form.Grid.SelectionChanged += DoGridChange;
            }
            //Grid2绑定Changed事件
            else if ((sender as GraspGrid).Name.Equals("Grid2") && Form.Grid2.IsVisible) {
                Form.Grid2.Change += DoGridChange;
                Form.Grid2.SelectionChanged += DoGridChange;
            }
        }

        /// <summary>
        /// When IsWillDelete is true, BindVchMode is queued on the grid's dispatcher and runs after
        /// the current event. Otherwise it runs immediately, inside the change notification.
        /// </summary>
        internal void FormChange(object sender, EventArgs e) {
            if (IsWillDelete()) {
                //先执行下拉，防止Selector控件ItemsSource滓消
                Form.Grid.Dispatcher.BeginInvoke(() => BindVchMode());
            }
            else {
                BindVchMode();
            }
        }
        #region 更新GridConfig中DesignVisible和IsVisible属性
        /// <summary>
        /// 更新DataGrid的显示设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoGridRefrice(object sender, EventArgs e) {
            // Nothing changes unless stock locations are enabled. Each location column that exists
            // is made available in the column designer but hidden by default, and a missing column
            // is skipped.
            if (CarpaClient.SysCon.UseStockLocation) {
                GraspGrid grid = (GraspGrid)sender;

                Column slusercode = grid.FindColumn("slusercode");
                if (slusercode != null) {
                    slusercode.DesignVisible = true;
                    slusercode.IsVisible = false;
                }

                Column sl2usercode = grid.FindColumn("sl2usercode");
                if (sl2usercode != null) {
                    sl2usercode.DesignVisible = true;
                    sl2usercode.IsVisible = false;
                }
            }
        }
        #endregion

        #region 查看关联单据

        /// <summary>
        /// Flag 0 asks for the upstream bills and flag 1 for the downstream bills. Both go through
        /// the same query action.
        /// </summary>
        void ViewUpBill_Click(object sender, EventArgs e) {
            ViewUnionQueryBill(0);
        }

        void ViewDownBill_Click(object sender, EventArgs e) {
            ViewUnionQueryBill(1);
        }

        void ViewUnionQueryBill(int flag) {
            // A true IsKeyPressed stops a repeated click from opening another query form. This
            // method sets the flag to true and never clears it.
            if ((bool)Form.IsKeyPressed.Value) {
                return;
            }
            Form.IsKeyPressed.Value = true;
            int IsTC = 0;
            // Because of the short-circuit ||, an order-type bill gets IsTC 1 without the
            // permission check being called. Any other bill type gets 1 only when the view limit
            // check returns true, and 0 otherwise.
            if (VchTypeHelper.OrderVchtypes(VchModel.VchType)
                || CarpaClient.Common.LimitUtils.Limit(428, OperatorLimit.View)) {
                IsTC = 1;
            }
            else {
                IsTC = 0;
            }
            // The action gets the current user, the IsTC value, the bill's type and code, the
            // direction flag and the form, so the query is scoped to the bill currently open.
            CarpaClient.Base.UnionQuerySelectAction action = new CarpaClient.Base.UnionQuerySelectAction(UserInfo.UserID, IsTC, VchModel.VchType, VchModel.VchCode, flag, Form);

            action.ShowForm();
        }

        #endregion

        #endregion
    }
}
