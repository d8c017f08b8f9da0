/*
 * Drives the client form for an outbound bill of goods sent out: it sets visibility, read-only and
 * enabled state on header controls and the detail grid, fills defaults for new detail rows, and
 * calls the bill service for receivable/payable totals, credit checks, price refresh and imports.
 * Initialize runs first: it wires both selectors' Enter handlers, the form's Loaded event and grid
 * row deletion, and creates the sale price handler from Pack and GridCalcRunner. Form_Loaded,
 * InitlizeIniBill and _refreshUI each derive control state again from the shared ServerContext,
 * PageParams and the hidden grid read-only flag, so a later pass can override an earlier one.
 * Import and load actions are public handlers that pass bill-type codes and template names to
 * inherited helpers.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.PromoForBill;
using System.ComponentModel;
using CarpaClient.Vch.PriceRules;
using Galbenia.Windows;

namespace CarpaClient.Vch {
    //发出商品出库单//
    public partial class SendPtypeBillAction : GoodsBillAction<SendPtypeBillForm, CarpaServer.Vch.Proxy.SendPtypeBillServiceProxy> {
        private static WebServiceSucceedEventHandler s_xx_salepriceFailHandler;

        /// <summary>
        /// Makes the cost-sale check box visible before base.Initialize runs; if FindControl
        /// returns null, that step is skipped.
        /// </summary>
        public override void Initialize() {
            Galbenia.Windows.Controls.CheckBox costSaleCheck = Pack.Form.FindControl<Galbenia.Windows.Controls.CheckBox>("costSaleCheck");
            if (costSaleCheck != null) { costSaleCheck.IsVisible = true; }
            base.Initialize();

            // The flow panel column count is set after base initialization. Both the Btype and
            // Denominated selectors then share doBtypeSelectorEnterPress, which tells them apart
            // by the sender's name.
            new ControlAutoRank((Form)Form).SetFlowPanelColumnCount();
            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = new CarpaClient.Common.AfterSelectorEnterPress(doBtypeSelectorEnterPress);
            ((BaseTypeSelector)Form.Denominated.Selector).AfterEnterPress = new CarpaClient.Common.AfterSelectorEnterPress(doBtypeSelectorEnterPress);

            // The subsite is locked only when a subsite is already chosen, the bill is loaded from
            // a draft, and the server says the subsite may not change; ServerContext must supply
            // IfStypeCanModify as a bool for this cast.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType)
                    && !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true; 
            }
            
            // Quote/inquiry import is hidden once the bill number is anything other than -1, and
            // also when draft query limit 184 is denied; either condition alone hides it.
            if (Form.BillNumberId.Value.ToString() != "-1") Form.LoadQuoteAskBill.IsVisible = false; 
            if (!ClientBillUtils.GetDraftQueryLimit(184)) Form.LoadQuoteAskBill.IsVisible = false;//报价询价
            // doLoadOrder passes the same code 300 when it loads orders.
            if (!ClientBillUtils.GetDraftQueryLimit(300)) Form.LoadOrder.IsVisible = false;//导入订单
            //销售单导入限权
            SetImportLimit(); 

            //是否只有导入销售真货单且导入后不可编辑价格欄位
            IHashObject data = (HashObject)ServerContext["bill"];
            // When the server bill carries cannotmodifyprice, price, total and price type are
            // locked, and the header discount comes from salezekou. That value is also written
            // back under discount in the bill data. If the flag is absent, it defaults to false
            // and everything stays editable.
            if (data.GetValue<bool>("cannotmodifyprice", false)) { 
                Form.Grid.Columns["price"].IsReadOnly = true; 
                Form.Grid.Columns["total"].IsReadOnly = true; 
                Form.PriceType.IsReadOnly = true; 
                Form.Discount.Text = data.GetValue<string>("salezekou");
                Form.Discount.Value = data.GetValue<string>("salezekou");
                data["discount"] = data.GetValue<string>("salezekou");
            }

            // Receivable totals follow the receivable-balance permission and payable totals the
            // payable-balance permission; the combined total needs both.
            Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.ysyftotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.Loaded += new EventHandler(Form_Loaded);
            Form.Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(Grid_RowDeleting);

            // Built from Pack and GridCalcRunner, the same runner SetCostSaleCheck uses to
            // recalculate a row after zeroing its prices.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        /// <summary>
        /// For a draft bill opened outside whole-bill change mode, receivable/payable totals are
        /// refreshed first. Everything after the ifDraft check applies only when ServerContext
        /// reports a draft.
        /// </summary>
        private void Form_Loaded(object sender, EventArgs e) {
            bool ifLoadOldData = (bool?)ServerContext["IsDraftBill"] ?? false;
            string hdnGridReadOnly = Convert.ToString(Form.hdnGridReadOnly.Value); 
            bool gridEdit = hdnGridReadOnly != "1";
            if (ifLoadOldData && !PageParams.GetValue<bool>("isallchange", false)) {
                GetYsYfTotal();
            }

            if (!Convert.ToBoolean(ServerContext["ifDraft"])) return;

            // isom is true only when the value's text is 1. When set, the counterpart, currency
            // and loading/selection tools are locked, and grid columns outside the enable list are
            // disabled.
            bool isom = Form.isom.Value != null && Form.isom.Value.ToString() == "1";
            if (isom) {				
                Form.otherpanel.IsEnabled = false;
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.costSaleCheck.IsVisible = false;

					     Form.Currency.IsReadOnly = true;
					     Form.entryCode.IsVisible = false;
					     Form.LoadOrder.IsVisible = false;
					     Form.ptypeselect.IsVisible = false;
					     Form.LoadDraft.IsVisible = false;
					     (Form.Grid.FindColumn("base") as TextColumn).IsReadOnly = true;
	
					// Array.IndexOf returns -1 for any field not listed here. For example, a price
					// column gets disabled, while a mqty column is left as it was.
					string[] enable = new string[] { "serialsel", "ktypeid", "cargoid", "itemid", "goodsnumber", "mqty", "nqty", "base" };
					foreach (Column column in Form.Grid.Columns) {
						if (Array.IndexOf(enable, column.DataField) < 0) column.IsEnabled = false;
					}
				}

				// isyapi locks the counterpart and currency and hides order and draft loading. It
				// then raises the subsite's change event so that the subsite's change handlers run
				// again for the current value.
				bool isyapi = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
				if (isyapi){ 
					Form.Btype.IsReadOnly = true;
					Form.Denominated.IsReadOnly = true;
					Form.Currency.IsReadOnly = true;
					Form.LoadOrder.IsVisible = false;
					Form.LoadDraft.IsVisible = false;
					Form.Subsite.RaiseChange();
				}
				// Whole-bill change mode (isallchange 1) runs ControlUIWhenModifyPostedBill last,
				// after the draft locks above, so its settings win.
				if (PageParams.GetValue<int>("isallchange", 0) == 1)
					ControlUIWhenModifyPostedBill();
		}

        /// <summary>
        /// Branches on the isini page parameter. With 1, it runs the base initial-bill setup and
        /// shows the cost and invoiced columns as editable. Otherwise it hides the cost columns and
        /// import and makes ninvoicemoneyex read-only. In both branches, the three uninvoiced
        /// columns follow ServerContext flags when the grid is read-only.
        /// </summary>
        protected override void InitlizeIniBill() {
            string hdnGridReadOnly = Convert.ToString(Form.hdnGridReadOnly.Value);
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") {                
                base.InitlizeIniBill();
				            
                Pack.LoadOrder.IsVisible = false;
                Pack.costSaleCheck.IsVisible = false;
                Pack.Grid.Columns["completeqty"].IsVisible = true;
                // The window title and the header label get the same initial-period caption.
                this.Form.Title = "期初未开票发出商品出库单";
                Pack.lblTitle.Text = "期初未开票发出商品出库单";
                
                // Import stays visible only if it already was and the initial-bill import
                // permission is granted.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
           	    (Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;

                Form.ExpressPrint.IsVisible = false;
                Form.btnPrint.IsVisible = false;	
                Form.BillAssistant.IsVisible = false;
                Form.NCompleteTotal.IsVisible =  false;
                Form.Grid.FindColumn("completeqty").IsVisible = false;
                Form.Grid.FindColumn("costprice").IsVisible = true;
                Form.Grid.FindColumn("costtotal").IsVisible = true;
                Form.Grid.FindColumn("invoiceqty").IsReadOnly = false;
                Form.Grid.FindColumn("invoiceqty").IsEnabled = true;
                Form.Grid.FindColumn("invoiceqty").IsVisible = true;
				        Form.Grid.FindColumn("costprice").IsReadOnly = false;
                Form.Grid.FindColumn("costtotal").IsReadOnly = false;
                Form.Grid.FindColumn("costprice").IsEnabled = true;
                Form.Grid.FindColumn("costtotal").IsEnabled = true;
                Form.Grid.FindColumn("uninvoiceqty").IsVisible = false;
                Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = false;
                Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = false;
                Form.Grid.FindColumn("ninvoicemoneyex").IsReadOnly = false;
                Form.Grid.FindColumn("ninvoicemoneyex").IsEnabled = true;
                Form.IsNeedTransport.IsVisible = false;
                // On a read-only grid, the three uninvoiced columns hidden above are shown again
                // according to the server's visibility flags, each of which must be a bool.
                if(hdnGridReadOnly == "1")
                {
                    Form.Grid.FindColumn("uninvoiceqty").IsVisible = (bool)ServerContext["uninvoiceqtyexVisible"];
                    Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = (bool)ServerContext["unninvoicemoneyexVisible"];
                    Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = (bool)ServerContext["uninvoicemoneyexVisible"];
                }
                (Form.Grid.FindColumn("sendedqty") as XWNumberColumn).IsVisible = false;
            } else {
                // Outside initial mode, the uninvoiced columns can appear only on a read-only
                // grid, and only where the server flag allows it.
                if (hdnGridReadOnly == "1")
                {
                    Form.Grid.FindColumn("uninvoiceqty").IsVisible = (bool)ServerContext["uninvoiceqtyexVisible"];
                    Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = (bool)ServerContext["unninvoicemoneyexVisible"];
                    Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = (bool)ServerContext["uninvoicemoneyexVisible"];
                }
                else
                {
                    Form.Grid.FindColumn("uninvoiceqty").IsVisible = false;
                    Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = false;
                    Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = false;
                }
                Form.Grid.FindColumn("costprice").IsVisible = false;
                Form.Grid.FindColumn("costtotal").IsVisible = false;
                Form.Import.IsVisible = false;
                Form.Grid.FindColumn("ninvoicemoneyex").IsReadOnly = true; //期初未开票发出商品出库
            }
        }

        /// <summary>
        /// Clearing isom after reload makes the isom checks in Form_Loaded and
        /// Grid_SelectedRowDeleting see null, so the bill is treated as not isom.
        /// </summary>
        public override void ReLoadTakeWithResult(IHashObject data, IHashObject result) {
            base.ReLoadTakeWithResult(data, result);
			      Form.isom.Value = null;
        }

        /// <summary>
        /// Cancels deletion of the selected rows when isom's text is 1.
        /// </summary>
        private void Grid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e) {
            if (Form.isom.Value != null && Form.isom.Value.ToString() == "1") e.Cancel = true;
        }

        /// <summary>
        /// After the base refresh, the footer replacement text on the total, tax total and discount
        /// total columns is cleared.
        /// </summary>
        public override void _doRefresh() {
            base._doRefresh();
            SendPtypeBillForm form = Form;
            Galbenia.Windows.Controls.DataGrid grid = form.Grid;
            grid.FindColumn("total").FooterReplaceText = null;
            grid.FindColumn("taxtotal").FooterReplaceText = null;
            grid.FindColumn("discounttotal").FooterReplaceText = null;
        }

        /// <summary>
        /// Base runs first, then this may cancel the edit. With cost-sale checked, any data field
        /// in the comma-separated price, discount, tax and total list is blocked.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
            base.doGridCellBeginEdit(sender, e);

            if (Form.costSaleCheck.IsChecked && AppUtils.CheckExists(e.Column.DataField, "curmsaleprice,nsaletotal,nsaleprice,discount,curmdiscountprice,ntotal,curmtaxprice,ntaxmoney,ntaxtotal,total,discounttotal,taxmoney,taxtotal")) {
                e.Cancel = true;
            }

            if (e.RowData != null) {
                // In whole-bill change mode, rows created from a sale receipt, buy receipt or
                // send-back bill cannot edit usercode or fullname; currentGrid is set to the
                // sender grid before that check.
                if(PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    Form form = Form;
                    Galbenia.Windows.Controls.DataGrid m_Grid = (Galbenia.Windows.Controls.DataGrid)sender;
                    currentGrid = m_Grid;
                    string dataField = e.Column.DataField;
                    IHashObject data = (HashObject)e.RowData;
                    if (data == null) return;
                    if ((data.GetValue<int>("calledbysalereceipt") == 1) ||
                        (data.GetValue<int>("calledbybuyreceipt") == 1) ||
                        (data.GetValue<int>("calledbysendbackbill") == 1))
                    {
                        if (dataField == "usercode" || dataField == "fullname")
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // Gift rows (isgift 1) cannot edit ninvoicemoneyex; splitting on commas lets the
                // string list several fields.
                if ((e.RowData as IHashObject).GetValue<int>("isgift", 0) == 1) {
                    string s = "ninvoicemoneyex";
                    string[] cantEdits = s.Split(',');
                    foreach (string s1 in cantEdits) {
                        if (e.Column.DataField.Equals(s1)) {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts on page parameters after navigation: imgCommand 1 clicks LoadOrder, and an initial
        /// bill (isini 1) with a dr key starts the initial-data import. getLoadedData is then
        /// called in every case with an empty callback.
        /// </summary>
        public void NavLoadOrderBill(object sender, EventArgs e) { 
            if(PageParams.GetValue<string>("imgCommand", string.Empty) == "1"){
                Form.LoadOrder.DoClick();
            }
            if(PageParams.ContainsKey("isini") &&
                PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
            //会根据session 修改加载的草稿单据，必须加，不然可能会串单打印
            Service.getLoadedData(() => { });
        }

        /// <summary>
        /// After the base defaults, a new row copies tax and discount from the form's data source,
        /// which must be a HashObject. mqty takes defaultqty only when that value is non-empty:
        /// defaultqty 2 gives mqty 2, while an empty one leaves it null. goodsnumberprice starts at
        /// -1, and both cost flags start at 0.
        /// </summary>
        protected override void _initDetailData(IHashObject data) {
            base._initDetailData(data);
			HashObject form = Form.DataSource as HashObject;
            data["mqty"] = string.IsNullOrEmpty(form.GetValue<string>("defaultqty"))? null: form.GetValue<decimal?>("defaultqty");
            data["tax"] = form.GetValue<decimal?>("tax");
            data["discount"] = form.GetValue<decimal?>("discount");
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }

        /// <summary>
        /// Base fills the row, prices are then computed from the selection, and cost-sale zeroing
        /// runs last so it overrides any computed price.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData) {
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
            SetCostSaleCheck(rowData);
        }

        /// <summary>
        /// With cost-sale checked, every price and total on the row is zeroed and discount is set
        /// to 1; PriceChange then recalculates dependent fields from these values. When unchecked,
        /// the row is untouched.
        /// </summary>
        private void SetCostSaleCheck(IHashObject rowData) {
            if (!Form.costSaleCheck.IsChecked) {
                return;
            }

            decimal zero = 0;
            rowData["price"] = zero;
            rowData["costprice"] = zero;
            rowData["discountprice"] = zero;
            rowData["discounttotal"] = zero;
            rowData["taxprice"] = zero;
            rowData["taxtotal"] = zero;
            rowData["discount"] = 1;

            GridCalcRunner.PriceChange(rowData);
        }

        /// <summary>
        /// The grid is editable unless the hidden grid flag is 1, but whole-bill change mode forces
        /// it editable. Example: flag 1 with isallchange 0 gives a read-only grid with close
        /// enabled and audit shown; flag 1 with isallchange 1 enables editing and disables close.
        /// </summary>
        public override void _refreshUI() {
            base._refreshUI();

            SendPtypeBillForm form = Form;

			string hdnGridReadOnly = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool editable = hdnGridReadOnly != "1";
			if (PageParams.GetValue<int>("isallchange", 0) == 1)
			{
				editable = true;
			}
            IControl[] controls = new IControl[] { 
                form.Tax, form.Discount, 
				form.PriceType, form.Denominated, form.Currency, 
				form.ExchangeRate, form.BillDate, form.BillCode, 
                form.Employee, form.Subsite, form.Department, form.Btype,
				form.Stock, form.AlertDay, form.Explain, form.Comment,
                form.WayBillcode, form.GoodsNumber, form.PackWay, form.Tel, form.edAddress,
                form.ShowHeadDetail, form.UserCodeOrFullName, form.QueryFilter,
				form.QueryPtype, form.btnSendMessage1, form.ArlimitQuery, form.LoadAuditBill,
                form.LoadOrder, form.LoadDraft,  form.VaildataDraft, form.VaildataSave, form.btnClose, 
				form.contrastMenu, form.Contrast, form.entryCode, form.ImportBill, form.PriceAdjust,form.LoadQuoteAskBill,
                form.btnImport, form.PriceAdjust, form.Currency, form.NCompleteTotal, form.IfInvoice, form.RefreashAccountQty, form.btnImport,
                form.ProduceModel, form.costSaleCheck, form.warehouseoutday,  form.linkAddr, form.linkMan, form.linkTel,form.IsNeedTransport};
        
			// BatchEnabled applies editable to every listed control; the lines after it override
			// individual controls, so they must stay after this call.
			BatchEnabled(controls, editable);
			// The all-discount button needs edit mode plus an advanced or agricultural grid type.
			form.btnAllDiscount.IsEnabled = editable && (UserConfig.Gridtype == GridType.Advance || UserConfig.Gridtype == GridType.Agricultural);
			form.btnClose.IsEnabled = !editable;
			form.Grid.IsReadOnly = !editable;
            form.auditBill.IsVisible = !editable;

            // Cost-sale can be toggled only with the sale cost permission; while it is checked,
            // the header discount stays disabled even in edit mode.
            if (Limit.LIMIT_SALE_COST) form.costSaleCheck.IsEnabled = editable; else form.costSaleCheck.IsEnabled = false;
            if (form.costSaleCheck.IsChecked) form.Discount.IsEnabled = false; else form.Discount.IsEnabled = editable;
            form.PtypeCostPrice.IsVisible = false;
            ifShowed = false;

            // Currency is editable only in edit mode with foreign currency on. The bill query
            // button needs a bill number other than -1 and the bill-check permission, and
            // BillNumberId must hold an int for the cast.
            form.Currency.IsEnabled = editable && SysData.IsForeignCurrency;//多币制锁定 
            Form.btnQueryBill.IsVisible = (int)Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            if (hdnGridReadOnly == "1")
            {
                Form.Grid.FindColumn("uninvoiceqty").IsVisible = (bool)ServerContext["uninvoiceqtyexVisible"];
                Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = (bool)ServerContext["unninvoicemoneyexVisible"];
                Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = (bool)ServerContext["uninvoicemoneyexVisible"];
            }
            // Rate visibility is updated only in edit mode, and whole-bill change mode applies its
            // own UI rules after everything else.
            if(editable)
                RateVisible();
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                
                ControlUIWhenModifyPostedBill();
            }
        }

        /// <summary>
        /// A null result is ignored; if the sender is named denominated, in any letter case, the
        /// record is handled as the denominated unit.
        /// </summary>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result) {
            if (result == null) return;
            SetReadOnlyVal(result, ((sender as XWSelectorEdit).Name.ToLower() == "denominated"));
        }
        /// <summary>
        /// Applies the selected BK record like an Enter press, then refreshes the
        /// receivable/payable totals.
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e) {
            BKTypeSelector bkSelector = (sender as XWSelectorEdit).Selector as BKTypeSelector;
            IHashObject data = (IHashObject)bkSelector.SelectedData;
            SetReadOnlyVal(data, ((e.Edit).Name.ToLower()=="denominated"));
            GetYsYfTotal();
        }

        /// <summary>
        /// With no denominated unit, every total shows 0.00 and the data source is left unchanged.
        /// Otherwise the service returns totals for the unit and subsite, each formatted to two
        /// decimals (1234.5 shows as 1234.50), or zeros if the result is null, and the shown text
        /// is also stored in the form data source.
        /// </summary>
        public void ShowYFYSTotal()
        {
            string BSeries = string.Empty;
            string StypeID = string.Empty;
            // Concatenating with an empty string turns null into an empty string, so BSeries is
            // empty when no unit is chosen.
            BSeries = ((Form.Denominated.Value ?? "") + "").ToString();
            StypeID = ((Form.Subsite.Value ?? "") + "").ToString();
            if(BSeries == "")
            {
                Form.yftotal.Text = "0.00";
                Form.ystotal.Text = "0.00";
                Form.ysyftotal.Text = "0.00";
            }
            else
            {
                IHashObject result = Service.GetYSYFTotal(BSeries, StypeID);
                if (result != null)
                {
                    Form.yftotal.Text = result.GetValue<decimal>("billyftotal").ToString("f2");
                    Form.ystotal.Text = result.GetValue<decimal>("billystotal").ToString("f2");
                    Form.ysyftotal.Text = result.GetValue<decimal>("billysyftotal").ToString("f2");
                }
                else
                {
                    Form.yftotal.Text = "0.00";
                    Form.ystotal.Text = "0.00";
                    Form.ysyftotal.Text = "0.00";
                }
                (Form.DataSource as IHashObject)["billyftotal"] = Form.yftotal.Text;
                (Form.DataSource as IHashObject)["billystotal"] = Form.ystotal.Text;
                (Form.DataSource as IHashObject)["billysyftotal"] = Form.ysyftotal.Text;
            }
        }

        //判断客户超出授信额度
        public void JudgeCredit()
        {
            // Without a denominated unit it returns silently. A service result of 1 shows the
            // credit-limit message, and any other value shows nothing.
            string BSeries = string.Empty;
            string StypeID = string.Empty;
            BSeries = ((Form.Denominated.Value ?? "") + "").ToString();
            StypeID = ((Form.Subsite.Value ?? "") + "").ToString();
            if (BSeries == "")
            {
                return;
            }
            else
            {
                int iReturn = Service.JudgeCredit(BSeries, StypeID);
                if (iReturn == 1)
                {
                    UIUtils.ShowMessage("该结算单位已达到或超过所设置的信用额度！");
                }
            }
        }

        /// <summary>
        /// Sets the price read-only state and counterpart extras from the chosen record; if that
        /// record carries cannotmodifyprice, grid prices are fetched again from the service.
        /// </summary>
        private void SetReadOnlyVal(IHashObject result, bool isdenominated) {
            SetPriceReadOnly(result);
            SetBtypeAppend(result, isdenominated);
            if (result.GetValue<bool>("cannotmodifyprice", false)) {
				UpdatePrice();
            }
        }
		/// <summary>
		/// Does nothing when the grid is empty or no price type is chosen. Otherwise the grid rows
		/// and the price type name go to GetPrice, and the list returned in the callback replaces
		/// the grid's data source.
		/// </summary>
		private void UpdatePrice() {
			IList list = Form.Grid.SaveData();
			if (list == null || list.Count == 0) return;
			
			if (Form.PriceType.Value == null) return;

			string priceType = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
			Service.GetPrice(list, priceType, (IList Datasource) => { Form.Grid.DataSource = Datasource; });
		}

        /// <summary>
        /// 期初单据导入(SaleBillAction.ImportData；模板名随 SendBackBillAction.ImportData 的期初未开票发出商品退货单)
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            // NavLoadOrderBill also calls this for isini bills that carry a dr parameter.
            ImportIniData("期初未开票发出商品出库单导入模板.xml");
        }

        /// <summary>
        /// 导入单据明细(SaleOrderBillAction.doImportBill 的来源单据参数)
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            // Passes the current subsite, the sale flag as the string 1 and isservice true;
            // imported details go into Form.Grid.
            IHashObject para = new HashObject();
            para["stypeid"] = Form.Subsite.Value;
            para["issale"] = "1";
            para["isservice"] = true;
            ImportBillDetails(Form.Grid, para);
        }

        /// <summary>
        /// 明细导入(SendBackBillAction.doImport；模板为 DraftBillCxAction 配给本单据类型402的，取价字段同 SendPtypeBillAction.UpdatePrice)
        /// </summary>
        public void doImport(object sender, EventArgs e)
        {
            // Passes bill type 402 and the detail template; the price type name is empty when none
            // is chosen, and otherwise converted the same way as in UpdatePrice.
            ImportSaleDetails("402", "发出商品出库单导入模板.xml", Form.PriceType.Value == null ? string.Empty : AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value)));
        }

        /// <summary>
        /// 导入订单(SaleBillAction.doLoadOrder；Initialize 以销售订单300的查询权限显示 LoadOrder)
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            // Loads sale orders under code 300, the code Initialize checks before showing
            // LoadOrder, for the current bill type.
            LoadSaleOrders("300", (int)Pack.BillType);
        }
    }
}
