/*
 * Runs a bill-entry page whose header fields, titles and account lines change with the voucher
 * type. The types covered are receipts (XsSaleReturn), payments (JhPurReturn), and expense,
 * fixed-asset, deferred-cost, income and adjustment vouchers. For receipts and payments a second
 * grid, ExpenseGrid, lists the unit's open source bills. LoadJieData fills it from the service,
 * and users settle rows by typing, by ticking or with AutoAllotClick; those handlers call
 * CalcAssignTotal to keep the unassigned and advance amounts in line with the main grid total plus
 * the discount. Initialize fixes curBalanceMode, which picks by-bill (0) or by-goods-line (2)
 * settlement; mode 1 hides the grid. bAgainJs marks an open re-settlement that navigation, code
 * lookup and closing offer to save through SaveToGatheringDly, while the Rebuild* and BillAccounts
 * overrides shape the records the base save sends.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.BillRunner;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Bill.ExpenseBill;

#endregion

namespace CarpaClient.Bill.ExpenseBill
{
    using Math = System.Math;
    /// <summary>
    /// Page logic on top of GoodsPage with ExpenseBillPageServiceProxy as SelfService; Form,
    /// VchModel, GoodsBill, GoodsBillState and PageParams come from the base and carry the
    /// controls, the voucher header, the open and save states and the launch parameters that the
    /// methods below read and write.
    /// </summary>
    public class ExpenseBillPage : GoodsPage<ExpenseBillPageServiceProxy>
    {
        /// <summary>
        /// True when the unassigned remainder is to be moved into the advance (prepaid or
        /// precollected) field. SetBillControlVisible sets it from the YRYPTotal text, YrYpClick
        /// flips it, and CalcAssignTotal decides from it where the remainder goes.
        /// </summary>
        public bool bYrYp;
        public SelectorMode aMode;
        /// <summary>
        /// True while a re-settlement is open, between SetSettlementState(true) and
        /// SetSettlementState(false). While it is set, DoViewCodeBill, NextAndForWardBill and
        /// CustomFormClosing ask whether to save before leaving, and SaveDraftVchTypeDeal rewrites
        /// the settlement rows on insert even in view mode.
        /// </summary>
        public bool bAgainJs;
        /// <summary>
        /// Set by Initialize when GoodsBill.initBalance, the mode of the previous layout pass,
        /// differs from curBalanceMode. Grid heights are shifted only then, so repeated passes with
        /// the same mode never add up to a double shrink or grow.
        /// </summary>
        private bool isChangeBalance;
        /// <summary>
        /// Holds curBalanceMode as it stood at the end of the previous initialized Initialize pass,
        /// and 0 before the first one. A value of 1 together with the first mode change triggers
        /// the extra 40-pixel shrink.
        /// </summary>
        private int firstBalance;
        /// <summary>
        /// Counts Initialize calls that saw a mode change. The extra shrink in Initialize is
        /// applied only when this count is exactly 1, so it happens at most once per page instance.
        /// </summary>
        private int loadCount;
        /// <summary>
        /// Code of the order this bill was generated from. Initialize reads it from fromordercode
        /// in the bill data, FormLoaded replaces it with the ordervchcode page parameter for new
        /// receipts and payments, and RebuildBillIndex writes it back as fromordercode.
        /// </summary>
        private int fOrderVchcode;
        /// <summary>
        /// Values used in this class: 0 settles per source bill, 2 settles per goods line with
        /// quantity and price columns, and 1 turns the settlement grid off (LoadJieData and
        /// SaveToGatheringDly return at once). -1 means not chosen yet.
        /// </summary>
        public int curBalanceMode = -1; //当前单据的结算方式

        public override void Initialize()
        {
            base.Initialize();
            double width, height;

            // Small hosts get a 125-high settlement grid so both grids fit; either dimension under
            // the limit is enough. For example, a 1366 by 700 host passes the width test but fails
            // the height test, so it is shortened.
            Size screenSize = UIUtils.ApplicationHostSize;
            width = screenSize.Width;
            height = UIUtils.ApplicationHostSize.Height;
            if (width < 1024 || height < 763)
            {
                Form.ExpenseGrid.Height = 125;
            }
            // Cancels every delete request on the settlement grid. Its rows are rebuilt from the
            // service by LoadJieData or the fold-settle dialog rather than removed by hand, and a
            // deleted row would drop a source bill from the settlement.
            Form.ExpenseGrid.SelectedRowDeleting += (sender, e) => { e.Cancel = true; };

            // A system mode of 1 overrides the bill. Otherwise the bill's own mode wins unless it
            // is -1. For example: system 0 and bill 2 give 2, system 0 and bill -1 give 0, and
            // system 1 and bill 2 give 1.
            if (SysData.BalanceMode == 1)
            {
                curBalanceMode = CarpaClient.SysData.BalanceMode;
            }
            else
            {
                curBalanceMode = VchModel.BillBalanceMode == -1 ? SysData.BalanceMode : VchModel.BillBalanceMode;
            }

            // Runs after curBalanceMode is known because LoadJieData returns early for mode 1 and
            // builds rows differently for mode 2; a bill with no vchcode page parameter loads
            // nothing here.
            LoadBillJieData();
            fOrderVchcode = GoodsBill.Data.GetValue("fromordercode", 0);
            // initBalance is also written by LoadBillDataBase and InitColumns before this point
            // and is overwritten at the end of this method, so a change is seen only on the first
            // pass after the mode differs from the previous layout.
            isChangeBalance = GoodsBill.initBalance == curBalanceMode ? false : true; //本次装载的与上一次装载的结算方式不一致，则需要装载
            if (isChangeBalance)
            {
                loadCount++;
            }
            // Layout changes wait until GoodsBill reports it is initialized; before that only the
            // mode fields above are updated, and firstBalance keeps its old value.
            if (GoodsBill.isInitialized)
            {
                // Receipts and payments share the same rules. Modes 0 and 2 show the settlement
                // tools and take the settlement grid's height from the main grid; other modes hide
                // the tools and give the height back. With ActualHeight 400 and ExpenseGrid 125,
                // showing gives Grid 275 and GridPanel 280.
                switch (VchModel.VchType)
                {
                    case VchType.XsSaleReturn:
                        if (curBalanceMode == 0 || curBalanceMode == 2)
                        {
                            Form.AutoAllot.IsVisible = true;
                            Form.ExpensePanel.IsVisible = true;
                            Form.AssignTotal.IsVisible = true;
                            Form.ViewBill.IsVisible = true;
                            if (isChangeBalance)
                            {
                                Form.Grid.Height = Form.Grid.ActualHeight - Form.ExpenseGrid.Height;
                                Form.GridPanel.Height = Form.Grid.Height + 5;
                            }

                            // Re-settlement may stay visible only if it already was and the bill's
                            // mode equals the system mode, the same condition AgainSettlementClick
                            // checks before it reopens the settlement.
                            Form.AgainSettlement.IsVisible = Form.AgainSettlement.IsVisible &&
                                                             curBalanceMode == SysData.BalanceMode;
                        }
                        else
                        {
                            Form.AutoAllot.IsVisible = false;
                            Form.ExpensePanel.IsVisible = false;
                            Form.AssignTotal.IsVisible = false;
                            Form.ViewBill.IsVisible = false;
                            // Hiding restores the height with a larger panel margin. For example,
                            // ActualHeight 275 plus 125 gives Grid 400 and GridPanel 420.
                            if (isChangeBalance)
                            {
                                Form.Grid.Height = Form.Grid.ActualHeight + Form.ExpenseGrid.Height;
                                Form.GridPanel.Height = Form.Grid.Height + 20;
                            }
                        }
                        break;
                    // Payments repeat the receipt rules line for line, so a change to one case
                    // normally has to be made in the other as well.
                    case VchType.JhPurReturn:
                        if (curBalanceMode == 0 || curBalanceMode == 2)
                        {
                            Form.AutoAllot.IsVisible = true;
                            Form.ExpensePanel.IsVisible = true;
                            Form.AssignTotal.IsVisible = true;
                            Form.ViewBill.IsVisible = true;
                            if (isChangeBalance)
                            {
                                Form.Grid.Height = Form.Grid.ActualHeight - Form.ExpenseGrid.Height;
                                Form.GridPanel.Height = Form.Grid.Height + 5;
                            }

                            Form.AgainSettlement.IsVisible = Form.AgainSettlement.IsVisible &&
                                                             curBalanceMode == SysData.BalanceMode;
                        }
                        else
                        {
                            Form.AutoAllot.IsVisible = false;
                            Form.ExpensePanel.IsVisible = false;
                            Form.AssignTotal.IsVisible = false;
                            Form.ViewBill.IsVisible = false;
                            if (isChangeBalance)
                            {
                                Form.Grid.Height = Form.Grid.ActualHeight + Form.ExpenseGrid.Height;
                                Form.GridPanel.Height = Form.Grid.Height + 20;
                            }
                        }
                        break;
                }
                // Extra correction for the first mode change on a page whose previous pass was in
                // mode 1: Grid loses another 40 and GridPanel is set to Grid plus 10 instead of
                // the margins used above.
                if (firstBalance == 1 && isChangeBalance && loadCount == 1)
                {
                    Form.Grid.Height -= 40;
                    Form.GridPanel.Height = Form.Grid.Height + 10;
                }

                // Records the mode just laid out so the next pass can detect a change. The
                // UpdateLayout calls apply the new heights at once, and firstBalance is saved last
                // so the check above saw the previous value.
                GoodsBill.initBalance = curBalanceMode;
                Form.Grid.UpdateLayout();
                Form.GridPanel.UpdateLayout();
                Form.ExpenseGrid.UpdateLayout();
                Form.MoneyPanel.UpdateLayout();
                Form.UpdateLayout();
                firstBalance = curBalanceMode;
            }
        }

        /// <summary>
        /// Each read builds a new ExpenseBill with a fresh ExpenseBillModel; nothing is cached in
        /// this class.
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get { return new ExpenseBill(this, new ExpenseBillModel()); }
        }

        protected override void InitTitle()
        {
            // AllowHideDSF is switched on for every voucher type before the per-type settings run.
            Form.Grid.AllowHideDSF = true;
            // Each case sets the title and help topic, relabels the unit (Btype), account (Atype)
            // and money fields, and hides what the type does not use; types without a unit field
            // put focus on Etype. Types not listed keep the base defaults.
            switch (VchModel.VchType)
            {
                    #region 单据标题加载

                // Receipt: the unit is the payer, the advance button and total are labelled as
                // precollected, and account and money are hidden. The settlement grid may be
                // located in and sorted, but not reordered, exported, given expressions or reset.
                case VchType.XsSaleReturn:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "收款单";
                    Form.Btype.Label = "付款单位";
                    Form.BtnYRYP.Text = "预收账款";
                    Form.YRYPTotal.ReportField = "预收账款";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = true;
                    Form.BtnYRYP.IsVisible = true;
                    Form.YRYPTotal.IsVisible = true;
                    Form.ViewBill.IsVisible = true;
                    Form.AutoAllot.IsVisible = true;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ExpenseGrid.AllowReorder = false;
                    Form.ExpenseGrid.AllowLocate = true;
                    Form.ExpenseGrid.AllowExport = false;
                    Form.ExpenseGrid.AllowExpression = false;
                    Form.ExpenseGrid.AllowSort = true;
                    Form.ExpenseGrid.AllowResetConfig = false;
                    break;
                // Payment mirrors the receipt case with payee labels and advance payment,
                // including the same restrictions on the settlement grid.
                case VchType.JhPurReturn:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "付款单";
                    Form.Btype.Label = "收款单位";
                    Form.BtnYRYP.Text = "预付账款";
                    Form.YRYPTotal.ReportField = "预付账款";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = true;
                    Form.BtnYRYP.IsVisible = true;
                    Form.YRYPTotal.IsVisible = true;
                    Form.ViewBill.IsVisible = true;
                    Form.AutoAllot.IsVisible = true;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ExpenseGrid.AllowReorder = false;
                    Form.ExpenseGrid.AllowLocate = true;
                    Form.ExpenseGrid.AllowExport = false;
                    Form.ExpenseGrid.AllowExpression = false;
                    Form.ExpenseGrid.AllowSort = true;
                    Form.ExpenseGrid.AllowResetConfig = false;
                    break;
                // Ordinary expense: paid from an account with an actual-paid amount. The
                // settlement grid, the advance controls and both discount totals are hidden.
                case VchType.NormalCost:
                    GoodsBill.FormTitle = "一般费用单";
                    GoodsBill.HelpItem = "费用单";
                    Form.Btype.Label = "收费单位";
                    Form.Atype.Label = "付款账户";
                    Form.Money.Label = "实付金额";
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtnYRYP.IsVisible = false;
                    Form.YRYPTotal.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.PreferenedTotal.IsVisible = false;
                    Form.AssignTotal.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Atype.IsVisible = true;
                    Form.Money.IsVisible = true;
                    break;
                // Cash expense has no unit, account or money field; its account line is built in
                // RebuildBillAccounts instead.
                case VchType.Cost:
                    GoodsBill.FormTitle = "现金费用单";
                    GoodsBill.HelpItem = "费用单";
                    Form.Btype.IsVisible = false;
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;
                // Cash transfer between accounts: no unit or unit detail, account and money shown
                // as paid, and focus on Etype.
                case VchType.ConvertBill:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "提现存现转账";
                    Form.Atype.Label = "付款账户";
                    Form.Money.Label = "实付金额";
                    Form.ActiveControl = "Etype";
                    Form.Btype.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    break;
                // Subjecttype is set to 3 for this type. InitColumns builds the account columns
                // from the current Subjecttype and then sets it to 3 for every type.
                case VchType.FixedAssetBuy:
                    GoodsBill.FormTitle = "固定资产购置";
                    GoodsBill.HelpItem = "固定资产";
                    Form.Btype.Label = "供货单位";
                    Form.Atype.Label = "付款账户";
                    Form.Money.Label = "实付金额";
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    Form.Atype.Subjecttype = 3;
                    break;
                // Fixed-asset sale takes money in, so its labels are receiving ones;
                // SaveDraftVchTypeDeal treats it as incoming.
                case VchType.FixedAssetSale:
                    GoodsBill.FormTitle = "固定资产变卖";
                    GoodsBill.HelpItem = "固定资产";
                    Form.Btype.Label = "收购单位";
                    Form.Atype.Label = "收款账户";
                    Form.Money.Label = "实收金额";
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    break;
                // Depreciation, like the deferred-cost cases below, hides the unit, account, money
                // and unit detail and starts on Etype.
                case VchType.FixedAssetDep:
                    GoodsBill.FormTitle = "固定资产折旧";
                    GoodsBill.HelpItem = "固定资产";
                    Form.Btype.IsVisible = false;
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;
                case VchType.DeferredCost:
                    GoodsBill.FormTitle = "待摊费用发生";
                    GoodsBill.HelpItem = "待摊费用";
                    Form.Btype.IsVisible = false;
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;
                case VchType.DeferredAmort:
                    GoodsBill.FormTitle = "待摊费用摊销";
                    GoodsBill.HelpItem = "待摊费用";
                    Form.Btype.IsVisible = false;
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;
                // Other income is the second incoming type in SaveDraftVchTypeDeal. It shows a
                // receiving account and the amount received.
                case VchType.OtherIncrease:
                    GoodsBill.FormTitle = "其它收入";
                    GoodsBill.HelpItem = "其它收入单";
                    Form.Btype.Label = "付款单位";
                    Form.Atype.Label = "收款账户";
                    Form.Money.Label = "实收金额";
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    break;
                // Capital adjustments show only account and money; receivable and payable
                // adjustments show only the unit.
                case VchType.CapitalAdjust:
                    GoodsBill.FormTitle = "调账：资金增加";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Atype.Label = "收款账户";
                    Form.Money.Label = "实收金额";
                    Form.Btype.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;
                // Receivable and payable adjustments show the unit under a generic counterparty
                // label and hide account, money and the settlement grid.
                case VchType.ArAdjustedInc:
                    GoodsBill.FormTitle = "调账：应收款减少";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Btype.Label = "往来单位";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    break;
                case VchType.ArAdjustedDesc:
                    GoodsBill.FormTitle = "调账：应收款增加";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Btype.Label = "往来单位";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    break;
                case VchType.ApAdjustedInc:
                    GoodsBill.FormTitle = "调账：应付款增加";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Btype.Label = "往来单位";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    break;
                case VchType.ApAdjustedDesc:
                    GoodsBill.FormTitle = "调账：应付款减少";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Btype.Label = "往来单位";
                    Form.Atype.IsVisible = false;
                    Form.Money.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    break;
                case VchType.CapitalAdjustedDesc:
                    GoodsBill.FormTitle = "调账：资金减少";
                    GoodsBill.HelpItem = "调帐处理";
                    Form.Atype.Label = "付款账户";
                    Form.Money.Label = "实付金额";
                    Form.Btype.IsVisible = false;
                    Form.PreferenTotal.IsVisible = false;
                    Form.ExpenseGrid.IsVisible = false;
                    Form.BtypeDetail.IsVisible = false;
                    Form.ExpensePanel.IsVisible = true;
                    Form.Money.IsVisible = true;
                    Form.ActiveControl = "Etype";
                    break;

                    #endregion
            }
            base.InitTitle();
        }

        /// <summary>
        /// When the print-below box is visible and ticked, printing switches to the settlement grid
        /// and the report name gets a suffix naming by-bill settlement for mode 0 and by-goods for
        /// any other mode. Unticked or hidden, printing goes back to the main grid under the plain
        /// title.
        /// </summary>
        private void chkPrintDown_Change(object sender, EventArgs e)
        {
            if (Form.chkPrintDown.IsVisible && Form.chkPrintDown.IsChecked)
            {
                Form.PrintReport.Grid = "ExpenseGrid";
                Form.PrintReport.ReportName = Form.lblTitle.Text + "按" + (curBalanceMode == 0 ? "单" : "商品") + "结算下表格";
            }
            else
            {
                Form.PrintReport.Grid = "Grid";
                Form.PrintReport.ReportName = Form.lblTitle.Text;
            }
        }

        /// <summary>
        /// Auto-allocation is usable only on bills that are neither new nor being viewed. The
        /// settlement grid is read-only exactly when auto-allocation is disabled.
        /// </summary>
        public override void SetBillControlVisible()
        {
            // Multiple payment is offered only for fixed-asset purchase and sale and ordinary
            // expense. The base page's retail, member, barcode, goods and import tools are hidden
            // for every type.
            base.SetBillControlVisible();
            Form.MultPay.IsVisible = VchModel.VchType.CheckExists(VchType.FixedAssetBuy, VchType.FixedAssetSale, VchType.NormalCost);
            Form.GatherTotal.IsVisible = false;
            Form.GatherDate.IsVisible = false;
            Form.Ktype.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.PreferenedTotal.IsVisible = false;
            Form.VipPanelParent.IsVisible = false;
            Form.AccountDetail.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            Form.BarCodeSetting.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.PtypeDetail.IsVisible = false;

            Form.AfterPrefTotal.IsVisible = true;
            // For example, a new bill gets AutoAllot disabled and a read-only settlement grid, as
            // does a bill being viewed; a draft gets both enabled.
            Form.AutoAllot.IsEnabled = GoodsBillState.BillOpenState != BillOpenState.Add &&
                                       !(GoodsBillState.BillOpenState == BillOpenState.View);
            Form.ExpenseGrid.IsReadOnly = !Form.AutoAllot.IsEnabled;

            // An empty advance text is normalised to 0. The test below compares text, so only the
            // exact string 0 counts as no advance.
            if (Form.YRYPTotal.Text == "")
            {
                Form.YRYPTotal.Text = "0";
            }
            bYrYp = Form.YRYPTotal.Text != "0";

            // New and draft bills may re-settle only for receipts and payments in mode 0 or 2,
            // with RedOld F and no advance amount. A new bill also needs its period to be no
            // earlier than the system period.
            if (GoodsBillState.BillOpenState == BillOpenState.Add || GoodsBillState.BillOpenState == BillOpenState.Draft)
            {
                if (GoodsBillState.BillOpenState == BillOpenState.Add)
                {
                    // New bills hide the tick column; a draft keeps it.
                    Form.ExpenseGrid.Columns["select"].IsVisible = false;
                }
                Form.AgainSettlement.IsVisible = VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn) &&
                    (GoodsBill.initBalance == 0 || GoodsBill.initBalance == 2) &&
                    VchModel.RedOld.Equals("F") &&
                    (GoodsBillState.BillOpenState != BillOpenState.Add || VchModel.YearPeriod >= SysData.YearPeriod) && !bYrYp;
            }
            // Viewing a receipt or payment in mode 0 or 2 shows re-settlement;
            // AgainSettlementClick then takes its Add/View branch.
            if (GoodsBillState.BillOpenState == BillOpenState.View)
            {
                Form.ExpenseGrid.Columns["select"].IsVisible = false;
                if (VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn))
                {
                    if (GoodsBill.initBalance == 0 || GoodsBill.initBalance == 2)
                    {
                        Form.AgainSettlement.IsVisible = true;
                    }
                }
            }
            // State None shows re-settlement only in by-goods mode (2), which AgainSettlementClick
            // handles by asking for a unit and reloading its open lines.
            if (GoodsBillState.BillOpenState == BillOpenState.None)
            {
                if (VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn) && GoodsBill.initBalance == 2)
                {
                    Form.AgainSettlement.IsVisible = true;
                }
            }

            // Visibility here follows GoodsBill.initBalance, while Initialize uses curBalanceMode.
            // The print-below handler is attached on each call that takes the showing branch.
            if (VchModel.VchType == VchType.XsSaleReturn || VchModel.VchType == VchType.JhPurReturn)
            {
                if (GoodsBill.initBalance == 0 || GoodsBill.initBalance == 2)
                {
                    Form.AutoAllot.IsVisible = true;
                    Form.ExpensePanel.IsVisible = true;
                    Form.AssignTotal.IsVisible = true;
                    Form.ViewBill.IsVisible = true;
                    Form.chkPrintDown.IsVisible = true;
                    Form.chkPrintDown.Change += chkPrintDown_Change;
                }
                else
                {
                    Form.AutoAllot.IsVisible = false;
                    Form.ExpensePanel.IsVisible = false;
                    Form.AssignTotal.IsVisible = false;
                    Form.ViewBill.IsVisible = false;
                    Form.chkPrintDown.IsVisible = false;
                }
            }
        }

        public override void InitColumns()
        {
            // The main grid gets account code, account name, amount and memo columns. The two
            // account columns use the current Atype.Subjecttype, which is then forced to 3.
            base.InitColumns();
            AddColCon(BillColumn.SelectAtypeColumnUserCode("科目编号", Form.Atype.Subjecttype), "Grid");
            AddColCon(BillColumn.SelectAtypeColumnName("科目全名", Form.Atype.Subjecttype), "Grid");
            AddColCon(BillColumn.TotalColumn("金额", "total"), "Grid");
            AddColCon(BillColumn.MemoColumnWithLength("单据备注", "vchmemo", true, false, 300), "Grid");
            SetColumnLimit();
            Form.Atype.Subjecttype = 3;
            if (VchModel.VchType == VchType.XsSaleReturn || VchModel.VchType == VchType.JhPurReturn)
            {
                // Receipts and payments get a top margin on the money panel to separate it from
                // the settlement area.
                Form.MoneyPanel.Margin = new Thickness(0, 10, 0, 0);
            }
            AddRightClickDcfColumn();

            // A mode of -1 means none came from the page parameters, so the system mode is used to
            // choose a column layout.
            if (GoodsBill.initBalance == -1)
            {
                GoodsBill.initBalance = CarpaClient.SysData.BalanceMode;
            }
            // Goods-line columns are used only for receipts and payments in mode 2; every other
            // case gets bill-level columns.
            if (VchModel.VchType.CheckExists(VchType.JhPurReturn, VchType.XsSaleReturn) && GoodsBill.initBalance == 2)
            {
                InitPtypeColumns();  //按商品资金结算
            }
            else
            {
                InitBillColumns();   //按单结算
            }

            // Handlers are attached after the column set is built because both Init*Columns
            // methods clear the grid first; settletotal exists in both layouts. Double-clicking
            // any cell except the tick column opens the source bill through ViewBill.
            Form.ExpenseGrid.FindColumn("settletotal").Change += ExpenseTotal_Change;
            (Form.ExpenseGrid.FindColumn("settletotal") as XWNumberColumn).EnterPress +=
                ExpenseTotal_EnterPress;
            foreach (Column column in Form.ExpenseGrid.Columns)
            {
                if (column.ColumnName != "select")
                {
                    column.DoubleClick += ExpenseGridCellDoubleClick;
                }
            }

            // ConfigID adds this instance's hash code, the vchtype page parameter and 1000. For
            // example, a hash code of 5000 and vchtype 4 give 6004.
            var beginBtype = (VchType) PageParams.GetValue<int>("vchtype");
            Form.ExpenseGrid.ConfigID = GetHashCode() + (int) beginBtype + 1000;
        }

        /// <summary>
        /// Bill-level layout. It has hidden vchcode, vchtype and isfee keys that the handlers read,
        /// then number, date, summary, bill amount, open balance, settlement amount and the tick
        /// column select.
        /// </summary>
        private void InitBillColumns()
        {
            Form.ExpenseGrid.Columns.Clear();
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("vchcode"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("vchtype"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("isfee"));
            Column text = HHColumn.TextColumn("单据编号", "number");
            text.Width = 130;
            Form.ExpenseGrid.Columns.Add(text);
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("日期", "gatheringdate"));
            Column column = HHColumn.TextColumn("摘要", "summary");
            column.Width = 250;
            Form.ExpenseGrid.Columns.Add(column);
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("金额", "vchtotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("余额", "balancetotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("结算金额", "settletotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("选择", "select"));
        }

        /// <summary>
        /// Goods-line layout. It adds hidden dlyorder, unit, detailflag and ptypeid, product code
        /// and name pickers, size columns when SysData.TraDevVersion is 4, and quantity and price
        /// beside the amounts. Open quantity sits next to the editable settlement quantity.
        /// </summary>
        private void InitPtypeColumns()
        {

            Form.ExpenseGrid.Columns.Clear();
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("vchcode"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("vchtype"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("isfee"));
            Form.ExpenseGrid.Columns.Add(HHColumn.FloatColumnVis("dlyorder"));
            Form.ExpenseGrid.Columns.Add(HHColumn.FloatColumnVis("unit"));
            Form.ExpenseGrid.Columns.Add(HHColumn.FloatColumnVis("detailflag"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("日期", "gatheringdate"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("ptypeid"));
            var pusercodeColumn = (TextColumn)HHColumn.TextColumn("商品编号", "pusercode");
            pusercodeColumn.BasicType = BasicType.Ptype;
            pusercodeColumn.FieldsList = FieldsList.ProductUserCode;
            Form.ExpenseGrid.Columns.Add(pusercodeColumn);
            var pfullnameColumn = (TextColumn)HHColumn.TextColumn("商品全名", "pfullname");
            pfullnameColumn.BasicType = BasicType.Ptype;
            pfullnameColumn.FieldsList = FieldsList.ProductFullName;
            Form.ExpenseGrid.Columns.Add(pfullnameColumn);
            if (SysData.TraDevVersion == 4)
            {
                Form.ExpenseGrid.Columns.Add(HHColumn.TextColumnVis("kwtypeid"));
                var kwusercodeColumn = (TextColumn)HHColumn.TextColumn(SysData.KwTypeName + "编号", "kwusercode");
                kwusercodeColumn.BasicType = BasicType.Kwtype;
                kwusercodeColumn.FieldsList = FieldsList.SizeUserCode;
                Form.ExpenseGrid.Columns.Add(kwusercodeColumn);
                var kwfullnameColumn = (TextColumn)HHColumn.TextColumn(SysData.KwTypeName + "全名", "kwfullname");
                kwfullnameColumn.BasicType = BasicType.Kwtype;
                kwfullnameColumn.FieldsList = FieldsList.SizeFullName;
                Form.ExpenseGrid.Columns.Add(kwfullnameColumn);
            }
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("单位", "uname"));
            Column column = HHColumn.TextColumn("摘要", "summary");
            column.Width = 250;
            Form.ExpenseGrid.Columns.Add(column);
            Form.ExpenseGrid.Columns.Add(HHColumn.QtyColumn("数量", "qty"));
            Form.ExpenseGrid.Columns.Add(HHColumn.PriceColumn("单价", "price"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("金额", "vchtotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("余额", "balancetotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.QtyColumn("未结数量", "balanceqty"));
            // Only this layout has settleqty, so its change handler is attached here; InitColumns
            // attaches the same handler to settletotal for both layouts.
            Column column1 = HHColumn.QtyColumn("本次结算数量", "settleqty");
            column1.Change += ExpenseTotal_Change;
            Form.ExpenseGrid.Columns.Add(column1);
            Form.ExpenseGrid.Columns.Add(HHColumn.TotalColumn("本次结算金额", "settletotal"));
            Form.ExpenseGrid.Columns.Add(HHColumn.TextColumn("选择", "select"));
            // Begin-edit checks stop settleqty edits on lines whose detailflag is 0 (see
            // DoExpenseGridCellBeginEdit).
            Form.ExpenseGrid.CellBeginEdit += DoExpenseGridCellBeginEdit;
        }

        /// <summary>
        /// Keeps one goods line's quantity and amount in step after an edit. It uses plain price
        /// arithmetic without the full-balance shortcuts of ExpenseTotal_Change, and it does not
        /// recompute totals. Fee lines (isfee 1) and lines whose ptypeid contains the discount
        /// marker are left as typed.
        /// </summary>
        internal void DoSettleChange(object sender, ColumnChangeEventArgs e)
        {
            var data = e.RowData as HashObject;
            if (data == null || data.Count == 0)
            {
                return;
            }
            if (data.GetValue<int>("isfee") == 1 || data.GetValue("ptypeid", string.Empty).Contains("优惠"))
            {
                return;
            }
            // The edited column sets the direction: a quantity edit recomputes the amount, and an
            // amount edit recomputes the quantity.
            string updateField = ((Column)sender).DataField;
            var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(data, "price", 0));
            if (updateField == "settleqty") 
            {
                //按数量来计算本次结算金额
                var settleqty = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(data, "settleqty", 0));
                // Results above 1,000,000,000 in size are refused. The message is shown, and when
                // it closes settleqty goes back to e.OldValue. For example, price 50000 and
                // quantity 30000 give 1.5e9 and are refused.
                if (Math.Abs(price * settleqty) > 1000000000)
                {
                    string message = "运算结果本次结算金额超过允许的值，系统将自动还原为修改前的值！";
                    MessageBoxShowClosedHandler onClosed = () =>
                    {
                        data["settleqty"] = e.OldValue;
                        Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
                    };
                  GraspMessageBox.Show(message, onClosed);
                    return;
                }
                else
                {
                    // For example, price 12.5 and quantity 4 give a settlement amount of 50 after
                    // FormatTotal.
                    data["settletotal"] = FormatData.FormatTotal((decimal?)(price*settleqty));
                }
            }
            else if (updateField == "settletotal")
            {
                //按金额来计算本次结算数量
                var settletotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "settletotal", 0));
                // A zero price gives quantity 0 instead of a division by zero. For example, 50
                // over price 12.5 gives quantity 4.
                data["settleqty"] = price==0 ? 0:FormatData.FormatQty((decimal?)(settletotal / price));
            }
            Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
        }

        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Cleans up the main-grid row that is about to lose selection, so half-filled account
            // rows do not stay behind.
            var grid = (DataGrid) sender;
            var rowdata = grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0)
                return;

            var ausercode = rowdata.GetValue<string>("ausercode");
            var afullname = rowdata.GetValue<string>("afullname");
            // A row with neither account code nor name is emptied rather than deleted.
            if (string.IsNullOrEmpty(ausercode) && string.IsNullOrEmpty(afullname))
            {
                grid.ClearSelectedRowData();
                return;
            }

            // A row with only one of code and name is deleted, except a name-only row whose full
            // name is 其它. For example, an empty code with name 其它 is kept, while code A01 with an
            // empty name is deleted.
            if ((string.IsNullOrEmpty(ausercode) || string.IsNullOrEmpty(afullname)) &&
                                (afullname != "其它" || !CustomString.Empty(ausercode)))
                grid.DeleteSelectedRow();
        }

        public override void BindControlEvents()
        {
            // Wires the settlement buttons and grid after the base bindings. The column-level
            // amount and quantity handlers are attached in InitColumns and InitPtypeColumns
            // instead.
            base.BindControlEvents();
            Form.ExpenseGrid.CellClick += ExpenseGridCellClick;
            Form.BtnYRYP.Click += YrYpClick;
            Form.ViewBill.Click += ViewBillClick;
            Form.AutoAllot.Click += AutoAllotClick;
            Form.AgainSettlement.Click += AgainSettlementClick;
            Form.SaveSettlement.Click += SaveSettlementClick;
            Form.PreferenTotal.Change += PreferenTotalChange;
            Form.ExpenseGrid.SelectionChanged += ExpenseGridSelectionChanged;
        }

        private void ExpenseGridCellDoubleClick(object sender, EventArgs e)
        {
            // Reuses ViewBill's click, so the source-code checks in ViewBillClick apply here too.
            Form.ViewBill.DoClick();
        }

        /// <summary>
        /// Handles edits of settletotal in any mode and of settleqty in mode 2. It works on the
        /// selected row rather than e.RowData, uses e.RowIndex to write back, and ends by
        /// recomputing the totals.
        /// </summary>
        private void ExpenseTotal_Change(object sender, ColumnChangeEventArgs e)
        {
            var data = Form.ExpenseGrid.SelectedRowData;
            if (data == null || data.Count == 0)
            {
                return;
            }
            // Filler rows without a source bill cannot hold a settlement, so any amount, and in
            // mode 2 any quantity, typed there is wiped and totals are left as they were.
            if (data.GetValue("vchcode", string.Empty) == string.Empty)
            {
                data["settletotal"] = null;
                if (curBalanceMode == 2)
                {
                    data["settleqty"] = null;
                }
                Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
                return;
            }
            //按商品结算时，点击结算时，要根据优惠行的存在计算相应的数量与金额。
            //没有商品的优惠行或金额，在结算时，根据行为准，反之根据数量为准。
            if (curBalanceMode == 2)
            {
                // Fee and discount lines keep whatever was typed; only product lines are kept in
                // step by price.
                if (data.GetValue<int>("isfee") != 1 && !data.GetValue("ptypeid", string.Empty).Contains("优惠"))
                {
                    string updateField = ((Column)sender).DataField;
                    var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(data, "price", 0));
                    if (updateField == "settleqty")
                    {
                        //按数量来计算本次结算金额
                        var settleqty = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(data, "settleqty", 0));
                        // Settling the whole open quantity copies the open amount instead of
                        // multiplying, so rounding cannot drift. For example, with quantity 3,
                        // balance 100 and price 33.33, quantity 3 gives 100, not 99.99.
                        if (settleqty == FormatData.FormatQty(FormatData.GetHashObject<decimal?>(data, "balanceqty", 0)))
                        {
                            data["settletotal"] =
                                FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "balancetotal", 0));
                        }
                        else
                        {
                            // The same 1,000,000,000 limit as DoSettleChange applies. The return
                            // skips CalcAssignTotal, and the old quantity is written back when the
                            // message closes.
                            if (Math.Abs(price * settleqty) > 1000000000)
                            {
                                string message = "运算结果本次结算金额超过允许的值，系统将自动还原为修改前的值！";
                                MessageBoxShowClosedHandler onClosed = () =>
                                    {
                                        data["settleqty"] = e.OldValue;
                                        Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
                                    };
                                GraspMessageBox.Show(message, onClosed);
                                
                                return;
                            }
                            else
                            {
                                data["settletotal"] = FormatData.FormatTotal((decimal?)(price*settleqty));
                            }
                            
                        }
                        
                    }
                    else if (updateField == "settletotal")
                    {
                        //按金额来计算本次结算数量
                        var settletotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "settletotal", 0));
                        // The mirror rule for amount edits: the full open amount sets the full
                        // open quantity; otherwise quantity is amount over price, or 0 when the
                        // price is 0.
                        if (settletotal == FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "balancetotal", 0)))
                        {
                            data["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(data, "balanceqty", 0));
                        }
                        else
                        {
                            data["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settletotal / price));
                        }
                    }
                    Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
                }
            }
            // Runs for every non-empty source row, fee and discount lines included, so the
            // unassigned amount follows any settlement edit.
            CalcAssignTotal();
        }

        private void ExpenseTotal_EnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            // Enter in the settlement amount keeps focus on the settlement amount of the selected
            // row.
            Form.ExpenseGrid.FocusSelectedRowColumn("settletotal");
        }

        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            // In view mode the unit of a receipt or payment is locked.
            if (GoodsBillState.BillOpenState == BillOpenState.View)
            {
                if (VchModel.VchType.CheckExists(VchType.JhPurReturn, VchType.XsSaleReturn))
                {
                    Form.Btype.IsReadOnly = true;
                }
            }
            // DefaultRowCount becomes 1 for read-only bills and 10 otherwise.
            if (VchModel.VchType == VchType.XsSaleReturn || VchModel.VchType == VchType.JhPurReturn)
            {
                Form.ExpenseGrid.DefaultRowCount = GoodsBillState.BillReadOnlyFlag ? 1 : 10;
            }
        }

        protected override void InitOther()
        {
            base.InitOther();
            // Both account selector columns send Enter to TcSearch and a finished pick to
            // ATcSelectorSelected. The name column is taken out of the tab order.
            var column1 = Form.Grid.Columns["ausercode"] as GraspXWSelectorColumn;
            var column2 = Form.Grid.Columns["afullname"] as GraspXWSelectorColumn;
            column2.IsTabStop = false;
            var list = new[] { column1, column2 };
            foreach (GraspXWSelectorColumn key in list)
            {
                ((GraspSelector)key.Selector).AfterEnterPress = TcSearch;
                key.SelectorSelected += ATcSelectorSelected;
            }
        }

        protected override void InitSelectorAModel()
        {
            base.InitSelectorAModel();
            // For both expense types and for receipts and payments, the account picker uses a
            // Clone of the registered vchgridatype selector with VIPCash added. The chained
            // assignment gives both columns one second clone.
            if (VchModel.VchType.CheckExists(VchType.NormalCost, VchType.Cost, VchType.XsSaleReturn, VchType.JhPurReturn))
            {
                SelectorMode selectorMode = GraspSelectorManager.FindSelector("atype", "vchgridatype").Clone();
                selectorMode.Units.Add(SelectorUnit.VIPCash);
                var column = Form.Grid.FindColumn("ausercode") as GraspXWSelectorColumn;
                var column1 = Form.Grid.FindColumn("afullname") as GraspXWSelectorColumn;
                if (column != null && column1 != null)
                {
                    column.Mode = column1.Mode = selectorMode.Clone();
                }
            }
        }

        public override void FormLoaded()
        {
            base.FormLoaded();
            // For a new receipt or payment opened from an order (ordervchcode above 0), the
            // summary gets the order number. The unit, employee and the employee's department are
            // then set from the base-info cache, and the unit's open bills are loaded.
            if (VchModel.VchCode == 0 && VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn))
            {
                fOrderVchcode = PageParams.GetValue<int>("ordervchcode");
                if (fOrderVchcode > 0)
                {
                    if (VchModel.VchType == VchType.JhPurReturn)
                    {
                        Form.Summary.Text = "由进货订单，编号" + PageParams.GetValue<string>("number") + "生成。";
                    }

                    if (VchModel.VchType == VchType.XsSaleReturn)
                    {
                        Form.Summary.Text = "由销售订单，编号" + PageParams.GetValue<string>("number") + "生成。";
                    }
                    // The unit is set before LoadJieData, which asks the service for that unit's
                    // open balances; an empty unit id skips loading.
                    string szBtypeID = PageParams.GetValue<string>("btypeid");
                    SetSelectorEdit(Form.Btype, szBtypeID, AppUtilsClient.GetBaseInfoCacheKeyValue("btype", szBtypeID, "bfullname").ToString());
                    if (!CustomString.Empty(szBtypeID))
                    {
                        LoadJieData(szBtypeID, "btype", 0);
                    }
                    string etypeid = PageParams.GetValue<string>("etypeid");
                    if (!CustomString.Empty(etypeid))
                    {
                        SetSelectorEdit(Form.Etype, etypeid, AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString());
                        string dtypeid = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "department").ToString();
                        // An employee without a department ends the method here, leaving Dtype
                        // unchanged.
                        if (CustomString.Empty(dtypeid))
                        {
                            return;
                        }
                        SetSelectorEdit(Form.Dtype, dtypeid, AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString());
                    }
                }
            }
        }
       

        public override void GridSummaryChange()
        {
            // A change to the main grid's summary changes the total to be assigned, so the
            // unassigned and advance amounts are recomputed.
            base.GridSummaryChange();
            CalcAssignTotal();
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled,
                                                 XWGrid grid)
        {
            // Adds save-as-draft (F8, starting a new menu group, enabled per isEnabled) and
            // post-directly (F12, disabled while the bill is new) to the main grid's menu.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            menus.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled" },
                                     new object[] { "存为草稿", Shortcut.F8, true, isEnabled }));
            menus.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled" },
                                     new object[] { "直接过账", Shortcut.F12, false, GoodsBillState.BillOpenState != BillOpenState.Add }));
        }

        protected override void LoadBillDataBase()
        {
            // The bill's stored mode comes from the billbalancemode page parameter, or -1 when
            // absent, which InitColumns replaces with the system mode. It is assigned before the
            // base load runs.
            GoodsBill.initBalance = PageParams.GetValue<int>("billbalancemode", -1);
            base.LoadBillDataBase();
        }

        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // Passes straight through to the base conversion.
            return base.ToRowData(selectedData,isImport,isCZD);
        }

        protected override void DisArAp()
        {
            // The two flags are opposites: a new bill adds its amount to the "before" figure, a
            // saved bill subtracts it from the "after" figure. For example, with receivable 500,
            // payable 100 and an after-discount amount of 150, a new bill shows before 550 and
            // after 400; a saved bill shows before 400 and after 250.
            var draftFlag = GoodsBillState.BillOpenState == BillOpenState.Add ? 1 : 0;
            var draftFlag1 = GoodsBillState.BillOpenState == BillOpenState.Add ? 0 : 1;
            SelfService.GetArAp(VchModel.BtypeID, returnObj =>
            {
                // A null reply leaves the balance line unchanged.
                if (returnObj == null)
                {
                    return;
                }
                var artotal = FormatData.FormatTotal(returnObj.GetValue<decimal?>("artotal", 0));
                var aptotal = FormatData.FormatTotal(returnObj.GetValue<decimal?>("aptotal", 0));
                var yrtotal = FormatData.FormatTotal(returnObj.GetValue<decimal?>("yrtotal", 0));
                var yptotal = FormatData.FormatTotal(returnObj.GetValue<decimal?>("yptotal", 0));
                // Receipts use receivable minus payable and show the advance-received balance;
                // payments use payable minus receivable and show the advance-paid balance.
                if (VchModel.VchType == VchType.XsSaleReturn)
                {
                    Form.DisArApAndGoods.IsVisible = true;
                    Form.DisArApAndGoods.Text = "此前应收余额：";
                    Form.DisArApAndGoods.Text += (artotal - aptotal + draftFlag * FormatData.StringToTotal(Form.AfterPrefTotal.Text)).ToString();
                    Form.DisArApAndGoods.Text += "   此后应收余额：" + (artotal - aptotal - draftFlag1 * FormatData.StringToTotal(Form.AfterPrefTotal.Text)).ToString();
                    Form.DisArApAndGoods.Text += "   预收余额：" + yrtotal;
                }
                else
                {
                    Form.DisArApAndGoods.IsVisible = true;
                    Form.DisArApAndGoods.Text = "此前应付余额：";
                    Form.DisArApAndGoods.Text += (aptotal - artotal + draftFlag * FormatData.StringToTotal(Form.AfterPrefTotal.Text)).ToString();
                    Form.DisArApAndGoods.Text += "   此后应付余额：" + (aptotal - artotal - draftFlag1 * FormatData.StringToTotal(Form.AfterPrefTotal.Text));
                    Form.DisArApAndGoods.Text += "   预付余额：" + yptotal;
                }
            });
        }

        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // olddata is read here but not used; it is cleared to null at the end.
            var olddata = data.GetValue<IHashObject>("olddata");
            // Fields that these voucher types do not use are sent as empty strings or 0.
            data["isretail"] = 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["btypeid"] = VchModel.BtypeID;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = string.Empty;
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // The input operator is the current user in state None and the bill's own operator
            // otherwise. A saved bill with Draft other than 3, in view save state, is re-stamped
            // with the current user when SysCon.ModInputNo is on.
            var inputn = GoodsBillState.BillOpenState == BillOpenState.None ? UserInfo.UserID : VchModel.InputNo;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.View)
            {
                inputn = UserInfo.UserID;
            }
            data["inputno"] = inputn;
            AuditFinishValidate auditFinishValidate = new AuditFinishValidate(GoodsBill);
            // With multi-level audit on and more than one level, levels 2 to inputn are checked in
            // turn, and each finished level appends P and its number. For example, inputn 3 with
            // level 2 done and level 3 pending gives P2 and HightAudit 0; both done give P2P3 and
            // 1.
            if (HightAuditData.GetValue("hightaudit", 0) == 1 && HightAuditData.GetValue("inputn", 0) > 1)
            {
                string inputNoN = "";
                bool operationFinish = true;
                for (int i = 2; i <= HightAuditData.GetValue("inputn", 0); i++)
                {
                    if (auditFinishValidate.GetCheckResult(VchModel, i, "asc"))//true ：第i次审核已经完成
                        inputNoN = inputNoN + "P" + i;
                    else
                    {
                        operationFinish = false;
                    }
                }
                Form.HightAuditFlag.Value = inputNoN;
                data["inputno1"] = inputNoN;
                Form.HightAudit.Value = operationFinish ? 1 : 0;
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            // The poster is the input operator when Draft is 1 and the current user otherwise.
            data["postno"] = VchModel.Draft == 1 ? inputn : UserInfo.UserID;
            data["modino"] = UserInfo.UserID;
            data["draft"] = VchModel.Draft;
            data["redword"] = "F";
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;
            data["projectid"] = VchModel.DtypeID;
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            //客户端计算合计
            data["total"] = FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue);
            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["vchcode"] = VchModel.VchCode;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["details"] = Form.Grid.SaveData();
            // An empty summary is replaced by ClientBillUtils.GetComment built from this record.
            data["summary"] = data.GetValue("summary", string.Empty) == string.Empty ? ClientBillUtils.GetComment(data) : data.GetValue("summary", string.Empty);
            data["comment"] = Form.Mtype.Text;
            data["macaddress"] = AppUtilsClient.MacAddress;
            data["fromordercode"] = fOrderVchcode;
            data["olddata"] = null;

            return data;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // After the base rebuild, each detail takes its header keys from VchModel and its own
            // values from olddata, the grid row: production date, expiry date, amount, account and
            // memo (stored as comment). Discount is set to 0 and olddata is cleared.
            detail = base.RebuildBillDetails(detail);
            IHashObject olddata = detail.GetValue<IHashObject>("olddata");
            detail["vchcode"] = VchModel.VchCode;
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            detail["prodate"] = FormatData.StringToDate(olddata.GetValue("prodate", string.Empty), "");
            detail["usefulenddate"] = olddata.GetValue("usefulenddate", string.Empty);
            detail["total"] = FormatData.GetHashObject<decimal?>(olddata, "total", 0);
            detail["atypeid"] = olddata["atypeid"];
            detail["olddata"] = null;
            detail["comment"] = olddata.GetValue("vchmemo", string.Empty);
            detail["discount"] = 0;
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            return detail;
        }

        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            var LocalDate = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["olddata"] = null;

            // Only cash expense builds its account record here: usedtype 2, the header keys, a
            // fixed account id and the main grid total, with no unit or store.
            if (VchModel.VchType == VchType.Cost)
            {
                data["usedtype"] = 2;
                data["vchcode"] = VchModel.VchCode;
                data["vchtype"] = VchModel.VchType;
                data["etypeid"] = VchModel.EtypeID;
                data["dtypeid"] = VchModel.DtypeID;
                data["date"] = LocalDate;
                data["atypeid"] = "000010000300001"; //科目
                data["btypeid"] = string.Empty;
                data["ktypeid"] = string.Empty;
                data["total"] = FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue);
                return data;
            }

            // Every other type returns data unchanged apart from olddata being cleared.
            if (VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn, VchType.FixedAssetBuy, VchType.FixedAssetSale))
            {
                return data;
            }

            return data;
        }

        public override IList BillAccounts(IHashObject billData)
        {
            // Extra account lines by voucher type. Receipts and payments get discount and advance
            // lines. The expense, asset and adjustment group gets one line per non-zero account
            // detail or one line for the header account. Anything else gets one line rebuilt from
            // billData.
            IList result = new List<IHashObject>();
            if (VchModel.VchType.CheckExists(VchType.XsSaleReturn, VchType.JhPurReturn))
            {
                var rebuildvch = new RebuildVchData(Action);
                var LocalDate = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
                // A discount line is added only when the discount is non-zero beyond 1e-9; for
                // example, a discount of -20 adds a line with total -20 on the fixed discount
                // account.
                if (Convert.ToDouble(Math.Abs(FormatData.ObjToDecimal(Form.PreferenTotal.Text))) > 0.000000001)
                {
                    IHashObject arPrefen = rebuildvch.RebuildAccounts(billData);
                    arPrefen["usedtype"] = 2;
                    arPrefen["vchcode"] = VchModel.VchCode;
                    arPrefen["vchtype"] = VchModel.VchType;
                    arPrefen["etypeid"] = VchModel.EtypeID;
                    arPrefen["dtypeid"] = VchModel.DtypeID;
                    arPrefen["date"] = LocalDate;
                    arPrefen["atypeid"] = "000040000390000"; //费用折让科目
                    arPrefen["ktypeid"] = string.Empty;
                    arPrefen["total"] = FormatData.ObjToDecimal(Form.PreferenTotal.Text);
                    result.Add(arPrefen);
                }
                var yryp = FormatData.StringToTotal(Form.YRYPTotal.Text);
                string szSubject = string.Empty;
                // The advance account id depends on the direction, one for receipts and another
                // for payments, and the line carries the unit.
                szSubject = VchModel.VchType == VchType.XsSaleReturn ? "0000200005" : "0000100009";

                // No advance line is written when the advance amount is effectively zero.
                if (Convert.ToDouble(Math.Abs(yryp)) > 0.000000001)
                {
                    IHashObject yprykm = rebuildvch.RebuildAccounts(billData);
                    yprykm["usedtype"] = 2;
                    yprykm["vchcode"] = VchModel.VchCode;
                    yprykm["vchtype"] = VchModel.VchType;
                    yprykm["etypeid"] = VchModel.EtypeID;
                    yprykm["dtypeid"] = VchModel.DtypeID;
                    yprykm["date"] = LocalDate;
                    yprykm["atypeid"] = szSubject;
                    yprykm["btypeid"] = VchModel.BtypeID;
                    yprykm["ktypeid"] = string.Empty;
                    yprykm["total"] = yryp;
                    result.Add(yprykm);
                }
            }
            else if (VchModel.VchType.CheckExists(VchType.FixedAssetBuy, VchType.FixedAssetSale, VchType.FixedAssetDep, VchType.NormalCost, VchType.DeferredCost, VchType.DeferredAmort, VchType.OtherIncrease, VchType.ConvertBill, VchType.ArAdjustedInc, VchType.ArAdjustedDesc, VchType.ApAdjustedInc, VchType.ApAdjustedDesc, VchType.CapitalAdjustedDesc, VchType.CapitalAdjust))
            {
                var rebuildvch = new RebuildVchData(Action);
                // Counts non-zero account details and stops at the second one. For example, totals
                // 0, 150, 0, 50 set moreThanOne at the 50.
                bool moreThanOne = false;
                int rowcnt = 0;
                IList list = billData["accountdetails"] as IList;
                if (list == null)
                {
                    list = new List<IHashObject>();
                }

                foreach (IHashObject item in list)
                {
                    if (item.GetValue("total", 0.0M) != 0)
                    {
                        rowcnt = rowcnt + 1;
                        if (rowcnt > 1)
                        {
                            moreThanOne = true;
                            break;
                        }
                    }
                }
                // With several paying accounts, each non-zero detail becomes its own line, rebuilt
                // from that detail and marked usedtype 3.
                if (moreThanOne)
                {
                    foreach (IHashObject acc in list)
                    {
                        if (acc.GetValue("total", 0.0M) != 0)
                        {
                            IHashObject hashObject = new HashObject();
                            hashObject = rebuildvch.RebuildAccounts(acc);
                            hashObject["usedtype"] = "3";  //费用
                            result.Add(hashObject);
                        }
                    }
                }
                else if (Form.Atype.IsVisible && !CustomString.Empty(VchModel.AtypeID) && FormatData.StringToTotal(Form.Money.Text) > 0)
                {
                    IHashObject atype = new HashObject();
                    atype = rebuildvch.RebuildAccounts(atype);
                    atype["atypeid"] = VchModel.AtypeID;
                    atype["usedtype"] = 2;
                    atype["total"] = FormatData.StringToTotal(Form.Money.Text);
                    result.Add(atype);
                }
            }
            else
            {
                // Other types get the line RebuildAccounts builds from billData, when it returns
                // one.
                var rebuildvch = new RebuildVchData(Action);
                var account = rebuildvch.RebuildAccounts(billData);
                if (account != null)
                {
                    result.Add(account);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the amount for a newly ticked row. It takes what is left of the main total plus
        /// the discount after all existing settlements, capped at the row's open balance. For
        /// example, with total 1000, settled 600 and balance 500, 400 is left, so the row gets 400;
        /// with balance 300 it gets 300 and its full open quantity.
        /// </summary>
        private void CalcJieGridCheck(int rowIndex, IHashObject data)
        {
            if (data == null)
            {
                return;
            }
            // A row that already has an amount keeps it; ticking does not overwrite a typed value.
            if (!CustomString.Empty(data.GetValue("settletotal", string.Empty)))
            {
                return;
            }
            decimal total = 0;
            decimal allJieTotalp = 0;
            decimal allJieTotal = 0;
            total = FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue) + FormatData.StringToDecimal(Form.PreferenTotal.Text);
            // The sum runs over every row; the row being ticked adds 0 because its amount was
            // empty.
            IList list = Form.ExpenseGrid.SaveData() as IList;
            for (int i = 0; i < list.Count; i++)
            {
                allJieTotalp += FormatData.GetHashObject<decimal>(list[i] as IHashObject, "settletotal", 0);
            }
            allJieTotal = total - allJieTotalp;
            decimal balanceTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "balancetotal", 0));
            data["settletotal"] = allJieTotal >= balanceTotal ? balanceTotal : allJieTotal;

            var settleTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(data, "settletotal", 0));
            // The quantity follows the full-balance rule: the full balance gives the full open
            // quantity; otherwise the quantity is amount over price, or 0 when the price is 0.
            if (settleTotal == balanceTotal)
            {
                data["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(data, "balanceqty", 0));
            }
            else
            {
                var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(data, "price", 0));
                data["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settleTotal/price));
            }

            Form.ExpenseGrid.ModifyRowData(rowIndex, data);
        }

        /// <summary>
        /// Recomputes the after-discount total, the unassigned amount and the advance amount from
        /// the settlement rows. It returns false when settlements exceed the total by more than
        /// 1e-9. A list passed in (AutoAllotClick does this) is changed in place and the grid is
        /// refreshed from it once; otherwise each changed row is written back on its own.
        /// isBtypeChange skips the row pass, so nothing is counted as settled.
        /// </summary>
        public bool CalcAssignTotal(IList list = null, bool isBtypeChange = false)
        {
            decimal total = 0;
            decimal allJieTotal = 0;
            bool isFromOut = list != null;
            if (list == null)
            {
                list = Form.ExpenseGrid.SaveData() as IList;
            }
            if (!isBtypeChange)
            {
                foreach (IHashObject item in list)
                {
                    var modifyFlag = false;
                    // Rows without a source bill, or whose amount fails CheckInputOverFlow, lose
                    // their settlement, and their quantity too in mode 2. Other non-empty amounts
                    // are rewritten as the decimal GetValue reads, which turns the doubles stored
                    // by AutoAllotClick back into decimals.
                    if (CustomString.Empty(item.GetValue("vchcode", string.Empty)) || AppUtilsClient.CheckInputOverFlow(item.GetValue("settletotal", 0.0M)))
                    {
                        item["settletotal"] = null;
                        if (curBalanceMode == 2)
                        {
                            item["settleqty"] = null;
                        }
                        modifyFlag = true;
                    }
                    else if (!CustomString.Empty(item.GetValue("settletotal", string.Empty)))
                    {
                        item["settletotal"] = item.GetValue("settletotal", 0.0M);
                        modifyFlag = true;
                    }
                    allJieTotal += item.GetValue("settletotal", 0.0M);
                    if (modifyFlag && !isFromOut)
                    {
                        // __rowIndex in each saved row gives the grid row to update.
                        Form.ExpenseGrid.ModifyRowData(item.GetValue<int>("__rowIndex"), item);
                    }
                }
                if (isFromOut)
                {
                    Form.ExpenseGrid.Refresh(list);
                }
            }
            // The after-discount total is the main grid amount plus the discount; for example,
            // 1000 + (-50) = 950.
            Form.AfterPrefTotal.Text = FormatData.FormatTotal((decimal?)(FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue) +
                                        FormatData.StringToTotal(Form.PreferenTotal.Text))).ToString();
            // Unassigned before any advance; for example, 950 minus 700 settled leaves 250.
            total = FormatData.StringToTotal(Form.AfterPrefTotal.Text) - allJieTotal;

            // With the advance option on, a new bill shows 250 minus the current advance as
            // unassigned, while a saved bill moves all 250 into the advance and shows 0. With it
            // off, all 250 is unassigned and the advance is 0.
            if (bYrYp)
            {
                if (GoodsBillState.BillOpenState == BillOpenState.Add)
                {
                    Form.AssignTotal.Text = FormatData.FormatTotal(total - FormatData.StringToTotal(Form.YRYPTotal.Text)).ToString();
                }
                else
                {
                    Form.AssignTotal.Text = "0";
                    Form.YRYPTotal.Text = FormatData.FormatTotal(total).ToString();
                }
            }
            else
            {
                Form.AssignTotal.Text = FormatData.FormatTotal(total).ToString();
                Form.YRYPTotal.Text = "0";
            }
            // For example, settlements of 1000 against 950 give -50 and return false; a shortfall
            // within 1e-9 still counts as true.
            return !(Convert.ToDouble(total) < -0.000000001);
        }

        private void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // A single pick takes over the current row's amount and memo, so choosing another
            // account does not lose what was typed.
            var rows = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (rows.Count == 1)
            {
                var billRowdata = Form.Grid.SelectedRowData;
                if (billRowdata != null)
                {
                    rows[0]["total"] = billRowdata.GetValue("total", 0.0M);
                    rows[0]["vchmemo"] = billRowdata.GetValue("vchmemo", string.Empty);
                }
            }

            // Walks backwards so RemoveAt does not shift rows that are still to be visited; merged
            // parent entries (sonnum above 0) are dropped and blank amounts become 0.
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                var hashObject = rows[i];
                if (hashObject.GetValue<int>("sonnum") > 0)
                {
                    //合单时 存在被合的单据则删除
                    rows.RemoveAt(i);
                    continue;
                }
                if (CustomString.Empty(hashObject.GetValue("total", string.Empty)))
                {
                    hashObject["total"] = 0;
                }
            }
            
            // LoopGoodsNumberRunner puts the rows into the main grid.
            LoopGoodsNumberRunner.Run(Form.Grid, rows, Form, false);
            // Focus on the amount cell is queued on the dispatcher, so it runs after this handler
            // has finished.
            Form.Grid.Dispatcher.BeginInvoke(() =>
                                                 {
                                                     Form.Grid.FocusSelectedRowColumn("total");
                                                 });
        }

        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // Enter in the account selector turns the typed entry into one row that keeps the
            // current row's amount and memo. It then goes through the same runner and focus step
            // as ATcSelectorSelected.
            var rows = new HashObjectList();
            var billRowdata = Form.Grid.SelectedRowData;
            if (billRowdata != null)
            {
                data["total"] = billRowdata.GetValue("total", 0.0M);
                data["vchmemo"] = billRowdata.GetValue("vchmemo", string.Empty);
            }
            rows.Add(data);
            LoopGoodsNumberRunner.Run(Form.Grid, rows, Form, false);
            Form.Grid.Dispatcher.BeginInvoke(() =>
                                                 {
                                                     Form.Grid.FocusSelectedRowColumn("total");
                                                 });
        }

        internal void ExpenseGridCellClick(object sender, DataGridCellClickEventArgs e)
        {
            if (!e.IsLeftClick) //选择复选框时采用点击选中方式
            {
                return;
            }
            // The work is deferred to the dispatcher. Clicks on other columns, or on rows without
            // a source bill, only move the selection.
            Form.ExpenseGrid.Dispatcher.BeginInvoke(() =>
                                                        {
                                                            var data = e.RowData as IHashObject;
                                                            if (e.Column.DataField != "select" || data == null ||
                                                                data.GetValue("vchcode", string.Empty) ==
                                                                string.Empty)
                                                            {
                                                                Form.ExpenseGrid.SelectedRowIndex = e.RowIndex;
                                                                return;
                                                            }
                                                            // A row counts as ticked when its select text is
                                                            // non-empty. Ticking writes √ and lets
                                                            // CalcJieGridCheck fill an amount; unticking clears
                                                            // the amount, and the quantity in mode 2.
                                                            if (CustomString.Empty(data.GetValue("select", string.Empty)))
                                                            {
                                                                data["select"] = "√";
                                                                CalcJieGridCheck(e.RowIndex, data);
                                                            }
                                                            else
                                                            {
                                                                data["settletotal"] = null;
                                                                if (curBalanceMode == 2)
                                                                {
                                                                    data["settleqty"] = null;
                                                                }
                                                                data["select"] = string.Empty;
                                                            }
                                                            Form.ExpenseGrid.ModifyRowData(e.RowIndex, data);
                                                            // Totals are recomputed after every toggle.
                                                            CalcAssignTotal();
                                                        });
        }

        protected void YrYpClick(object sender, EventArgs e)
        {
            // Flips where the remainder goes. The button's Tag records 1 or 0, and CalcAssignTotal
            // moves the amount between the unassigned and advance fields.
            bYrYp = !bYrYp;
            Form.BtnYRYP.Tag = bYrYp ? 1 : 0;
            CalcAssignTotal();
        }

        /// <summary>
        /// 查看被冲销单据按钮被按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ViewBillClick(object sender, EventArgs e)
        {
                var data = Form.ExpenseGrid.SelectedRowData;
                if (data == null)
                {
                    return;
                }
                string vchcode = data.GetValue("vchcode", string.Empty);
                // An empty code and the codes -1 and -2 have no bill to open; SaveToGatheringDly
                // still saves rows with -1 or -2.
                if (CustomString.Empty(vchcode) || vchcode == "-1" || vchcode == "-2")
                {
                    return;
                }
                // The source bill opens with open state Add.
                ShowBillHelper.ShowBill(data, BillOpenState.Add);
        }

        protected void AutoAllotClick(object sender, EventArgs e)
        {
            // The pool to spread is the main grid total plus the discount. Rows are filled in grid
            // order: only ticked rows if any are ticked, otherwise all rows up to the first
            // without a source bill. Rows whose balance sign is opposite to the sum of balances
            // are settled in full first and returned to the pool. Same-sign rows are then filled
            // until the pool is used up, and CalcAssignTotal(list) runs after each one.
            decimal total = FormatData.StringToTotal(Form.Grid.Columns["total"].SummaryValue.ToString()) + FormatData.StringToTotal(Form.PreferenTotal.Text); //合计加优惠
            decimal left = 0;
            decimal result = 0;
            decimal jieNum = 0;
            IList list = Form.ExpenseGrid.SaveData() as IList;
            //判断是否含有选中的
            for (int i = 0; i < list.Count; i++)
            {
                var rowdata = list[i] as HashObject;
                if (rowdata.GetValue("select", string.Empty) == "√")
                {
                    jieNum = 1;
                    break;
                }
            }

            // Unticked rows lose any earlier settlement, so afterwards only ticked rows are
            // allocated.
            if (jieNum == 1)   //有被选中的
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var rowdata = list[i] as HashObject;
                    if (rowdata.GetValue("select", string.Empty) == "√")
                    {
                        // A ticked row without a source bill ends this summing pass early.
                        if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                        {
                            break;
                        }
                        result += rowdata.GetValue("balancetotal", 0.0M);
                    }
                    else
                    {
                        rowdata["settletotal"] = null;
                        if (curBalanceMode == 2)
                        {
                            rowdata["settleqty"] = null;
                        }
                    }
                    
                }
                // Positive sum: for example, a pool of 1000 with ticked balances 300, -100, 500
                // and 400. The -100 row is settled in full and the pool grows to 1100. Then 300
                // and 500 are settled in full (pool 800, then 300), the 400 row gets the remaining
                // 300, and any later positive rows get 0.
                if (result >= 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (rowdata.GetValue("select", string.Empty) == "√")
                        {
                            if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                            {
                                break;
                            }
                            left = rowdata.GetValue("balancetotal", 0.0M);
                            if (left < 0)
                            {
                                total = total - left;
                                rowdata["settletotal"] = rowdata["balancetotal"];
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                    }
                                }
                            }
                        }
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (rowdata.GetValue("select", string.Empty) == "√")
                        {
                            if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                            {
                                // A ticked row without a source bill ends the whole allocation
                                // here, leaving later rows as they are.
                                return;
                            }
                            left = rowdata.GetValue("balancetotal", 0.0M);
                            if (left >= 0)
                            {
                                if (total > left)
                                {
                                    rowdata["settletotal"] = left;
                                    if (curBalanceMode == 2)
                                    {
                                        if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                        {
                                            rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                        }
                                    }
                                    total = total - left;
                                }
                                else
                                {
                                    // A partial fill stores the pool as a double. In mode 2 the
                                    // quantity is the full open quantity when the pool equals the
                                    // balance, otherwise amount over price, or 0 at price 0.
                                    rowdata["settletotal"] = Convert.ToDouble(total);
                                    if (curBalanceMode == 2)
                                    {
                                        if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                        {
                                            if (total == left)
                                            {
                                                rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                            }
                                            else
                                            {
                                                var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(rowdata, "price", 0));
                                                var settleTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(rowdata, "settletotal", 0));
                                                rowdata["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settleTotal / price));
                                            }
                                        }
                                    }
                                    total = 0;
                                }
                                CalcAssignTotal(list);
                            }
                        }
                    }
                }
                else if (result < 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (rowdata.GetValue("select", string.Empty) == "√")
                        {
                            if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                            {
                                break;
                            }
                            left = rowdata.GetValue("balancetotal", 0.0M);
                            result = left;
                            if (result > 0)
                            {
                                total = total - result;
                                rowdata["settletotal"] = left;
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                    }
                                }
                            }
                        }
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (rowdata.GetValue("select", string.Empty) == "√")
                        {
                            if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                            {
                                return;
                            }
                            left = rowdata.GetValue("balancetotal", 0.0M);
                            result = left;
                            if (result <= 0)
                            {
                                // total < result means the pool is more negative than this
                                // balance, so the row can be settled in full.
                                if (total < result)
                                {
                                    rowdata["settletotal"] = left;
                                    if (curBalanceMode == 2)
                                    {
                                        if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                        {
                                            rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                        }
                                    }
                                    total = total - result;
                                }
                                else
                                {
                                    rowdata["settletotal"] = Convert.ToDouble(total);
                                    if (curBalanceMode == 2)
                                    {
                                        if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                        {
                                            if (total == left)
                                            {
                                                rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                            }
                                            else
                                            {
                                                var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(rowdata, "price", 0));
                                                var settleTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(rowdata, "settletotal", 0));
                                                rowdata["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settleTotal / price));
                                            }
                                        }
                                    }
                                    total = 0;
                                }
                                CalcAssignTotal(list);
                            }
                        }
                    }
                }
            }
            else   //没有被选中的
            {
                // No ticks: the same two-phase allocation runs over all rows. The sum and both
                // fill passes stop at the first row without a source bill.
                for (int i = 0; i < list.Count; i++)
                {
                    var rowdata = list[i] as HashObject;
                    if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                    {
                        break;
                    }
                    result += rowdata.GetValue("balancetotal", 0.0M);
                }
                if (result >= 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                        {
                            break;
                        }
                        left = rowdata.GetValue("balancetotal", 0.0M);
                        if (left < 0)
                        {
                            total = total - left;
                            rowdata["settletotal"] = rowdata["balancetotal"];
                            if (curBalanceMode == 2)
                            {
                                if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                {
                                    rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                }
                            }
                        }
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                        {
                            return;
                        }
                        left = rowdata.GetValue("balancetotal", 0.0M);
                        // Same fill rule as the ticked case: full balance while the pool is
                        // larger, then the rest of the pool, then 0 for any later rows.
                        if (left >= 0)
                        {
                            if (total > left)
                            {
                                rowdata["settletotal"] = left;
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                    }
                                    
                                }
                                total = total - left;
                            }
                            else
                            {
                                rowdata["settletotal"] = Convert.ToDouble(total);
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        if (total == left)
                                        {
                                            rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                        }
                                        else
                                        {
                                            var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(rowdata, "price", 0));
                                            var settleTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(rowdata, "settletotal", 0));
                                            rowdata["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settleTotal / price));
                                        }
                                    }
                                    
                                }
                                total = 0;
                            }
                            CalcAssignTotal(list);
                        }
                    }
                }
                else if (result < 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                        {
                            break;
                        }
                        left = rowdata.GetValue("balancetotal", 0.0M);
                        result = left;
                        if (result > 0)
                        {
                            total = total - result;
                            rowdata["settletotal"] = left;
                            if (curBalanceMode == 2)
                            {
                                if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                {
                                    rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                }
                            }
                        }
                    }

                    for (int i = 0; i < list.Count; i++)
                    {
                        var rowdata = list[i] as HashObject;
                        if (CustomString.Empty(rowdata.GetValue("vchcode", string.Empty)))
                        {
                            return;
                        }
                        left = rowdata.GetValue("balancetotal", 0.0M);
                        result = left;
                        if (result <= 0)
                        {
                            if (total < result)
                            {
                                rowdata["settletotal"] = left;
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                    }
                                }
                                total = total - result;
                            }
                            else
                            {
                                rowdata["settletotal"] = Convert.ToDouble(total);
                                if (curBalanceMode == 2)
                                {
                                    if (rowdata.GetValue<int>("isfee") != 1 && !rowdata.GetValue("ptypeid", string.Empty).Contains("优惠"))
                                    {
                                        if (total == left)
                                        {
                                            rowdata["settleqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal?>(rowdata, "balanceqty", 0));
                                        }
                                        else
                                        {
                                            var price = FormatData.FormatPrice(FormatData.GetHashObject<decimal?>(rowdata, "price", 0));
                                            var settleTotal = FormatData.FormatTotal(FormatData.GetHashObject<decimal?>(rowdata, "settletotal", 0));
                                            rowdata["settleqty"] = price == 0 ? 0 : FormatData.FormatQty((decimal?)(settleTotal / price));
                                        }
                                    }                                    
                                }
                                total = 0;
                            }
                            CalcAssignTotal(list);
                        }
                    }
                }
            }
        }

        protected void AgainSettlementClick(object sender, EventArgs e)
        {
            MessageBoxShowClosedHandler onClosed = null;
            // Reopens a settlement. For a new or viewed bill it enables the tools, clears the
            // stored rows with SaveToGatheringDly in D mode, reloads the unit's open bills and
            // enters re-settlement. In state None with mode 2 it needs a unit and reloads; other
            // states hide both buttons and reload.
            if (GoodsBillState.BillOpenState == BillOpenState.Add || GoodsBillState.BillOpenState == BillOpenState.View)
            {
                // CheckError is given the mismatch between bill and system mode, the same
                // condition under which Initialize hides this button.
                UIUtils.CheckError(curBalanceMode != SysData.BalanceMode, "当前单据的结算方式与系统配置的结算方式不一致，不能重新结算！");
                Form.AutoAllot.IsEnabled = true;
                Form.ViewBill.IsEnabled = true;
                Form.ExpenseGrid.IsReadOnly = !Form.AutoAllot.IsEnabled;
                // The stored rows are sent in D mode before LoadJieData reads the unit's open
                // balances.
                SaveToGatheringDly("D", VchModel.VchCode);
                LoadJieData(VchModel.BtypeID, "btype", 0);
                SetSettlementState(true);
                Form.ExpenseGrid.Columns["select"].IsVisible = Form.AutoAllot.IsEnabled;
            }
            else if (GoodsBillState.BillOpenState == BillOpenState.None && curBalanceMode == 2)  //按商品资金结算
            {
                if (CustomString.Empty(FormatData.ObjToString(Form.Btype.Value)))
                {
                    string message = "请选择" + Form.Btype.Label;
                    // Closing the message puts focus on the unit picker.
                    if (onClosed == null)
                        onClosed = () =>
                                          {
                                              Form.Btype.Focus(true);
                                          };
                    GraspMessageBox.Show(message, onClosed);
                    return;
                }
                LoadJieData(VchModel.BtypeID, "btype", 0);
            }
            else
            {
                Form.AgainSettlement.IsEnabled = false;
                Form.SaveSettlement.IsEnabled = false;
                Form.AgainSettlement.IsVisible = false;
                Form.SaveSettlement.IsVisible = false;
                Form.ExpenseGrid.IsReadOnly = !Form.AutoAllot.IsEnabled;
                LoadJieData(VchModel.BtypeID, "btype", 0);
            }
        }

        private void SetSettlementState(bool flag)
        {
            // true shows and enables SaveSettlement and hides AgainSettlement; false does the
            // reverse. bAgainJs follows the same flag.
            bAgainJs = flag;
            Form.AgainSettlement.IsEnabled = Form.AgainSettlement.IsVisible = !flag;
            Form.SaveSettlement.IsEnabled = Form.SaveSettlement.IsVisible = flag;
        }

        protected void SaveSettlementClick(object sender, EventArgs e)
        {
            // Only new and viewed bills save here. The whole bill is validated first, and only in
            // the validation callback are the rows saved in M mode, editing locked, re-settlement
            // ended and the stored settlement reloaded.
            if (GoodsBillState.BillOpenState == BillOpenState.Add || GoodsBillState.BillOpenState == BillOpenState.View)
            {
                IBillBasePage<GoodsBasePageAction> billBasePage = GoodsBill.BillBase;
                BillManager.GoodsBillValidate(billBasePage, (sender1, t) =>
                     {
                         if (!string.IsNullOrEmpty(t.Message))
                         {
                             Form.IsKeyPressed.Value = false;
                             UIUtils.CheckError(!string.IsNullOrEmpty(t.Message), t.Message);
                         }
                         SaveToGatheringDly("M", VchModel.VchCode);
                         Form.AutoAllot.IsEnabled = false;
                         Form.ExpenseGrid.IsReadOnly = !Form.AutoAllot.IsEnabled;
                         SetSettlementState(false);
                         Form.ExpenseGrid.Columns["select"].IsVisible = Form.AutoAllot.IsEnabled;
                         LoadBillJieData(); 
                     });
            }
        }

        protected void PreferenTotalChange(object sender, EventArgs e)
        {
            // A new discount changes the after-discount total, so the unassigned and advance
            // amounts are recomputed.
            CalcAssignTotal();
        }

        internal void ExpenseGridSelectionChanged(object sender, EventArgs e)
        {
            // ViewBill is enabled only for a selected row with a real source code, using the same
            // exclusions as ViewBillClick.
            var rowData = Form.ExpenseGrid.SelectedRowData;
            Form.ViewBill.IsEnabled = rowData != null;
            if (Form.ViewBill.IsEnabled)
            {
                var vchcode = rowData.GetValue("vchcode", string.Empty);
                Form.ViewBill.IsEnabled = Form.ViewBill.IsEnabled && !CustomString.Empty(vchcode) &&
                                          vchcode != "-1" && vchcode != "-2";
            }
        }

        private void LoadBillJieData()
        {
            // Loads an existing receipt or payment's stored settlement (vchcode page parameter
            // above 0) in mode 0 or 2. Drafts and Random-state bills read from bak, others from
            // dly.
            int vchCode = PageParams.GetValue("vchcode", 0);
            if (VchModel.VchType.CheckExists(VchType.JhPurReturn, VchType.XsSaleReturn))
            {
                if(curBalanceMode == 0 || curBalanceMode == 2)   //能按单和资金结算
                    if (vchCode > 0)
                    {
                        if (GoodsBillState.BillOpenState == BillOpenState.Draft || GoodsBillState.BillOpenState == BillOpenState.Random)
                        {
                            LoadJieData("", "bak", vchCode);
                        }
                        else
                        {
                            LoadJieData("", "dly", vchCode);
                        }
                    }
            }
        }


        public override void LoadJieData(string btypeid, string szMode, int vchCode, bool isBtypeChange = false)
        {
            // Only receipts and payments in mode 0 or 2 use the grid; mode 1 and other types
            // return with the grid untouched.
            if (!VchModel.VchType.CheckExists(VchType.JhPurReturn, VchType.XsSaleReturn) || curBalanceMode == 1)
            {
                return;
            }
            IHashObject jieData = new HashObject();
            // Three sources: btype lists the unit's open bills, while dly and bak list the
            // settlement saved under vchCode. The rows are turned into grid records and are either
            // shown directly or, in mode 2 with btype, passed through the fold-settle dialog.
            if (szMode == "btype")
            {
                if (CustomString.Empty(btypeid))
                {
                    // An empty unit id returns before the grid is cleared.
                    return;
                }

                jieData = base.SelfService.GetVocherBalance(btypeid, (int)VchModel.VchType, curBalanceMode);
            }
            else if (szMode == "dly" || szMode == "bak")
            {
                jieData = base.SelfService.GetJieOneGathering(szMode, vchCode, curBalanceMode);
            }
            // A negative returnValue is passed to CheckError with the load-failed message before
            // dt is read.
            int returnVal = jieData.GetValue<int>("returnValue");
            if (returnVal < 0)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(returnVal < 0, "装入按单结算明细失败！");
            }
            var dt = jieData.GetValue<IList>("dt");
            var newList = new List<IHashObject>();
            Form.ExpenseGrid.Clear();

            for (int i = 0; i < dt.Count; i++)
            {
                var row = dt[i] as HashObject;

                var temp = new HashObject();
                temp["btypeid"] = row.GetValue("btypeid", string.Empty);
                temp["vchtype"] = row["vchtype"];
                // Blank dates stay blank, because Convert.ToDateTime would throw on an empty
                // string.
                temp["gatheringdate"] = string.IsNullOrEmpty(row["date"].ToString().Trim()) ? "" : FormatData.DateTimeToDate(Convert.ToDateTime(row["date"]));
                temp["summary"] = row["summary"];
                temp["number"] = row["number"];
                temp["vchtotal"] = row["vchtotal"];
                temp["detailflag"] = row.GetValue("detailflag", "0");
                switch (szMode)
                {
                    case "dly":
                        // dly: the saved settled amount is used as is for payments and negated for
                        // receipts; for example, a receipt jietotal of -80 shows 80. No open
                        // balance is set in this mode.
                        temp["settletotal"] = VchModel.VchType == VchType.JhPurReturn
                                                  ? row["jietotal"]
                                                  : -Convert.ToDecimal(row["jietotal"]);
                        if (curBalanceMode == 2)
                        {
                            var ptypeId = row.GetValue("ptypeid", string.Empty);
                            temp["ptypeid"] = ptypeId;
                            var ptypeobj = AppUtilsClient.GetbaseInfoCach("ptype", temp.GetValue<string>("ptypeid"));
                            // A product missing from the cache shows its raw id as the name with
                            // an empty code; when found, size names are added for TraDevVersion 4.
                            if (ptypeobj == null || ptypeobj.Count == 0)
                            {
                                temp["pusercode"] = string.Empty;
                                temp["pfullname"] = ptypeId;
                                if (SysData.TraDevVersion == 4)
                                {
                                    temp["kwusercode"] = string.Empty;
                                    temp["kwfullname"] = string.Empty;
                                }
                            }
                            else
                            {
                                temp["pusercode"] = ptypeobj.GetValue("pusercode", string.Empty);
                                temp["pfullname"] = ptypeobj.GetValue("pfullname", string.Empty);
                                if (SysData.TraDevVersion == 4)
                                {
                                    var kwtypeobj = AppUtilsClient.GetbaseInfoCach("kwtype",
                                                                                   row.GetValue("kwtypeid",
                                                                                                string.Empty));
                                    if (kwtypeobj != null)
                                    {
                                        temp["kwusercode"] = kwtypeobj.GetValue("kwusercode", string.Empty);
                                        temp["kwfullname"] = kwtypeobj.GetValue("kwfullname", string.Empty);
                                    }
                                }
                            }
                            temp["qty"] = row["qty"];
                            temp["price"] = row["price"];
                            temp["unit"] = row["unit"];
                            temp["uname"] = row["uname"];
                            // Settled quantity uses the same sign rule as the amount.
                            temp["settleqty"] = VchModel.VchType == VchType.JhPurReturn ? row["jieqty"] : -Convert.ToDecimal(row["jieqty"]);
                        }
                        break;
                    case "bak":
                        if (curBalanceMode == 2)
                        {
                            var ptypeId = row.GetValue("ptypeid", string.Empty);
                            temp["ptypeid"] = ptypeId;
                            var ptypeobj = AppUtilsClient.GetbaseInfoCach("ptype", temp.GetValue<string>("ptypeid"));
                            if (ptypeobj == null || ptypeobj.Count == 0)
                            {
                                temp["pusercode"] = string.Empty;
                                temp["pfullname"] = ptypeId;
                                if (SysData.TraDevVersion == 4)
                                {
                                    temp["kwusercode"] = string.Empty;
                                    temp["kwfullname"] = string.Empty;
                                }
                            }
                            else
                            {
                                temp["pusercode"] = ptypeobj.GetValue("pusercode", string.Empty);
                                temp["pfullname"] = ptypeobj.GetValue("pfullname", string.Empty);
                                if (SysData.TraDevVersion == 4)
                                {
                                    var kwtypeobj = AppUtilsClient.GetbaseInfoCach("kwtype",
                                                                                   row.GetValue("kwtypeid",
                                                                                                string.Empty));
                                    if (kwtypeobj != null)
                                    {
                                        temp["kwusercode"] = kwtypeobj.GetValue("kwusercode", string.Empty);
                                        temp["kwfullname"] = kwtypeobj.GetValue("kwfullname", string.Empty);
                                    }
                                }
                            }
                            temp["qty"] = row["qty"];
                            temp["price"] = row["price"];
                            temp["unit"] = row["unit"];
                            temp["uname"] = row["uname"];
                            temp["dlyorder"] = row["dlyorder"];
                            temp["summary"] = row["summary"];
                        }
                        // bak: the open balance is rebuilt from stored figures. For a payment it
                        // is vchtotal - balancetotal + ignoretotal, for example 500 - 200 + 10 =
                        // 310; for a receipt it is vchtotal + balancetotal - ignoretotal, for
                        // example 500 + 200 - 10 = 690.
                        if (VchModel.VchType == VchType.JhPurReturn)
                        {
                            temp["balancetotal"] = Convert.ToDecimal(row["vchtotal"]) - Convert.ToDecimal(row["balancetotal"]) + Convert.ToDecimal(row["ignoretotal"]);
                            temp["settletotal"] = row["jietotal"];
                            if (curBalanceMode == 2)
                            {
                                // Open quantity follows the same direction: qty - gatheringqty for
                                // payments and qty + gatheringqty for receipts, where settled
                                // quantity and gatheringqty are also negated.
                                temp["balanceqty"] = Convert.ToDecimal(row["qty"]) - Convert.ToDecimal(row["gatheringqty"]);
                                temp["settleqty"] = row["jieqty"];
                                temp["gatheringqty"] = row["gatheringqty"];  //销账数量
                            }
                        }
                        else
                        {
                            temp["balancetotal"] = Convert.ToDecimal(row["vchtotal"]) + Convert.ToDecimal(row["balancetotal"]) - Convert.ToDecimal(row["ignoretotal"]);
                            temp["settletotal"] = -Convert.ToDecimal(row["jietotal"]);
                            if (curBalanceMode == 2)
                            {
                                temp["balanceqty"] = Convert.ToDecimal(row["qty"]) + Convert.ToDecimal(row["gatheringqty"]);
                                temp["settleqty"] = -Convert.ToDecimal(row["jieqty"]);
                                temp["gatheringqty"] = -Convert.ToDecimal(row["gatheringqty"]);  //销账数量
                            }
                        }
                        break;
                    default:
                        // btype: rows whose open balance is zero within 1e-9 are skipped, and each
                        // kept row starts unsettled. Mode 2 also carries comment and
                        // gatheringtotal.
                        if (Math.Abs(row.GetValue("balancetotal", 0.0D)) <= 0.000000001)
                        {
                            continue;
                        }
                        temp["balancetotal"] = row["balancetotal"];
                        temp["settletotal"] = null;
                        if (curBalanceMode == 2)
                        {
                            temp["comment"] = row["comment"];
                            temp["gatheringtotal"] = row["gatheringtotal"];
                            temp["settleqty"] = null;
                        }
                        break;
                }
                temp["vchcode"] = row["vchcode"];
                // isfee is taken from the row's lsfee field.
                temp["isfee"] = row["lsfee"];
                newList.Add(temp);
            }

            // In mode 2 the unit's open lines first go through a modal FoldBillSettleAction. Its
            // Ok handler fills the grid from ReturnGridList and recomputes; its Closed handler
            // recomputes when Ok was not taken. With no open lines the grid stays cleared.
            if (curBalanceMode == 2 && szMode == "btype")
            {
                if (newList.Count == 0)
                {
                    return;
                }
                bool okFlag = false;
                var foldAction = new FoldBillSettleAction();
                foldAction.PageParams["btypeid"] = btypeid;
                foldAction.PageParams["curvchtype"] = (int)VchModel.VchType;
                foldAction.goodsPageAction = Action.TargetPageAction;
                foldAction.BillIndexDataSource = newList;
                foldAction.ExecuteModal();
                foldAction.Form.Ok += (sender1, e1) =>
                {
                    okFlag = true;
                    Form.ExpenseGrid.Refresh(foldAction.ReturnGridList);
                    Form.ViewBill.IsEnabled = newList.Count > 0;
                    Form.ExpenseGrid.IsReadOnly = !Form.ViewBill.IsEnabled || !Form.AutoAllot.IsEnabled;
                    CalcAssignTotal();
                    Form.Etype.Focus(true);
                };
                foldAction.Form.Closed += (sender2, e2) =>
                {
                    if (!okFlag)
                    {
                        CalcAssignTotal();
                    }
                };
                return;
            }

            // ViewBill depends on there being rows. The grid is read-only when it is empty or
            // AutoAllot is disabled, and isBtypeChange is passed on to skip the row pass.
            Form.ExpenseGrid.Refresh(newList);
            Form.ViewBill.IsEnabled = newList.Count > 0;
            Form.ExpenseGrid.IsReadOnly = !Form.ViewBill.IsEnabled || !Form.AutoAllot.IsEnabled;
            CalcAssignTotal(null, isBtypeChange);
        }

        private void SaveToGatheringDly(string szModal, int gatheringVchCode)
        {
            // Writes settlement rows through SaveToGatheringDlyA, for modes 0 and 2 only. A first
            // record with an empty unit, vchcode 0 and only gvchcode and balancemode set is always
            // sent, and it is the whole of a D call. An M call then sends one record per grid row.
            if (curBalanceMode != 0 && curBalanceMode != 2)
            {
                return;
            }
            int saveOne = 0;
            int ntype = 0;
            // ntype is 1 for receipts and 2 for payments; it goes only into the per-row records,
            // while the first record carries 0.
            switch (VchModel.VchType)
            {
                case VchType.XsSaleReturn:
                    ntype = 1;
                    break;
                case VchType.JhPurReturn:
                    ntype = 2;
                    break;
                default:
                    break;
            }
            // The save state is set to Insert before any record is sent.
            Action.GoodsBillState.BillSaveState = BillSaveState.Insert;
            var data = new HashObject();

            data["btypeid"] = string.Empty;                   //往来单位字符串ID，必须参数
            data["vchcode"] = 0;                              //单据内码，必须参数
            data["gvchcode"] = gatheringVchCode;                              //收款单vchcode，必须参数  
            data["ptypeid"] = string.Empty;                   //商品字符串ID，必须参数
            data["qty"] = 0;                                  //数量，必须参数
            data["total"] = 0;                                //金额，必须参数
            data["ntype"] = 0;                                //类型，必须参数  
            data["isfee"] = 0;                                //费用标志  
            data["dlyorder"] = 0;                             //单据明细行，默认为0  
            data["balancemode"] = curBalanceMode;             //该字段有客户端自己决定

            var dataId = SelfService.SaveToGatheringDlyA(data);
            // A negative result is passed to CheckError with the save-failed message.
            if (dataId < 0)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(dataId < 0, "数据保存失败，请稍后重试！");
            }
            if (szModal == "M")
            {
                IList list = Form.ExpenseGrid.SaveData() as IList;
                foreach (HashObject item in list)
                {
                    var qty = item.GetValue("settleqty", 0.0M);//浮点 对应于DB中的snumeric字段
                    var total = item.GetValue("settletotal", 0.0M);//浮点 对应于DB中的cnumeric字段
                    // Payments flip the sign: a grid amount of 80 is stored as -80, and receipts
                    // keep the grid sign.
                    if (VchModel.VchType == VchType.JhPurReturn)
                    {
                        qty = -1 * qty;
                        total = -1 * total;
                    }

                    var vchCode = item.GetValue("vchcode", 0.0M);
                    var isFee = item.GetValue("isfee", 0); //客户端添加预冲减的行 都是0 预冲减的行算时记数量和优惠行的金额
                    // Rows are written only for a positive bill code and only for rows with a
                    // positive source code or -1 or -2 and a non-zero amount.
                    if (gatheringVchCode > 0)
                    {
                        if ((vchCode > 0) || (vchCode == -1) || (vchCode == -2))
                        {
                            if (total != 0)
                            {
                                var row = new HashObject();
                                row["btypeid"] = VchModel.BtypeID;          //往来单位字符串ID，必须参数
                                row["vchcode"] = vchCode;                    //单据内码，必须参数
                                row["gvchcode"] = gatheringVchCode;          //收款单vchcode，必须参数  
                                row["ptypeid"] = item.GetValue("ptypeid", string.Empty);   //商品字符串ID，必须参数
                                row["qty"] = qty;                      //数量，必须参数
                                row["total"] = total;                //金额，必须参数
                                row["ntype"] = ntype;                  //类型，必须参数  
                                row["isfee"] = isFee;                      //费用标志  
                                row["dlyorder"] = item.GetValue<int>("dlyorder");  //单据明细行，默认为0 
                                row["balancemode"] = curBalanceMode; //该字段有客户端自己决定
                                var returnval = SelfService.SaveToGatheringDlyA(row);
                                // A return of 1 is counted. If any are counted, the message says
                                // some settled bills were missing or had their unit (or, in mode
                                // 2, product) changed and were ignored. Negative returns go to
                                // CheckError.
                                if (returnval == 1)
                                {
                                    saveOne++;
                                }
                                else if (returnval < 0)
                                {
                                    Form.IsKeyPressed.Value = false;
                                    UIUtils.CheckError(true, "数据保存失败，请稍后重试！");
                                }
                            }
                        }

                    }
                }
                if (saveOne > 0)
                {
                    string message = "有部分被结算单据不存在或单位被修改，系统将自动忽略对该单据的结算信息！";
                    if (curBalanceMode == 2)
                    {
                        message = "有部分被结算单据不存在或单位、商品被修改，系统将自动忽略对该单据或商品的结算信息！";
                    }
                    GraspMessageBox.Show(message);
                }
            }
        }

        internal override void DoViewCodeBill(object sender, EventArgs e)
        {
            MessageBoxConfirmClosedHandler onClosed = null;
            // While re-settling, asks whether to save first. No prompts for a bill number straight
            // away. Yes validates the bill, saves the rows in M mode and then prompts. Either way
            // ShowViewCodebill gets the entry; without re-settlement the base handling runs.
            if (bAgainJs)
            {
                string message = "是否保存结算单据？";
                if (onClosed == null)
                    onClosed = delegate(bool Ok)
                                        {
                                            if (!Ok)
                                            {
                                                GraspMessageBox.Prompt("输入",
                                                                       "请输入要调入的单据的编号",
                                                                       Form.BillNumber.Text, ShowViewCodebill);
                                                return;
                                            }
                                            BillManager.GoodsBillValidate(GoodsBill.BillBase,
                                                                          (sender1, t) =>
                                                                          {
                                                                              if (!string.IsNullOrEmpty(t.Message))
                                                                              {
                                                                                  Form.IsKeyPressed.Value = false;
                                                                                  UIUtils.CheckError(
                                                                                      !string.IsNullOrEmpty(t.Message),
                                                                                      t.Message);
                                                                              }
                                                                              SaveToGatheringDly("M", VchModel.VchCode);
                                                                              GraspMessageBox.Prompt("输入",
                                                                                                     "请输入要调入的单据的编号",
                                                                                                     Form.BillNumber.Text,
                                                                                                     ShowViewCodebill);
                                                                          });
                                        };
                GraspMessageBox.Confirm(message,onClosed);
                return;
            }
            base.DoViewCodeBill(sender, e);
        }

        protected override void ShowViewCodebill(string vchcode)
        {
            // An empty entry or the text false loads nothing.
            if (CustomString.Empty(vchcode))
            {
                return;
            }
            if (vchcode == "false")
            {
                return;
            }
            // Re-settlement is cleared before the base loads the bill, and the buttons are reset
            // after it.
            bAgainJs = false;
            base.ShowViewCodebill(vchcode);
            SetSettlementState(false);
        }

        public override void NextAndForWardBill(int lastOrNext)
        {
            // The same save-first prompt as DoViewCodeBill, ending in MoveToBill; both answers
            // leave re-settlement before moving.
            if (bAgainJs)
            {
                string message = "是否保存结算单据？";

                MessageBoxConfirmClosedHandler onClosed = delegate(bool Ok)
                                                              {
                                                                  if (!Ok)
                                                                  {
                                                                      SetSettlementState(false);
                                                                      MoveToBill(lastOrNext);
                                                                      return;
                                                                  }
                                                                  BillManager.GoodsBillValidate(
                                                                      GoodsBill.BillBase,
                                                                      (sender1, t) =>
                                                                          {
                                                                              if (!string.IsNullOrEmpty(t.Message))
                                                                              {
                                                                                  Form.IsKeyPressed.Value = false;
                                                                                  UIUtils.CheckError(
                                                                                      !string.IsNullOrEmpty(t.Message),
                                                                                      t.Message);
                                                                              }
                                                                              SaveToGatheringDly("M",
                                                                                                 VchModel.VchCode);
                                                                              SetSettlementState(false);
                                                                              MoveToBill(lastOrNext);
                                                                          });
                                                              };
                GraspMessageBox.Confirm(message, onClosed);
                return;
            }
            base.NextAndForWardBill(lastOrNext);
        }

        public override void SaveDraftVchTypeDeal(IHashObject data)
        {
            // Extra writes around a save, chosen by save state. On insert, cash-style types record
            // their money as a settlement row; then, when re-settling or not viewing, the old
            // settlement is cleared through SaveBakGathering in D mode and the grid is written
            // again in M mode. In view save state, receipts and payments send the whole grid to
            // SaveBakGathering in M mode.
            BillSaveState szOpenState = GoodsBillState.BillSaveState;
            int vchType = data.GetValue<int>("vchtype");
            VchType vt = (VchType)vchType;
            switch (szOpenState)
            {
                case BillSaveState.Insert:
                    if (vt.CheckExists(VchType.NormalCost, VchType.FixedAssetBuy, VchType.FixedAssetSale, VchType.OtherIncrease))
                    {
                        decimal money = FormatData.StringToTotal(Form.Money.Text);
                        // NormalCost and FixedAssetBuy get ntype 2 and negative money, the values
                        // SaveToGatheringDly uses for payments; OtherIncrease and FixedAssetSale
                        // get ntype 1 and keep the sign. For example, an expense of 200 is sent as
                        // -200.
                        var ntype = (vt == VchType.NormalCost || vt == VchType.FixedAssetBuy) ? 2 : 1;
                        if (!vt.CheckExists(VchType.OtherIncrease, VchType.FixedAssetSale))
                            money = -1 * money;
                        // In view mode the record is keyed on oldvchcode instead of vchcode, and
                        // that one value fills both vchcode and gvchcode.
                        var saveFieldName = GoodsBillState.BillOpenState != BillOpenState.View ? "vchcode" : "oldvchcode";
                        var saveData = new HashObject();
                        saveData["btypeid"] = data.GetValue("btypeid", string.Empty);   //往来单位字符串ID，必须参数
                        saveData["vchcode"] = data.GetValue(saveFieldName, 0);          //单据内码，必须参数
                        saveData["gvchcode"] = data.GetValue(saveFieldName, 0);         //收款单vchcode，必须参数  
                        saveData["total"] = money;                                      //金额，必须参数
                        saveData["ntype"] = ntype;                                      //类型，必须参数  
                        saveData["isfee"] = 0;                                          //费用标志  
                        saveData["ptypeid"] = "现收现付";                               //商品字符串ID，必须参数
                        saveData["qty"] = 0;                                            //数量，必须参数
                        saveData["dlyorder"] = 0;                                       //单据明细行，默认为0 
                        saveData["balancemode"] = curBalanceMode;                       //该字段有客户端自己决定
                        // The result is checked in the callback, and a negative value is passed to
                        // CheckError.
                        SelfService.SaveToGatheringDlyA(saveData, nRet =>
                        {
                            if (nRet < 0)
                            {
                                Form.IsKeyPressed.Value = false;
                                UIUtils.CheckError(nRet < 0, "保存数据失败，请稍后重试！");
                            }
                        });
                    }
                    if (bAgainJs || GoodsBillState.BillOpenState != BillOpenState.View)
                    {
                        var datas = new HashObject();
                        datas["szmodel"] = "D";//D：删除   M:添加   Default:删除后添加  
                        datas["vchcode"] = data.GetValue("oldvchcode", 0);//单据内码，必须参数
                        datas["vchtype"] = VchModel.VchType;
                        datas["balancemode"] = curBalanceMode;       //该字段有客户端自己决定
                        // The callback is empty; the M save below is issued straight after the
                        // call.
                        SelfService.SaveBakGathering(datas, () =>
                        {

                        });

                        var vchcode = data.GetValue("vchcode", 0);
                        // In view mode the rows are saved against the oldvchcode stored in datas
                        // rather than the new vchcode.
                        if (GoodsBillState.BillOpenState == BillOpenState.View)
                            vchcode = (int)datas["vchcode"];
                        SaveToGatheringDly("M", vchcode);
                    }
                    break;
                case BillSaveState.View:
                    if (vt == VchType.JhPurReturn || vt == VchType.XsSaleReturn)
                    {
                        // The grid rows go under the key jieGird together with M mode and the
                        // current mode.
                        data["jieGird"] = Form.ExpenseGrid.SaveData();
                        data["szmodel"] = "M";//D：删除   M:添加   Default:删除后添加    用于传入过账的单据的信息 只保存合单中未保存的东西。    
                        data["balancemode"] = curBalanceMode;   //该字段有客户端自己决定
                        SelfService.SaveBakGathering(data, () =>
                        {

                        });
                    }
                    break;

            }
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public override void CustomFormClosing()
        {
            // With no re-settlement open the form closes at once. Otherwise the same confirm,
            // validate and save sequence as navigation runs before closing; answering No closes
            // without saving.
            if (!bAgainJs)
            {
                Form.Close(true);
                return;
            }
            GraspMessageBox.Confirm("是否保存结算单据？", OK =>
            {
                if (!OK)
                {
                    Form.Close(true);
                    return;
                }
                BillManager.GoodsBillValidate(GoodsBill.BillBase, (sender1, t) =>
                {
                    if (!string.IsNullOrEmpty(t.Message))
                    {
                        Form.IsKeyPressed.Value = false;
                        UIUtils.CheckError(!string.IsNullOrEmpty(t.Message), t.Message);
                    }
                    SaveToGatheringDly("M", VchModel.VchCode);
                    Form.Close(true);
                });
            });
        }

        internal void DoExpenseGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Editing is blocked on empty rows in any mode. In mode 2 the settleqty cell of a line
            // with detailflag 0 is locked too, so its quantity follows amount edits and
            // allocation.
            var rowdata = e.RowData as HashObject;
            if (rowdata == null || rowdata.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            if (curBalanceMode != 2)
            {
                return;
            }
            if (e.Column.DataField != "settleqty")
            {
                return;
            }
            if (rowdata.GetValue<int>("detailflag") == 0)
            {
                e.Cancel = true;
                return;
            }
        }

        private void MoveToBill(int lastOrNext)
        {
            // Calls the base navigation directly, skipping this class's save prompt, for use
            // inside that prompt's callbacks.
            base.NextAndForWardBill(lastOrNext);
        }
    }
}
