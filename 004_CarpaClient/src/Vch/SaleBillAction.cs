/*
 * Drives the client side of the sale bill form. Initialization sets which controls are visible,
 * read-only or enabled from permission limits, ServerContext values, PageParams and the bound
 * bill. It also wires form and grid events and installs a sale price handler. doGridCellBeginEdit
 * chooses which grid cells may be edited, depending on promotion state, gift rows, coupon rows,
 * cost-sale mode and bulk-change mode, and calls IsClearData for rows that hide their prices. When
 * a product is chosen, its price is computed first; if cost-sale mode is on, the price fields are
 * then zeroed and pushed back through the grid calculator.
 */
using System;
using SelneFen.Vch;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Vch.Extensions;
using Galbenia.Windows;
using CarpaClient.PromoForBill;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售单
    /// </summary>
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, SaleBillServiceProxy>, IPromoBill
    {
        public override void Initialize()
        {
            //显示成本开单
            CheckBox ck = Pack.Form.FindControl<CheckBox>("costSaleCheck");
            // FindControl can return null, so forms without a costSaleCheck control skip this
            // step; the checkbox is shown before base.Initialize runs.
            if (ck != null) ck.IsVisible = true;

            base.Initialize();

            // Print and export rights on the combined print button come from the sale print and
            // export limits, but the button itself is hidden.
            ReportAction ra = Form.btnPrintCombine.Action as ReportAction;
            ra.AllowPrint = Limit.LIMIT_SALE_PRINT;
            ra.AllowExport = Limit.LIMIT_SALE_EXPORT;
            Form.btnPrintCombine.IsVisible = false;
            new ControlAutoRank(Form).SetFlowPanelColumnCount();
            // The buyer selector and the denominated selector share one Enter-key handler.
            Form.Btype.Selector.AfterEnterPress = doBtypeSelectorEnterPress;
            Form.Denominated.Selector.AfterEnterPress = doBtypeSelectorEnterPress;

            // The subsite is locked only when all three hold: it already has a value, the bill
            // type loads drafts, and ServerContext says IfStypeCanModify is false.
            if (Convert.ToString(Form.Subsite.Value) != string.Empty && 
                BillTypeExt.isLoadBillDraft(Pack.BillType)
                && !(Boolean)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
            }

            // LoadQuoteAskBill is hidden when BillNumberId is anything but "-1" or when draft
            // query limit 184 is not granted; LoadOrder depends only on limit 300.
            if (Form.BillNumberId.Value.ToString() != "-1")
                Form.LoadQuoteAskBill.IsVisible = false;
            if (!ClientBillUtils.GetDraftQueryLimit(184))
                Form.LoadQuoteAskBill.IsVisible = false;
            if (!ClientBillUtils.GetDraftQueryLimit(300))
                Form.LoadOrder.IsVisible = false;

            SetImportLimit();

            // With cannotmodifyprice set, price and total cells, the price type and the
            // input-money button are locked, and salezekou is forced into the discount box's text
            // and value and into the bill's "discount" key.
            IHashObject bill = ServerContext["bill"] as IHashObject;
            if (bill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
                Form.btnInputMoney.IsEnabled = false;
                Form.Discount.Text = bill.GetValue<string>("salezekou");
                Form.Discount.Value = bill.GetValue<string>("salezekou");
                bill["discount"] = bill.GetValue<string>("salezekou");
            }

            SetPromoVisible();

            SetNewPosBillVisible();

            // Each receivable balance total needs the receivable limit and each payable one needs
            // the pay limit; the combined ysyftotal needs both. ncustomertotal shows 0.00 when the
            // bill lacks the key.
            Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.ysyftotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.ncustomertotal.Text = bill.GetValue("ncustomertotal", 0.00M).ToTotalDisplay();

            Form.Loaded += Form_Loaded;

            Form.Grid.RowDeleting += Grid_RowDeleting;

            // The sale-specific price handler is built from Pack and GridCalcRunner after
            // base.Initialize has run.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);

            // With useLanvatoType on, the Wx and Alipay gathering buttons are both disabled and
            // hidden.
            if (SysData.useLanvatoType)
            {
                Form.WxGathering.IsEnabled = false;
                Form.WxGathering.IsVisible = false;
                Form.AlipayGathering.IsEnabled = false;
                Form.AlipayGathering.IsVisible = false;
            }
        }

        protected override void SetNewPosBillVisible()
        {
            // Only draft bills whose newPosBill value is "1" go further; every other bill keeps
            // its controls as they are.
            if (!Convert.ToBoolean(ServerContext["IsDraftBill"]) || Form.newPosBill.Value.ToString() != "1"
                ) return;
            // When the user holds both the draft edit limit for this bill type and the POS
            // allot-modify limit, only the VIP and coupon inputs are disabled and the base logic
            // is skipped.
            if (ClientBillUtils.GetDraftEditLimit((int)Pack.BillType) && Limit.LIMIT_POS_ALLOTMODIFY_UPBILL)
            {
                Form.VipInput.IsEnabled = false;
                Form.CouponInput.IsEnabled = false;
                return;
            }
            base.SetNewPosBillVisible();
            List<IControl> list = new List<IControl>();
            // Children of the flow panel that are not IControl are skipped; the rest are disabled
            // in one BatchEnabled call together with the buttons listed below.
            foreach (Object obj in Form.FlowPanel.GetChildren())
            {
                IControl ctl = obj as IControl;
                if (ctl != null)
                {
                    list.Add(ctl);
                }
            }
            list.Add(Form.PromoBtn);
            list.Add(Form.Atype);
            list.Add(Form.TotalInmoney);
            list.Add(Form.Preference);
            list.Add(Form.AfterPreference);
            list.Add(Form.btnAllDiscount);
            list.Add(Form.btnInputMoney);
            list.Add(Form.ImportBill);
            list.Add(Form.PriceAdjust);
            list.Add(Form.FyBill);
            list.Add(Form.btnInputGiveBill);
            list.Add(Form.btnContactGiveBil);
            list.Add(Form.LoadDiyDraft);
            list.Add(Form.btnImport);
            list.Add(Form.LoadQuoteAskBill);
            list.Add(Form.DeleteIsQtyZero);
            list.Add(Form.UserCodeOrFullName);
            list.Add(Form.QueryFilter);
            list.Add(Form.QueryPtype);
            list.Add(Form.LoadOrder);
            list.Add(Form.ProduceModel);
            AppBillUtils.BatchEnabled(Pack, list.ToArray<IControl>(), false);
        }

        private void SetPromoVisible()
        {
            // Opening bills (isini "1") keep their promo controls as InitlizeIniBill set them, and
            // a read-only grid (hdnGridReadOnly "1") changes nothing either.
            if (PageParams.GetValue<string>("isini", "") == "1") return;
            var canedit = Form.hdnGridReadOnly.Value.ToString() != "1";
            var ispromo = IsPromoBill();
            if (canedit)
            {
                // The promo button and the promo close button are exclusive: a promo bill shows
                // only the close button.
                Form.PromoBtn.IsVisible = !ispromo;
                Form.PromoCloseBtn.IsVisible = ispromo;
                ClientBillUtils.SetPromoControlReadOnly(Form, !ispromo, ServerContext);

                //设置成本开单控全置灰控制

                if (this.CheckModifyState(EPublicBillState.BalancedForGoods))
                {
                    // Once the bill is in the BalancedForGoods modify state, cost-sale mode can no
                    // longer be toggled.
                    Pack.costSaleCheck.IsEnabled = false;
                }

                var rowcid = ServerContext["sysrowcid"] as IHashObject;
                // The VIP input is disabled when the currency differs from the system row's cid or
                // a coupon note exists; the coupon input is disabled for the currency mismatch
                // alone.
                if (Form.Currency.Value.ToString() != rowcid["cid"].ToString() || !string.IsNullOrEmpty(Form.CouponNote.Text))
                    Form.VipInput.IsEnabled = false;
                if (Form.Currency.Value.ToString() != rowcid["cid"].ToString())
                    Form.CouponInput.IsEnabled = false;
            }
        }

        void Form_Loaded(object sender, EventArgs e)
        {
            // A missing IsDraftBill entry counts as not a draft.
            var ifDraft = (bool)(ServerContext["IsDraftBill"] ?? false); //是否为草稿
            var hdngridreadonly = Convert.ToString(Form.hdnGridReadOnly.Value);
            var canedit = hdngridreadonly != "1";
            // Raising the change on an already checked lend-to-sale box re-runs its handler, which
            // refreshes the lend rows' colours after loading.
            if (Form.chkLendToSale.IsChecked)
            {
                Form.chkLendToSale.RaiseChange();//取消借货单 单据加载重新刷新借货单的颜色
            }
            if (ifDraft&& !PageParams.GetValue<bool>("isallchange",false))
            {
                GetYsYfTotal();
            }
            // The rest reads the "ifDraft" key, which is separate from the IsDraftBill key used
            // above; both can differ.
            if (!Convert.ToBoolean(ServerContext["ifDraft"])) return;
            var isyapi = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
            // An isyapi value of "1" locks buyer, denominated and currency, hides the load-order
            // and load-draft buttons, and re-raises the subsite change.
            if (isyapi)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.LoadOrder.IsVisible = false;
                Form.LoadDraft.IsVisible = false;
                Form.Subsite.RaiseChange();

            }
        }
        public override void ReLoadTakeWithResult(IHashObject data, IHashObject result)
        {
            base.ReLoadTakeWithResult(data, result);
        }

        public override void _doRefresh()
        {
            // After the base refresh, all promotion display state is reset: replacement texts and
            // footer overrides are cleared and TotalInmoney becomes editable again.
            base._doRefresh();

            SaleBillForm form = this.Form as SaleBillForm;
            form.PromoBtn.IsVisible = !(PageParams.GetValue<string>("isini", "") == "1");
            form.PromoCloseBtn.IsVisible = false;
            form.AfterPreference.ReplaceText = null;
            form.TotalInmoney.ReplaceText = null;
            form.AfterPreference.ReplaceText = null;
            form.TotalInmoney.IsReadOnly = false;
            form.Grid.FindColumn("total").FooterReplaceText = null;
            form.Grid.FindColumn("taxtotal").FooterReplaceText = null;
            form.Grid.FindColumn("discounttotal").FooterReplaceText = null;

            IHashObject rowcid = ServerContext["sysrowcid"] as IHashObject;
            // The coupon input follows the same currency rule as SetPromoVisible: enabled only
            // when the currency equals the system row's cid.
            Form.CouponInput.IsEnabled = Form.Currency.Value.ToString() == rowcid["cid"].ToString();
        }

        

        protected override void InitlizeIniBill()
        {
            // Opening bills get the base setup plus their own titles and hidden controls; any
            // other bill only loses the Import button.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                //隐藏 载入订单
                Pack.LoadOrder.IsVisible = false;

                //隐藏显示成本开单按钮
                Pack.costSaleCheck.IsVisible = false;
                //隐藏 载入促销单
                Form.PromoBtn.IsVisible = false;
                //隐藏 送货
                Form.IsNeedTransport.IsVisible = false;

                Pack.Grid.Columns["completeqty"].IsVisible = true;
                Form.Title = "期初未结算销售出库单";
                Pack.lblTitle.Text = "期初未结算销售出库单";
                // The &= keeps Import hidden if it already was, and shows it only when the
                // opening-bill import limit also allows it.
                Form.Import.IsVisible &= Limit.LIMIT_INI_BILLS_IMPORT;
                ((XWSelectorColumn)Form.Grid.FindColumn("goodsnumber")).AllowHandInput = true;
                Form.chkLendToSale.IsVisible = false;
                Form.WxGathering.IsVisible = false;
                Form.AlipayGathering.IsVisible = false;
                Form.IsNeedTransport.IsVisible = false;
                ((XWNumberColumn)(Form.Grid.FindColumn("sendedqty"))).IsVisible = false;
                if (SysData.useLanvatoType)
                {
                    Form.NCompleteTotal.IsEnabled = false;
                }
            }
            else
            {
                Form.Import.IsVisible = false;
            }
        }

        public override void doGridCellBeginEdit(Object sender, DataGridCellBeginEditEventArgs e)
        {
            var useposinput = Pack.IsModifyPosBill();
            // Every rule below only sets Cancel to true, except IsClearData, which can reset it to
            // false; cancels made before that call are undone, while later checks still apply.
            if (IsPromoBill())
            {
                SaleBillForm form = this.Form as SaleBillForm;
                DataGrid SaleGrid = sender as DataGrid;
                currentGrid = SaleGrid;
                string propertyName = e.Column.DataField;

                var ischild = false;
                if (e.RowData != null)
                {
                    var isgift = e.RowData as IHashObject;
                    // Gift status is read here as the string "1"; the price rule further down
                    // reads it as the integer 1.
                    ischild = isgift.GetValue<string>("isgift") == "1";
                }

                // goodsnumber is locked for rows whose ifusegoodsnum is "0" or "False".
                if (propertyName == "goodsnumber" && e.RowData != null && (((IHashObject)e.RowData).GetValue<string>("ifusegoodsnum") == "0" || ((IHashObject)e.RowData).GetValue<string>("ifusegoodsnum") == "False"))
                {
                    e.Cancel = true;
                }

                // On non-gift rows goodsnumber is also locked unless a POS bill is being modified
                // or ServerContext marks posbill as true.
                if (propertyName == "goodsnumber" && !ischild && e.RowData != null && !useposinput &&
                    (!ServerContext.VariableExists("posbill") || !Convert.ToBoolean(ServerContext["posbill"])))
                {
                    e.Cancel = true;
                }

                // For a goodsnumber column that is not a text column, having no selected row
                // cancels and returns at once. With Costing 0 the cell is locked only when the
                // grid is read-only; any other Costing value, for example 1, always locks it.
                if (propertyName == "goodsnumber" && SaleGrid.FindColumn(propertyName).GetType().ToString().Contains("TextColumn") == false)
                {
                    if (SaleGrid.SelectedRowData == null)
                    {
                        e.Cancel = true; return;
                    }
                    if (SysData.Costing == 0)
                    {
                        if (SaleGrid.IsReadOnly) e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                var rowData = e.RowData as HashObject;
                // Fields other than usercode, fullname, ktypeid, ktypeid2 and serialsel are locked
                // on rows without a typeid. Gift rows lose their price, amount, discount and tax
                // fields.
                if (!AppUtils.CheckExists(propertyName, "usercode,fullname,ktypeid,ktypeid2,serialsel"))
                {
                    if (rowData == null || !rowData.ContainsKey("typeid") ||
                        (rowData.GetValue<int>("isgift", 0) == 1 && AppUtilsClient.ListContains("curmsaleprice,nsaletotal,nsaleprice,curmdiscountprice,ntotal,curmtaxprice,ntaxtotal,ntaxmoney,total,discounttotal,taxmoney,taxtotal,price,msaleprice,discount,tax", propertyName)))
                    { e.Cancel = true; }
                    // For a row flagged nocostlimit, editing any listed price or amount field is
                    // cancelled, then IsClearData may reopen it after the user confirms.
                    if ((rowData != null) && (rowData.ContainsKey("nocostlimit")) &&
                        ((bool)rowData["nocostlimit"]) && AppUtilsClient.ListContains("curmsaleprice,nsaletotal,nsaleprice,curmdiscountprice,ntotal,curmtaxprice,ntaxtotal,ntaxmoney,total,discounttotal,taxmoney,taxtotal,price,msaleprice", propertyName))
                    { e.Cancel = true; IsClearData(rowData, SaleGrid, e); }
                }
                // Under the audit flag, serial selection needs a row with a non-empty typeid.
                if ((propertyName == "serialsel") && Pack._auditFlag && ((rowData == null) || ((rowData != null) && (string.IsNullOrEmpty(rowData.GetValue<string>("typeid"))))))
                {
                    e.Cancel = true;
                }

                if (propertyName == "cargoid" && !ischild && e.RowData != null)
                    e.Cancel = true;
                // Unit-rate and custom-item locks are applied between the cargoid check and the
                // itemid/base checks, and they use the same event args.
                UnitrateReadonly(e);
                CustomItemsReadOnly(e, SaleGrid);
                if (propertyName == "itemid" && !ischild && e.RowData != null)
                    e.Cancel = true;
                if (propertyName == "base" && !ischild && e.RowData != null)
                    e.Cancel = true;
            }
            else
            {
                // Outside promo bills the base rules apply first; cost-sale mode then also locks
                // every price and amount field.
                base.doGridCellBeginEdit(sender, e);
                if (Form.costSaleCheck.IsChecked && AppUtils.CheckExists(e.Column.DataField, "curmsaleprice,nsaletotal,nsaleprice,discount,curmdiscountprice,ntotal,curmtaxprice,ntaxmoney,ntaxtotal,total,discounttotal,taxmoney,taxtotal"))
                {
                    e.Cancel = true;
                }
            }
            // Coupon rows (non-empty couponcode) lock the listed product, quantity and price
            // fields in both branches above, and the bulk-change rules are then skipped.
            if (e.RowData != null && !string.IsNullOrEmpty(((IHashObject)e.RowData).GetValue<string>("couponcode", "")) && AppUtils.CheckExists(e.Column.DataField, "usercode,fullname,munit,mqty,curmsaleprice,nsaletotal,posqty,nsaleprice,unitrate,qty,nqty,completeqty,ninvoicemoney,invoicemoney,invoiceqty,discount,curmdiscountprice,ntotal,tax,curmtaxprice,ntaxmoney,ntaxtotal,isgift"))
            {
                e.Cancel = true;
            }
            else if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                SaleBillForm form = this.Form as SaleBillForm;
                DataGrid SaleGrid = sender as DataGrid;
                currentGrid = SaleGrid;
                string propertyName = e.Column.DataField;
                HashObject rowdata = e.RowData as HashObject;
                if (rowdata == null)
                    return;

                // In bulk-change mode, rows already balanced for goods lose product, gift, price,
                // discount, tax and total edits, and the method returns.
                if (rowdata.GetValue<int>("balancedforgoods") == 1)
                {
                    if (propertyName == "usercode" || propertyName == "fullname" || propertyName == "isgift" || propertyName == "curmsaleprice" || propertyName == "nsaletotal" || propertyName == "nsaleprice" || propertyName == "curmdiscountprice" || propertyName == "ntotal" || propertyName == "tax" || propertyName == "curmtaxprice" || propertyName == "discount" || propertyName == "ntaxtotal" || propertyName == "total" || propertyName == "discounttotal" || propertyName == "taxtotal")
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Rows called by a sale return lock only usercode and fullname, and only when the
                // QtySaleBack user setting is on.
                if (rowdata.GetValue<int>("calledbysaleback") == 1 && UserConfig.QtySaleBack)
                {
                    if (propertyName == "usercode" || propertyName == "fullname")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        public void NavLoadOrderBill(object sender, EventArgs e)
        {
            // An imgCommand of "1" opens the load-order dialog as if its button were clicked.
            if (PageParams.GetValue<string>("imgCommand", string.Empty) == "1")
            {
                Form.LoadOrder.DoClick();
            }

            // Opening bills opened with a "dr" page parameter import data right away.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }

            Service.getLoadedData(() => { });

            if (!string.IsNullOrEmpty(Form.PromonNames.Text))
            {
                // The promo names box uses its own text as its hint.
                Form.PromonNames.Hint = Form.PromonNames.Text;
            }
            // 如果是pos销售单。则在促销控件已选后该控件不能被更改. pos销售/退货需求
            if (Form.newPosBill.Value.ToString() == "1" && Form.PromoCloseBtn.IsVisible)
            {
                Form.QueryPtype.IsEnabled = false;
            }
        }

        protected override void _initDetailData(IHashObject data)
        {
            base._initDetailData(data);
            HashObject bill = (HashObject)this.Form.DataSource;
            // New detail rows get mqty from the bill's defaultqty only when that string is
            // non-empty, otherwise null. Tax and discount come from the bill, and the cost input
            // flags start at 0 with goodsnumberprice at -1.
            data["mqty"] = !string.IsNullOrEmpty(bill.GetValue<string>("defaultqty")) ? bill.GetValue<decimal?>("defaultqty") : null;
            data["tax"] = bill.GetValue<decimal?>("tax");
            data["discount"] = bill.GetValue<decimal?>("discount");
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);

            // ComputePtypePrice must run before SetCostSaleCheck; in the other order the computed
            // prices would overwrite the zeroed ones.
            ComputePtypePrice(rowData, selectedData);

            SetCostSaleCheck(rowData);
        }

        //设置成本开单填充数据
        private void SetCostSaleCheck(IHashObject rowData)
        {
            // Without cost-sale mode the computed prices stay as they are.
            if (!Form.costSaleCheck.IsChecked)
                return;

            // Every price and amount field goes to 0 and discount to 1. A price of 12.5 from
            // ComputePtypePrice thus becomes 0 before PriceChange recalculates the dependent
            // fields.
            decimal price = 0;
            rowData["price"] = price;
            rowData["costprice"] = price;
            rowData["discountprice"] = price;
            rowData["discounttotal"] = price;
            rowData["taxprice"] = price;
            rowData["taxtotal"] = price;
            rowData["discount"] = 1;

            GridCalcRunner.PriceChange(rowData);
        }

        /// <summary>
        /// (written after its caller, doGridCellBeginEdit, and RepairSendBillAction's same check)
        /// A row that hides its prices (nocostlimit) asks whether to clear its price and amount
        /// data; on OK the row's prices are emptied and the edit goes on, otherwise it stays
        /// cancelled.
        /// </summary>
        private void IsClearData(HashObject rowData, DataGrid grid, DataGridCellBeginEditEventArgs e)
        {
            // If the user declines, Cancel stays true as doGridCellBeginEdit left it.
            if (!Galbenia.Windows.Common.UIUtils.Confirm("是否编辑该行价格信息？点确定会先清空该行价格金额数据再编辑 ！"))
                return;
            // Clearing nocostlimit stops the check in doGridCellBeginEdit from prompting again for
            // this row; the fields emptied are the ones that check covers.
            rowData["nocostlimit"] = false;
            foreach (string field in "curmsaleprice,nsaletotal,nsaleprice,curmdiscountprice,ntotal,curmtaxprice,ntaxtotal,ntaxmoney,total,discounttotal,taxmoney,taxtotal,price,msaleprice".Split(','))
                rowData[field] = null;
            // The changed row is written back to the grid at the edited row's index before the
            // edit is allowed.
            grid.ModifyRowData(e.RowIndex, rowData, true);
            e.Cancel = false;
        }
    }
}
