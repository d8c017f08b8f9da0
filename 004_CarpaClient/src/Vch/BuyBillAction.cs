/*
 * Runs the page for an inbound purchase bill. It builds the form from a GAML layout and wires grid
 * and selector events in Initialize. Each time _refreshUI runs, it works out again which header
 * controls, menus and grid columns can be edited, mostly from the hidden hdnGridReadOnly flag and
 * the page parameters isini and isallchange. Rows reach the grid by loading purchase orders, quote
 * bills or borrow bills, through a bill-import popup, or through a template import; the order,
 * quote and bill-import routes bind a new bill hash to Form.DataSource and then call
 * doSetRelaceText to mask amounts when the data carries nocostlimit. Service proxy calls fetch
 * stock cargo, prices, payables and order existence, and the overrides add header checks for
 * saving and a check that order references in the details still exist.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.ImportOCX;
using CarpaClient.Common;
using CarpaClient.QP.Stat;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Plug;
using CarpaClient.Vch.Extensions;
using CarpaClient.Serial;
namespace CarpaClient.Vch
{
	/// <summary>
	/// 采购入库单。
	/// </summary>
	public class BuyBillAction : GoodsBillAction<BuyBillForm, CarpaServer.Vch.Proxy.BuyBillServiceProxy>
	{
		#region 标识

		/// <summary>
		/// 是否重新计算金三角
		/// </summary>
		private bool replaytext = false;

        /// <summary>
        /// Set to true while the order-load callback in doLoadOrder fills the bill and reset to
        /// false at its end. doBuyKtypeChange reads it to skip ChangeGridKtype, so rows loaded from
        /// an order keep their own stock instead of being overwritten by the header stock while the
        /// load is running.
        /// </summary>
        private bool IsLoadOrder = false;

        #endregion

        #region 构造函数

        /// <summary>
        /// Hands the already built form to the base class. The parameterless constructor below
        /// relies on CreateForm instead.
        /// </summary>
        public BuyBillAction(BuyBillForm form) : base(form)
        {
        }

        public BuyBillAction()
        {
            
        }

        #endregion

        #region overrides

        protected override BuyBillForm CreateForm()
        {
            // The layout file defines the controls that the Form properties in this class refer
            // to, so a control renamed there must also be renamed here.
            return GamlReader.LoadForm<BuyBillForm>("Vch/BuyBill.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, and the hookups that follow add to it. They add a guard
            // on the grid's selected-row delete, a guard on the delete column's click (both cancel
            // when canDeleteColumn is false), Enter-key handlers on the Btype and Denominated
            // selectors that fill payment terms, and a focus handler on TotalInmoney.
            base.Initialize();

            ((Galbenia.Windows.Controls.DataGrid)base.Form.Grid).SelectedRowDeleting += Grid_SelectedRowDeleting;

            ((Galbenia.Windows.Controls.RowDeleteColumn)(object)((Galbenia.Windows.Controls.DataGrid)base.Form.Grid).FindColumn("deleteColumn")).Click += SaleOrderBillAction_Click;

            ((Galbenia.Windows.Controls.BaseTypeSelector)(object)base.Form.Btype.Selector).AfterEnterPress = new CarpaClient.Common.AfterSelectorEnterPress(doBtypeSelectorEnterPress);
            ((Galbenia.Windows.Controls.BaseTypeSelector)(object)base.Form.Denominated.Selector).AfterEnterPress = new CarpaClient.Common.AfterSelectorEnterPress(doBtypeSelectorEnterPress);

            (base.Form.TotalInmoney as Control).GotFocus += noCostEditFocus;
            // Subsite becomes read-only only when all three hold: it already has a value, the bill
            // type counts as a loaded draft, and the server context says the branch may not be
            // changed. The cast to bool expects IfStypeCanModify to be present in the context.
            if (!string.IsNullOrEmpty(Convert.ToString(((Galbenia.Windows.Controls.EditControl)base.Form.Subsite).Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)((GamlContext)base.ServerContext)["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
            }

            SetImportLimit();

            // Each load menu is hidden when GetDraftQueryLimit returns false for the number
            // passed. The quote-bill menu is checked against 185, and the order menu against 301,
            // which is also the billType doLoadOrder sends to its popup.
            if (!ClientBillUtils.GetDraftQueryLimit(185))
                base.Form.LoadQuoteAskBill.IsVisible = false;

            if (!ClientBillUtils.GetDraftQueryLimit(301))
                base.Form.LoadOrder.IsVisible = false;

            ((Galbenia.Windows.Controls.DataGrid)base.Form.Grid).RowDeleting += Grid_RowDeleting;

            // Raising the change once at start-up runs whatever logic is bound to the checkbox
            // with its initial state, so the dependent buttons match it before the user touches
            // anything.
            base.Form.chkBorrowToBuy.RaiseChange();

            // The price handler is built from the form pack and the same GridCalcRunner that the
            // grid uses, so the price rules write into the same row calculations.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, this.GridCalcRunner);

            // A missing IsDraftBill entry counts as false through the null-coalescing operator.
            // Drafts opened with isallchange set skip the payable/receivable lookup at start-up.
            if ((bool)(((GamlContext)base.ServerContext)["IsDraftBill"] ?? false) && !base.PageParams.GetValue<bool>("isallchange", false))
            {
                GetYsYfTotal();
            }
            // The receivable labels follow the receivable-balance permission and the payable
            // labels follow the payable-balance permission. The combined ysyftotal label needs
            // both permissions.
            base.Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            base.Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            base.Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            base.Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            base.Form.ysyftotal.IsVisible = (Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL);
        }

        /// <summary>
        /// 初始化期初未结算入库单
        /// </summary>
        protected override void InitlizeIniBill()
        {
            // Opening-balance mode is signalled only by the page parameter isini equal to "1". Any
            // other value or a missing key leaves the normal bill layout untouched.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")//isini为必须存在
            {
                // The base opening-bill setup runs first, and the adjustments below override parts
                // of it for purchases: order loading and borrow-to-buy are hidden, and the
                // completed-quantity column is shown.
                base.InitlizeIniBill();
                base.Form.LoadOrder.IsVisible = false;
                Pack.Grid.Columns["completeqty"].IsVisible = true;
                base.Form.Title = "期初未结算采购入库单";
                Pack.lblTitle.Text = "期初未结算采购入库单";
                // Import stays visible only if it was already visible and the user also has
                // permission to import opening bills. This line can hide the button but never
                // shows it.
                base.Form.Import.IsVisible = base.Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                base.Form.chkBorrowToBuy.IsVisible = false;
            }
        }
        /// <summary>
        /// Handles navigation into the page. It can click LoadOrder for an image command, start the
        /// opening-bill import, and lock the partner and currency for drafts flagged through
        /// isyapi.
        /// </summary>
        public void NavLoadOrderBill(object sender, EventArgs e)
        {
            // With imgCommand "1" the page opens the order-load popup at once by simulating a
            // click, which goes through the same path as a user click.
            if (PageParams.GetValue<string>("imgCommand", string.Empty) == "1")
            {
                base.Form.LoadOrder.DoClick();
            }

            // The import starts only for opening bills when the dr key is present; its value is
            // not read.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                //执行导入
                ImportData(sender, e);
            }

            // The empty callback means nothing on this page uses the data this call returns.
            Service.getLoadedData(delegate { });


            // Convert.ToBoolean turns a missing or null ifDraft entry into false, so non-draft
            // pages return here and keep the partner fields editable.
            if (!Convert.ToBoolean(((GamlContext)base.ServerContext)["ifDraft"]))
                return;

            // The flag counts as set only when isyapi holds a value whose text is exactly "1".
            bool a = (base.Form.isyapi.Value != null && base.Form.isyapi.Value.ToString() == "1");

            if (a)
            {
                // For such drafts the partner, the denominated partner and the currency become
                // read-only, the draft loader is hidden, and a change is raised on Subsite so its
                // dependent logic runs with the locked state.
                base.Form.Btype.IsReadOnly = true;
                base.Form.Denominated.IsReadOnly = true;
                base.Form.Currency.IsReadOnly = true;
                base.Form.LoadDraft.IsVisible = false;
                ((Galbenia.Windows.Controls.EditBase)base.Form.Subsite).RaiseChange();
            }
        }

        /// <summary>
        /// Fills a fresh detail row with defaults; doImportBill and doLoadAskBill merge incoming
        /// rows onto it. Tax and discount come from the bill header, while orderid -1 marks a row
        /// with no source order, and CheckOrderBillIsExists skips such rows when it checks order
        /// references.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            HashObject formData = (HashObject)(object)base.Form.DataSource;
            ((IDictionary<string, object>)data)["tax"] = formData.GetValue<decimal?>("tax");
            ((IDictionary<string, object>)data)["discount"] = formData.GetValue<decimal?>("discount");
            ((IDictionary<string, object>)data)["orderid"] = -1;
            ((IDictionary<string, object>)data)["isunittwo"] = 0;
            ((IDictionary<string, object>)data)["unitrate"] = "";
            ((IDictionary<string, object>)data)["ifserial"] = 0;
            ((IDictionary<string, object>)data)["serial"] = "";
            ((IDictionary<string, object>)data)["unitone"] = "";
            ((IDictionary<string, object>)data)["unittwo"] = "";
            ((IDictionary<string, object>)data)["inputcostprice"] = 0;
            ((IDictionary<string, object>)data)["goodsnumberprice"] = -1;
            ((IDictionary<string, object>)data)["handzerocost"] = 0;

        }

        /// <summary>
        /// The base fill copies the selected product into the row first, and only then is the
        /// purchase price computed, because the price depends on the product data just written.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }

        public override void _refreshUI()
        {
            BuyBillForm form = base.Form;

            // A hidden value of "1" marks a read-only bill. Despite its name, Grid_IsReadOnly is
            // true when the bill may be edited, and isallchange = 1 forces it to true. .ToString()
            // requires the hidden field to hold a value.
            string gridtype = ((object)form.hdnGridReadOnly.Value).ToString();
            bool Grid_IsReadOnly = (gridtype != "1");
            if(base.PageParams.GetValue<int>("isallchange", 0)==1)
            {
                Grid_IsReadOnly = true;
            }

            // These header controls and menu items share one flag through BatchEnabled. Adding a
            // control here puts it under that rule, while controls needing a different rule are
            // set one by one after the batch call.
            IControl[] controls = new IControl[]{
				form.Tax,
				form.Discount,
				form.PriceType,
				form.BillDate,
				form.BillCode,
				form.Employee,
				form.Subsite,
				form.Department,
				form.Btype,
				form.Stock,
				form.AlertDay,
				form.Explain,
				form.Comment,
                form.ShowHeadDetail,
				form.Atype,
				form.Preference,
				form.TotalInmoney,
				form.UserCodeOrFullName,
				form.QueryFilter,
				form.QueryPtype,
				form.btnSendMessage,
				form.LoadAuditBill,
				form.LoadOrder,
				form.LoadDraft,
				form.VaildataDraft,
				form.VaildataSave,
				form.contrastMenu,
				form.Contrast,
				form.entryCode,
				form.ImportBill,
				form.btnImport,
				form.LoadQuoteAskBill,
				form.PriceAdjust,
				form.Denominated,
				form.Currency,
				form.ShowAllDiscount,
				form.chkBorrowToBuy,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
				form.IfInvoice,
				form.RefreashAccountQty,
                form.NChargeOffTotal,
                form.StockInDeadline
            };
            //再批量进行启用和禁用
            BatchEnabled(controls, Grid_IsReadOnly);

            //对上面没有设置的 再分别设置
            form.btnAllDiscount.IsEnabled = Grid_IsReadOnly && (UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4);
            // Because the flag means editable, the grid's IsReadOnly and the audit button's
            // visibility take its negation. Close and Subsite follow the same inverse rule.
            form.btnClose.IsEnabled = !Grid_IsReadOnly;
            form.Grid.IsReadOnly = !Grid_IsReadOnly;
            ((Galbenia.Windows.Controls.TextEditBase)base.Form.Subsite).IsReadOnly = !Grid_IsReadOnly;
            form.auditBill.IsVisible = !Grid_IsReadOnly;
            form.MultAtypeSelect.IsEnabled = true;
            // Without the borrow-to-buy permission the checkbox is disabled whatever the batch
            // call did. Further down, a disabled checkbox also hides the LoadOldBorrow button.
            if (!Limit.LIMIT_BUYLOADORDER_ALLOWEDTOBORROWTOBUY)
            {
                form.chkBorrowToBuy.IsEnabled = false;
            }
            // The draft marker is read from the server-side bill snapshot rather than from the
            // form, so edits made on the page do not change it.
            IHashObject formData = ((GamlContext)base.ServerContext)["bill"] as IHashObject;
            int indexdraft = formData.GetValue<int>("draft");
            var frombillnumberid = base.Form.frombillnumberid.Value;
            base.Form.Grid.AllowXiWa = true;
            // Only a draft whose frombillnumberid is non-empty and not "0" counts as generated
            // from another bill. For those, ContorlenableAutoCreateBill turns AllowXiWa back off
            // and applies the edit permission.
            if (indexdraft == 1 && frombillnumberid != null && !string.IsNullOrEmpty(frombillnumberid.ToString()) && frombillnumberid.ToString() != "0")
            {
                ContorlenableAutoCreateBill(frombillnumberid.ToString());
            }
            // This makes a service call on every refresh to ask whether the branch may still
            // change. Opening bills (isini "1") are excluded, so their branch stays editable.
            if (BillTypeExt.isLoadBillDraft((BillType)base.Form.BillType.Value) && !base.Service.IfStypeCanModify(base.Form.BillNumberId.Value.ToString(), Pack.BillTypeEdit.Value.ToString()) && PageParams.GetValue<string>("isini") != "1")
            {
                Pack.Subsite.IsReadOnly = true;
            }
            // The query button appears only for a bill that already has a number (BillNumberId not
            // -1) and only with the bill-check permission. The cast expects BillNumberId to hold
            // an int.
            base.Form.btnQueryBill.IsVisible = ((int)(base.Form.BillNumberId.Value)) != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            // With borrow-to-buy unchecked, order loading replaces the old-borrow button, except
            // in opening-bill mode where both stay hidden. doBorrowToBuyChecked keeps the same
            // rule when the checkbox changes.
            if (!base.Form.chkBorrowToBuy.IsChecked)
            {
                base.Form.LoadOldBorrow.IsVisible = false;
                base.Form.LoadOrder.IsVisible = true;
                if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
                {
                    base.Form.LoadOrder.IsVisible = false;
                }
            }

            if (!base.Form.chkBorrowToBuy.IsEnabled)
            {
                base.Form.LoadOldBorrow.IsVisible = false;
            }
            // Exchange-rate controls are only refreshed while the bill can be edited.
            if (Grid_IsReadOnly)
                RateVisible();

            // In posted-bill modification mode the grid was forced editable above, and this call
            // then narrows what may change.
            if (base.PageParams.GetValue<int>("isallchange", 0) == 1)
                ControlUIWhenModifyPostedBill();

            // Opening-bill settings are applied again at the end so they win over the visibility
            // changes made earlier in this refresh.
            InitlizeIniBill();

            Extensions.GoodsBillExtension.UIControlBillIsLendToNormal(this, base.Form.DataSource as IHashObject);

            // A bill tied to an order keeps its branch fixed. The explicit true check treats a
            // null value as no order.
            if (base.Form.HasOrderId.Value != null && (bool)base.Form.HasOrderId.Value == true)
            {
                base.Form.Subsite.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Clears the "****" masks that doSetRelaceText and NoCostLimit place on the totals before
        /// the form is refreshed.
        /// </summary>
        public override void _doRefresh()
        {            
            BuyBillForm form = base.Form;
            // Only AfterPreference and TotalInmoney lose their mask here, and TotalInmoney is made
            // editable again.
            form.AfterPreference.ReplaceText = null;
            form.TotalInmoney.ReplaceText = null;
            form.AfterPreference.ReplaceText = null;
            form.TotalInmoney.IsReadOnly = false;

            DataGrid grid = (DataGrid)form.Grid;
            // Only these three footers are reset; the other column footers masked in
            // doSetRelaceText keep their replace text.
            grid.FindColumn("total").FooterReplaceText = null;
            grid.FindColumn("taxtotal").FooterReplaceText = null;
            grid.FindColumn("discounttotal").FooterReplaceText = null;


        }
        #endregion

        #region 事件

        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // A selector that closes without a choice passes null, and nothing changes then.
            if (result == null) return;

            // The control's name decides whether the partner's own payment days (the Denominated
            // selector) or the standard payment days (the Btype selector) are used.
            SetBtypeAppend(result, (sender as XWSelectorEdit).Name.ToLower() == "denominated");
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Unlike the Enter-key path, a mouse selection also refreshes the payable/receivable
            // totals afterwards.
            BGTypeSelector selector = (BGTypeSelector)(object)(((XWSelectorEdit)sender).Selector);
            IHashObject result = (IHashObject)(object)selector.SelectedData;
            SetBtypeAppend(result, ((System.Windows.FrameworkElement)((SelectorEventArgs)e).Edit).Name.ToLower() == "denominated");
            //重新获得应收应付金额
            GetYsYfTotal();
        }

        /// <summary>
        /// 设置往来单位账期及折扣相关
        /// </summary>
        /// <param name="result"></param>
        /// <param name="isdenominated"></param>
        private void SetBtypeAppend(IHashObject result, bool isdenominated)
        {
            // Writes every derived value both to the edit control and to the form's data source
            // under the control's DataField, so the two stay in step without a rebind.
            IHashObject formData = (IHashObject)(object)Pack.Form.DataSource;
            //付款天数
            string fieldname = "paymentltime";
            // The Denominated selector reads selfpaymentltime and the Btype selector reads
            // paymentltime; the rest of the logic is the same.
            if (isdenominated) fieldname = "selfpaymentltime";
            Galbenia.Windows.Controls.DateLimitEdit alertDayEdit = base.Form.AlertDay;


            //付款天数，当账期为非9999的时候 需要设置付款天数 账期为9999时 需要清空付款天数
            if (!(result.GetValue<int>(fieldname) == 9999))
            {
                // Example: a partner with 30 payment days sets both AlertDay and its data field to
                // 30.
                alertDayEdit.Value = result.GetValue<int>(fieldname);
                formData[alertDayEdit.DataField] = result.GetValue<int>(fieldname);
            }
            else
            {
                alertDayEdit.Value = null;
                formData[alertDayEdit.DataField] = null;
            }

            // A month-day due date overrides the plain payment days. Example: bill on day 20, due
            // on day 10, and the bill's month has 30 days: 30 - 20 + 10 = 20 days. A bill on day
            // 5 with due day 10 gives 10 - 5 = 5 days.
            if (result.GetValue<int>("chkfkmonthday") == 1)
            {
                if (base.Form.BillDate.Value != null)
                {
                    // The bill date is parsed from its text form, so it must be in a format the
                    // current culture accepts.
                    DateTime fkdate = DateTime.Parse(base.Form.BillDate.Value.ToString());
                    // A due day equal to the bill day gives 0 days; for example, a bill on day 10
                    // with due day 10 stores 0.
                    if (fkdate.Day <= result.GetValue<int>("fkmonthday"))
                    {
                        alertDayEdit.Value = result.GetValue<int>("fkmonthday") - fkdate.Day;
                        formData[alertDayEdit.DataField] = result.GetValue<int>("fkmonthday") - fkdate.Day;
                    }
                    else
                    {

                        // The month length is taken from the bill date.
                        int monthdays = System.DateTime.DaysInMonth(fkdate.Year, fkdate.Month);
                        alertDayEdit.Value = monthdays - fkdate.Day + result.GetValue<int>("fkmonthday");
                        formData[alertDayEdit.DataField] = monthdays - fkdate.Day + result.GetValue<int>("fkmonthday");
                    }
                }

            }

            // The denominated partner only affects payment days. The discount and the price type
            // below are taken only from the trading partner (Btype).
            if (isdenominated) return;

            Galbenia.Windows.Controls.NumberEdit discountEdit = base.Form.Discount;
            // The partner's purchase discount is applied only when it is non-zero and the grid
            // type is "2" or "4". The data source is updated first, then the rows are recalculated
            // with the new discount, then the edit control shows it.
            if (!AppUtils.IsNullOrZero((decimal?)result["buyzekou"]) && (formData["gridtype"].ToString() == "2" || formData["gridtype"].ToString() == "4"))//采购进货折扣
            {
                formData[discountEdit.DataField] = result["buyzekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));
                discountEdit.Value = result["buyzekou"];

            }
            Galbenia.Windows.Controls.DropDownEdit priceTypeEdit = Pack.PriceType;
            // A buyprice of "0" or a missing buyprice leaves the price type unchanged.
            if (result.ContainsKey("buyprice") && result.GetValue<string>("buyprice", "0") != "0")
            {
                bool isSet = true;
                // The loop does not stop at a match, so every list item is compared. isSet ends
                // false when some item matches, or when the partner's value is the padded zero
                // string.
                for (int i = 0, count = priceTypeEdit.ItemCount; i < count; i++)
                {
                    ListItem item = priceTypeEdit.Items[i];
                    if (item.Value.ToString() == result["buyprice"].ToString())
                    {
                        priceTypeEdit.Value = result["buyprice"];
                        isSet = false;
                    }
                    else if (result["buyprice"].ToString() == "0.0000000000")
                    {
                        isSet = false;
                    }
                }
                // The alert appears only when no price-type item matched. The partner's price type
                // then stays unapplied and the user is told which value was missing.
                UIUtils.CheckAlert(isSet, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            } 
        }

        /// <summary>
        /// Masks cost figures after new data is bound. The order, quote and bill-import loads call
        /// it right after setting Form.DataSource, and it does nothing unless the bill carries
        /// nocostlimit = true.
        /// </summary>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            //没有权限修改金额
            if (!loadBill.GetValue<bool>("nocostlimit")) return;
            //当是期初单据时，不调用该方法
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") return;

            // replaytext records that masking was applied. NoCostLimit masks the after-preference
            // total only when that total is non-zero.
            replaytext = true;
            NoCostLimit();

            // The paid amount cannot be edited while cost figures are hidden.
            base.Form.TotalInmoney.IsReadOnly = true;
            //列表金额
            DataGrid grid = base.Form.Grid;
            // The first eight footers are the currency-amount columns and the last four are the
            // base-amount columns. All of them show "****" in place of their sums.
            grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
            grid.FindColumn("nsaletotal").FooterReplaceText = "****";
            grid.FindColumn("nsaleprice").FooterReplaceText = "****";
            grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            grid.FindColumn("ntotal").FooterReplaceText = "****";
            grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
            grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
            grid.FindColumn("ntaxmoney").FooterReplaceText = "****";

            grid.FindColumn("total").FooterReplaceText = "****";
            grid.FindColumn("discounttotal").FooterReplaceText = "****";
            grid.FindColumn("taxmoney").FooterReplaceText = "****";
            grid.FindColumn("taxtotal").FooterReplaceText = "****";
        }
        #endregion

        /// <summary>
        /// 检查单据明细引用的订单是否仍然存在
        /// </summary>
        /// <returns>返回True即可继续保存</returns>
        protected override bool CheckOrderBillIsExists()
        {

            // Reads a copy of the form data so that this check cannot alter the bound bill.
            Carpa.Collections.IHashObject data = base.Form.SaveData(false, true).Clone();
            IList details = (IList)data["details"];
            // A bill with no details has nothing to check and passes.
            if (details.Count == 0) return true;
            string sIds = string.Empty;
            Carpa.Collections.IHashObjectList list = new Carpa.Collections.HashObjectList();
            // Collects the 1-based row number and order id of each row that came from an order.
            // Example: rows 1 and 3 with orders 12 and 15 give sIds "12,15" and sortids 1 and 3.
            for (int i = 0, count = details.Count; i < count; i++)
            {
                IHashObject item = (IHashObject)details[i];
                string orderid = item.GetValue<string>("orderid");
                if (orderid != "-1" && !string.IsNullOrEmpty(orderid))
                {
                    HashObject hs = new HashObject();
                    sIds += string.IsNullOrEmpty(sIds) ? orderid : "," + orderid;
                    hs["sortid"] = i + 1;
                    hs["orderid"] = orderid;
                    list.Add(hs);
                }
            }
            // If no row references an order, no service call is made.
            if (list.Count == 0) return true;

            IList dt = Service.GetOrderBillExistsId(sIds);
            // The service returns the referenced orders that still exist, and the comparison
            // decides whether saving may go on.
            return ComPareOrderBillId(list, dt);
        }

        /// <summary>
        /// Compares the rows that reference orders with the ids the server still knows. A null on
        /// either side returns false with no message.
        /// </summary>
        private bool ComPareOrderBillId(IHashObjectList list, IList dt)
        {
            string strMsg = string.Empty;
            if (list != null && dt != null)
            {
                // Only the counts are compared. Equal counts pass without checking the ids one by
                // one.
                if (list.Count == dt.Count) return true; //说明该两个集合已经一致
                else
                {
                    strMsg = String.Empty;
                    // Lists the row numbers whose order id is absent from the server result.
                    // Example: rows 1 and 3 with orders 12 and 15, and only 12 returned, give the
                    // message row list "3".
                    for (int k = 0; k < list.Count; k++)
                    {
                        string id = "";
                        if (list[k] == null || list[k].Count <= 0) { continue; }
                        if (list[k]["orderid"] == null) id = "-1";
                        else id = list[k]["orderid"].ToString();
                        if (!CheckListidExists(id, dt))
                        {
                            strMsg += string.IsNullOrEmpty(strMsg) ? list[k]["sortid"].ToString() : "," + list[k]["sortid"].ToString();
                        }
                    }
                    // When the counts differ, the alert is shown and false is returned even if the
                    // row list built above is empty.
                    UIUtils.CheckAlert(true, string.Format("单据第 [{0}] 行商品引用的订单记录已被删除或修改，请确认后重试！", strMsg));
                    return false;
                }
            }
            else return false;
        }

        private bool CheckListidExists(string listid, IList dt)
        {
            // Linear search comparing each server row's orderid as a string, so "12" and "012"
            // would not match.
            for (int i = 0; i < dt.Count; i++)
            {
                if (listid == ((HashObject)dt[i]).GetValue<string>("orderid"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 保存时对单据头的检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The && chain stops at the first failure, so the head check runs only after the base
            // check passes, and the detail check runs only after both.
            return base.doSaveCheck(data) && CheckHeadData(data) && CursorControl.CheckDetailsData(data, base.Form.Grid, this.Pack.BillType, 0);
        }

        /// <summary>
        /// 检查单据头数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHeadData(Bill data)
        {
            // An empty payment-days box passes. A filled one must lie between 0 and 9998
            // inclusive; 9999 or -1 shows the alert, moves focus to AlertDay and blocks the save.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(base.Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "付款天数不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            else
                return true;
        }


        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            // Stops after the base clearing when either hash is missing.
            if (newData == null || fullData == null) return;

            // Keeps the source-bill link when the same product is entered again. A different
            // typeid clears frombillnumberid and frombillid, so the row is no longer tied to its
            // source bill.
            if (newData.GetValue<string>("typeid", string.Empty) == fullData.GetValue<string>("typeid", string.Empty))
                return;

            fullData["frombillnumberid"] = null;
            fullData["frombillid"] = null;

        }

        /// <summary>
        /// 读取订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadOrder(object sender, EventArgs e)
        {
            DataGrid grid = Pack.Grid;
            // SaveData(true) is cloned so that building the popup parameters cannot change the
            // bound bill.
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            // With branches enabled, loading orders needs a branch first, since the branch id is
            // passed to the popup.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            CarpaClient.Common.LoadOrderBillAction popup = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.Common.LoadOrderBillAction>(typeof(CarpaClient.Common.LoadOrderBillAction));
            HashObject pageParams = new HashObject();
            pageParams.Add("billType", "301");
            pageParams.Add("dealbtypeid", bill.GetValue<string>("dealbtypeid", ""));
            pageParams.Add("dealbname", bill.GetValue<string>("dealbname", ""));
            pageParams.Add("stypeid", bill.GetValue<string>("stypeid"));
            pageParams.Add("sfullname", bill.GetValue<string>("sfullname"));
            pageParams.Add("ktypeid", bill.GetValue<string>("ktypeid"));
            pageParams.Add("kfullname", bill.GetValue<string>("kfullname"));
            pageParams.Add("oldbilltype", 34);
            if (Pack.Currency != null)
            {
                // Like Grid_IsReadOnly, readOnlyGrid is true when the bill is editable: a missing
                // hidden field or a value other than "1" counts as editable.
                bool readOnlyGrid = !(Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null) ? Pack.hdnGridReadOnly.Value.ToString() != "1" : true;
                pageParams.Add("cid", Pack.Currency.Value);
                pageParams.Add("fullname", Pack.Currency.Text);
                // Currency becomes "0" (changeable in the popup) only when foreign currency is
                // enabled and either the Currency edit is writable or the hidden flag is "1". With
                // foreign currency off it is "1".
                pageParams.Add("cidisreadonly", (!((!Pack.Currency.IsReadOnly || !readOnlyGrid) && SysData.IsForeignCurrency)) ? "1" : "0");
            }
            else
                pageParams.Add("cidnotexist", "1");

            // The header values collected above are copied into the popup's page parameters before
            // it opens.
            pageParams.CopyTo(popup.PageParams);

            popup.ExecuteModal();

            // The Ok handler is attached after ExecuteModal is called; the other popups in this
            // class follow the same order.
            popup.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_)
            {
                IList returnData = popup.ReturnData;
                // Grid sort flags are cleared before loading, and the selected orders go to the
                // service, which answers through the callback.
                ClearGridSortFlag(Pack);
                Service.LoadOrderBill(returnData, delegate(IList listResult)
                    {
                        // While this flag is set, stock changes raised during the load do not
                        // reset the stock of the loaded rows.
                        IsLoadOrder = true;
                        foreach (IHashObject item in listResult)
                        {
                            AllowCurrenyTrac(item);
                            System.Collections.IList check = item.GetValue<System.Collections.IList>("details");
                            foreach (IHashObject oneCheck in check)
                            {
                                // Lines with no reached quantity are skipped; the others go
                                // through the quantity-change calculation before the bill is
                                // bound.
                                if (oneCheck.GetValue<decimal>("reachqty") == 0) { continue; }
                                GridCalcRunner.NewQtyChange(oneCheck);
                            }
                            // The account fields come from the current bill's type and branch, not
                            // from the order, and are fetched once for each loaded order.
                            IHashObject aitem = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetAtypeIDFullName(bill.GetValue<string>("billtype"), bill.GetValue<string>("stypeid"));
                            item["atypeid1"] = aitem.GetValue<string>("atypeid1");
                            item["atypeid1name"] = aitem.GetValue<string>("atypeid1name");
                            _doLoadOrderBillData(grid, item, Service);
                            if ((item != null) && (item.Count > 0))
                            {
                                // Custom fields are imported from the billnumberid of the first
                                // selected order, whichever loaded item is being processed.
                                CustomUtil.ImportCustomData((BillType)301, (returnData[0] as IHashObject).GetValue<int>("billnumberid"), "", "", "", "", "", "");
                            }
                            // Clearing the hidden flag makes the bill editable. The audit flag and
                            // AuditValue 2 reset its audit state before _refreshUI recomputes the
                            // controls.
                            Pack.hdnGridReadOnly.Value = "";
                            Pack._auditFlag = false;
                            Pack.AuditValue = 2;

                            _refreshUI();
                            RefreshAuditBill();
                            if (!isMulKtype)
                            {
                                new StatUtils().RefreshGridKtype(Form.Stock, Form.Grid);
                            }
                            // A multi-account payment keeps the account selector read-only and
                            // disables the paid amount so the split cannot be edited here.
                            if (Form.Atype.Text == "【多账户】")
                            {
                                Form.Atype.IsReadOnly = true;
                                Form.TotalInmoney.IsEnabled = false;
                            }
                            Form.Subsite.IsReadOnly = true;
                            CostomFieldUtils.UpdataDisplayData(Form);
                        }
                        // The header partner, currency, rate and remark come from the first loaded
                        // order only.
                        if (listResult != null && listResult.Count > 0)
                        {
                            IHashObject head = (IHashObject)(object)Form.DataSource;
                            head["dealbtypeid"] = ((IHashObject)listResult[0]).GetValue<string>("dealbtypeid");
                            head["dealbname"] = ((IHashObject)listResult[0]).GetValue<string>("dealbname");
                            head["btypeid"] = ((IHashObject)listResult[0]).GetValue<string>("btypeid");
                            head["bfullname"] = ((IHashObject)listResult[0]).GetValue<string>("bfullname");
                            head["comment"] = ((IHashObject)listResult[0]).GetValue<string>("comment");//表头备注
                            head["cid"] = ((IHashObject)listResult[0]).GetValue<int>("cid");//币别
                            head["usercode"] = ((IHashObject)listResult[0]).GetValue<string>("usercode");
                            head["fullname"] = ((IHashObject)listResult[0]).GetValue<string>("fullname");
                            head["sysrow"] = ((IHashObject)listResult[0]).GetValue<int>("sysrow");
                            head["rate"] = ((IHashObject)listResult[0]).GetValue<decimal>("rate");
                            Form.DataSource = head;
                        }
                        //load完单据重新计算下
                        GetYsYfTotal();
                        //load完订单，重新设置下付款日期
                        Form.AlertDay.Value = ClientBillUtils.CalcAlertDay(((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetBtypeInfoById(Form.Denominated.Value.ToString()), Form.BillDate.Value, 34);

                        // Reset only after all follow-up updates, so that stock events raised
                        // during the load still see the load in progress.
                        IsLoadOrder = false;
                    });
            };
        }

        protected override void ETypeChangeHandle(object sender, EventArgs e)
        {
            // A change of handler or branch can change the payable/receivable amounts, so they are
            // fetched again after the base handling.
            base.ETypeChangeHandle(sender, e);
            GetYsYfTotal();
        }

        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            base.StypeChangeHandle(sender, e);
            GetYsYfTotal();
        }

        /// <summary>
        /// 把读取的订单数据填入单据
        /// </summary>
        private void _doLoadOrderBillData(DataGrid grid, IHashObject loadBill, BuyBillServiceProxy buyBillService)
        {
            // A null order stops the load with a message before anything is written to the form.
            UIUtils.CheckError(loadBill == null, "没有找到订单!");
            Galbenia.Windows.Controls.Form form = Pack.Form;
            // The current form data is cloned and marked isfromorder so that the merged bill can
            // be told apart from one entered by hand.
            IHashObject bill = form.SaveData().Clone();
            bill["isfromorder"] = true;

            bool reGetBillCode = false;
            // Filling an empty branch from the order requires a new bill code. An empty stock or
            // handler asks the server whether its code rule requires a new one; each check runs
            // only if the earlier ones did not already decide yes.
            if (string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("stypeid")))
            {
                reGetBillCode = true;
            }
            if (!reGetBillCode && string.IsNullOrEmpty(bill.GetValue<string>("ktypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("ktypeid")))
            {
                reGetBillCode = new BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "仓库编号");
            }
            if (!reGetBillCode && string.IsNullOrEmpty(bill.GetValue<string>("etypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("etypeid")))
            {
                reGetBillCode = new BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "经手人编号");
            }
            // The order's payment days become alertday only when the order has a trading partner.
            // An empty value or 0 clears alertday.
            if (!string.IsNullOrEmpty(loadBill.GetValue<string>("dealbtypeid")))
            {
                if (string.IsNullOrEmpty(loadBill.GetValue<string>("paymentltime")) || loadBill.GetValue<decimal>("paymentltime") == 0)
                    bill["alertday"] = null;
                else
                    bill["alertday"] = loadBill["paymentltime"];
            }
            AppUtils._copyTo(loadBill, ref bill);
            // These four values are set explicitly after the general copy, so tax, discount, rate
            // and sysrow in the bill are the order's.
            bill["tax"] = loadBill["tax"];
            bill["discount"] = loadBill["discount"];
            bill["rate"] = loadBill["rate"];
            bill["sysrow"] = loadBill["sysrow"];

            IList details = (IList)bill["details"];
            int maxRowCount = grid.MaxRowCount;
            string message = "调入的订单总行数" + details.Count + "大于单据设置的总行数" + maxRowCount
                + "\n系统将截取" + maxRowCount + "行后面的数据！\n若实际应用需要超过行数限制，请分成两张或多张单据进行处理！";
            UIUtils.CheckAlert(details.Count > maxRowCount, message);

            HashObjectList rows = new HashObjectList();
            for (int i = 0; i < maxRowCount && i < details.Count; i++)
            {
                rows.Add((IHashObject)details[i]);
            }

            IHashObject newBill = bill;
            if (reGetBillCode)
            {
                // Details are removed before the server call so that only the header is sent for
                // the new code. The kept rows are attached to whatever bill the server returns.
                bill["details"] = null;
                newBill = buyBillService.BuyLoadOrderReGetBillCode(bill);
            }
            newBill["details"] = rows;
            // With multiple partner codes on, the server replaces the rows with copies carrying
            // the partner's product codes.
            if (Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
            {
                newBill["details"] = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetCustomerCode(newBill["dealbtypeid"].ToString(), (IList)newBill["details"]);
            }
            // These fields are cleared so that the paid amount and account split of the form are
            // not kept on the loaded bill.
            newBill["nid"] = null;
            newBill["ntotalinmoney"] = null;
            newBill["multatype"] = null;

            // Stock and cargo are filled, quantities on hand are added, and only then is the bill
            // bound and masked, so the grid shows the completed rows.
            doRefreshStockCargoData(newBill);
            doAccountQty(newBill);
            form.DataSource = newBill;
            doSetRelaceText(newBill);
        }

        /// <summary>
        /// 按仓库刷新明细的仓库及货位
        /// </summary>
        private void doRefreshStockCargoData(IHashObject bill)
        {
            // Fills stock and cargo on the rows according to two settings: multi-stock and
            // cargo-space management. When both are on, the rows are left as loaded.
            string ktypeid = bill.GetValue<string>("ktypeid");
            if (!isMulKtype && !UserConfig.mngcargospace)
            {
                // For a single-stock bill without cargo management, every row takes the header
                // stock and the first cargo of that stock. The bill must have a header stock and
                // the stock must have a cargo entry.
                if (string.IsNullOrEmpty(ktypeid)) return;
                IList cargoes = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetKtypeCargo(ktypeid);
                IList details = (IList)bill["details"];
                foreach (IHashObject row in details)
                {
                    row["ktypeid"] = ktypeid;
                    row["kfullname"] = bill.GetValue<string>("kfullname");
                    row["cargoid"] = (cargoes[0] as IHashObject).GetValue<int>("cargoid", 0);
                    row["cargofullname"] = (cargoes[0] as IHashObject).GetValue<string>("fullname", "");
                }
            }
            else if (isMulKtype && !UserConfig.mngcargospace)
            {
                // For a multi-stock bill, each row keeps its own stock and looks up that stock's
                // first cargo, which costs one service call per row.
                IList details = (IList)bill["details"];
                foreach (IHashObject row in details)
                {
                    IList cargoes = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetKtypeCargo(row.GetValue<string>("ktypeid"));
                    row["cargoid"] = (cargoes[0] as IHashObject).GetValue<int>("cargoid", 0);
                    row["cargofullname"] = (cargoes[0] as IHashObject).GetValue<string>("fullname", "");
                }
            }
            else if (!isMulKtype && UserConfig.mngcargospace)
            {
                // For a single-stock bill with cargo management, only rows whose stock differs
                // from the header are moved to the header stock and its first cargo. Matching rows
                // keep the cargo they already have.
                if (string.IsNullOrEmpty(ktypeid)) return;
                IList cargoes = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetKtypeCargo(ktypeid);
                IList details = (IList)bill["details"];
                foreach (IHashObject row in details)
                {
                    if (row.GetValue<string>("ktypeid") == ktypeid) continue;
                    row["ktypeid"] = ktypeid;
                    row["kfullname"] = bill.GetValue<string>("kfullname");
                    row["cargoid"] = (cargoes[0] as IHashObject).GetValue<int>("cargoid", 0);
                    row["cargofullname"] = (cargoes[0] as IHashObject).GetValue<string>("fullname", "");
                }
            }
        }

        /// <summary>
        /// 导入明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // The account chosen in Atypeid1CanSelect is copied into the cloned bill before the
            // import popup opens, so imported rows can be merged with it.
            IHashObject bill = Pack.Form.SaveData(true).Clone();
            bill["atypeid1"] = ((Galbenia.Windows.Controls.EditControl)this.Form.Atypeid1CanSelect).Value;
            bill["atypeid1name"] = ((Galbenia.Windows.Controls.EditBase)this.Form.Atypeid1CanSelect).Text;


            IList billDetails = (IList)bill["details"];

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
            // The popup may import from the listed bill-type codes. It also gets the current row
            // count, branch, partner and stock.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["btypeid"] = Form.Btype.Value;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["isbuy"] = SysData.Edition == "5";
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate {

                // Importing clears the header stock on both the bill and the controls.
                // Single-stock bills also clear the quantities on hand of the existing rows.
                bill["ktypeid"] = "";
                bill["kfullname"] = "";
                Form.Stock.Value = "";
                Form.Stock.Text = "";
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }
                IHashObject returnData = action.Form.SaveData();

                string importFlg = returnData.GetValue<string>("ispc");
                IList returnBill = (IList)returnData["SelectedItems1"];
                for (int i = 0, count = returnBill.Count; i < count; i++)
                {
                    // When several source bills are chosen, the explanation of the last one is
                    // kept.
                    HashObject head = (HashObject)returnBill[i];
                    bill["explain"] = head.GetValue<string>("explain", "");
                    AllowCurrenyTrac(head);
                }

                IList returnRowData = (IList)returnData["SelectedItems"];
                for (int i = 0, count = returnRowData.Count; i < count; i++)
                {
                    // Each imported row is normalized and merged onto a freshly defaulted detail
                    // row, then recalculated for the bill currency.
                    IHashObject row = (HashObject)returnRowData[i];
                    row = new StatUtils().doImportBillRowData(row);

                    HashObject normalRowData = new HashObject();
                    _initDetailData(normalRowData);
                   
                    IHashObject newRow = CarpaClient.Utils.StringHelper.CombineHash(normalRowData, row);

                    GridCalcRunner.CurrencyChange(newRow);
                    // For the "408" import kind, zero unit rates become 1 before recalculating
                    // quantities, so the quantity change works with a non-zero ratio.
                    if (importFlg == "408")
                    {
                        if (newRow.GetValue<decimal>("munitrate") == 0)
                            newRow["munitrate"] = 1;
                        if (newRow.GetValue<decimal>("unitrate") == 0)
                            newRow["unitrate"] = 1;

                        GridCalcRunner.QtyChange(newRow);

                    }
                    GridCalcRunner.SetAssistantUnit(newRow);
                    // Example: munit "box", munitrate 12 and unit "pcs" give "1 box = 12 pcs". A
                    // rate of 2.5 prints as 2.5 because of the 0.######## format.
                    newRow["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newRow.GetValue<string>("munit", ""), newRow.GetValue<decimal>("munitrate", 1).ToString("0.########"), newRow.GetValue<string>("unit", ""));
                    
                    // Rows are flagged nocostlimit when the user lacks cost-price permission and
                    // the popup did not report noprice.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && (!(returnData.GetValue<bool>("noprice", false))))
                    {
                        newRow["nocostlimit"] = true;
                    }
                    // A row without a third unit has its unit rate, third unit and third-unit
                    // quantity cleared, but only for keys already present.
                    if (newRow.GetValue<string>("nunit", "") == "" || newRow.GetValue<string>("nunit", "") == null)
                    {
                        if (newRow.ContainsKey("unitrate"))
                            newRow["unitrate"] = null;

                        if (newRow.ContainsKey("nunit"))
                            newRow["nunit"] = null;

                        if (newRow.ContainsKey("nqty"))
                            newRow["nqty"] = null;
                    }
                    billDetails.Add(newRow);
                }
                // On a single-stock bill the stock and cargo fields of all rows, old and new, are
                // cleared, so the stock chosen next applies to the whole grid.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        IHashObject treeData = (IHashObject)billDetails[i];
                        if (treeData.ContainsKey("ktypeid"))
                            treeData["ktypeid"] = null;
                        if (treeData.ContainsKey("kfullname"))
                            treeData["kfullname"] = null;
                        if (treeData.ContainsKey("ktypeid2"))
                            treeData["ktypeid2"] = null;
                        if (treeData.ContainsKey("kfullname2"))
                            treeData["kfullname2"] = null;
                        if (treeData.ContainsKey("outcargoid"))
                            treeData["outcargoid"] = null;
                        if (treeData.ContainsKey("incargoid"))
                            treeData["incargoid"] = null;
                        if (treeData.ContainsKey("cargofullnameout"))
                            treeData["cargofullnameout"] = null;
                        if (treeData.ContainsKey("cargofullnamein"))
                            treeData["cargofullnamein"] = null;
                        if (treeData.ContainsKey("cargoid"))
                            treeData["cargoid"] = null;
                        if (treeData.ContainsKey("cargofullname"))
                            treeData["cargofullname"] = null;
                    }
                }

                bill["details"] = billDetails;
                // The header nocostlimit uses the same rule as the rows, so doSetRelaceText masks
                // the totals in the same cases.
                bill["nocostlimit"] = (!Limit.LIMIT_CHECKCOSTPRICE && (!(returnData.GetValue<bool>("noprice", false))));
                Form.DataSource = bill;

                // The stock was cleared above, so this asks for stock info with an empty id. The
                // callback may fetch a new bill code and stores the returned base info.
                Service.GetKtypeInfo(Form.Stock.Value.ToString(), (int)Pack.BillType, "仓库编号", re =>
                {
                    if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode("GET");
                    Form.ktypeinfo.Value = re["baseinfo"];
                });


                // After binding, the grid stock, cargo spaces (single-stock bills without cargo
                // management) and quantities on hand are brought in line with the header stock.
                ChangeGridKtype(Form.Stock);
                if (!isMulKtype && !UserConfig.mngcargospace)
                {
                    doChangeCargoSpace(Form.Stock);
                }
                doChangeAccountQty(Form.Stock);

                doSetRelaceText(bill);
                // The form is marked modified so that leaving the page treats the imported rows as
                // unsaved.
                _modified = true;
            };
        }

        /// <summary>
        /// 进价分析
        /// </summary>
        public void doBuyPriceAnalysis(object sender, EventArgs e)
        {
            IHashObject row = base.Form.Grid.SelectedRowData;
            // A product row must be selected; a blank typeid counts as no selection.
            UIUtils.CheckError(row == null || row.GetValue<string>("typeid", "") == "", "没有选中商品！");

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.QP.Vch.BuyPriceAnalysisAction));
            // The selected row is copied into the popup's page parameters before the branch and
            // bill type are added.
            row.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = base.Form.Subsite.Value;
            action.PageParams["sfullname"] = base.Form.Subsite.Text;
            action.PageParams["billtype"] = 34;
            action.ExecuteModal();
        }

        /// <summary>
        /// 仓库变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBuyKtypeChange(object sender, EventArgs e)
        {
            // The stock info arrives in a callback that may request a new bill code using the new
            // stock id and stores the stock's base info.
            Service.GetKtypeInfo(((Galbenia.Windows.Controls.EditControl)((Galbenia.Windows.Controls.SelectorEdit)sender)).Value.ToString(), (int)Pack.BillType, "仓库编号", re =>
            {
                if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode(((Galbenia.Windows.Controls.EditControl)((Galbenia.Windows.Controls.SelectorEdit)sender)).Value.ToString());
                Form.ktypeinfo.Value = re["baseinfo"];
            });
            IHashObject bill1 = Form.SaveData();
            // During an order load the rows keep the stock they came with; otherwise the grid
            // takes the new header stock.
            if (!IsLoadOrder)
            {
                ChangeGridKtype((Galbenia.Windows.Controls.SelectorEdit)sender);
            }
            // Cargo spaces are reset only on single-stock bills without cargo management.
            // Quantities on hand are refreshed in every case.
            if (!isMulKtype && !UserConfig.mngcargospace)
            {
                doChangeCargoSpace(sender);
            }
            doChangeAccountQty(sender);
        }

        #region
        /// <summary>
        /// 查看上传的附件信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e) {
            // The shortcut does nothing unless the attachment button is visible and enabled and
            // the bill assistant panel is shown.
            if (!base.Form.btnUpFile.IsVisible || !base.Form.btnUpFile.IsEnabled || !base.Form.BillAssistant.IsVisible) return;

            Carpa.Collections.IHashObject vQueryCondition = new Carpa.Collections.HashObject();
            // The read-only flag, bill type, bill number and the pack's GUID tell the attachment
            // page which bill it serves and whether it may edit.
            vQueryCondition["readonly"] = ((object)base.Form.hdnGridReadOnly.Value).ToString();
            vQueryCondition["billtype"] = base.Form.BillType.Value;
            vQueryCondition["billindextype"] = 0;
            vQueryCondition["billnumberid"] = base.Form.BillNumberId.Value;
            vQueryCondition["guid"] = Pack.BillGuid;
            CarpaClient.QP.Vch.QP_BillUpFileAction upAction = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            vQueryCondition.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // After the popup closes with Ok, the attachment popup on the form is rebuilt, and the
            // form is marked changed only when at least one file was uploaded.
            upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1) {
                FloatingControlImplement.ClearInCludeFilePopup(base.Form);
                Carpa.Collections.IHashObject result = upAction.GetUpData;
                if (result.GetValue<int>("count", 0) > 0)
                {

                    base.doFormChange(base.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, (BillState)7);
                }
            };
        }

        #endregion

        /// <summary>
        /// change 币别 事件。
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // Only opening bills recompute their totals and invoice amounts after a currency
            // change; normal bills leave that to the base handling.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")//isini为必须存在
            {
                SetTotalMoney();
                SetInvoiceMoney();
            }
        }

        /// <summary>
        /// 采购价格选择
        /// </summary>
        public void doSelectPrice(object sender, EventArgs e)
        {
            // Opening the price picker is blocked by missing permission, opening-bill mode, a
            // read-only grid, a read-only price column, no selected product, a gift row, or a
            // goods-balanced row while modifying a posted bill.
            if (!Limit.LIMIT_BUYPRICECHOISE) return;
            if (PageParams.GetValue<string>("isini") == "1")
                return;
            if(((Galbenia.Windows.Controls.DataGrid)base.Form.Grid).IsReadOnly)
            {
                return;
            }
            if (((Galbenia.Windows.Controls.DataGrid)base.Form.Grid).Columns["curmsaleprice"].IsReadOnly)
            {
                return;
            }
            IHashObject currentRow = base.Form.Grid.SelectedRowData;
            if (currentRow == null || !currentRow.ContainsKey("typeid"))
            {
                return;
            }
            if (currentRow.GetValue<string>("isgift") == "1") return;//赠品不能进行进价选择操作

            if (PageParams.GetValue("isallchange", 0) == 1 && currentRow.GetValue<int>("balancedforgoods") == 1)
            {
                return;
            }
            // The picker writes the chosen previous purchase price back into the selected row
            // through GridCalcRunner.
            ClientBillUtils.SelecteBuyPrePriceType(base.Form.Grid, Pack, GridCalcRunner, null);
        }

        /// <summary>
        /// 计算After_Preference(优惠后总金额)
        /// </summary>
        private void doCalAfterPreference()
        {
            // Nothing happens if the layout lacks the tax-total column, the preference edit or the
            // after-preference edit.
            if (Pack.Form.FindControl<Galbenia.Windows.Controls.DataGrid>("Grid").FindColumn("ntaxtotal") == null) return;
            IHashObject formData = (IHashObject)(object)Pack.Form.DataSource;
            if (Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("Preference") == null) return;
            // A missing preference amount counts as 0.
            decimal? preference = formData.GetValue<decimal?>("npreferencemoney", 0);
            decimal? ntaxTotal = Pack.Form.FindControl<Galbenia.Windows.Controls.DataGrid>("Grid").FindColumn("ntaxtotal").SummaryValue;
            if (Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference") == null) return;
            // Without a tax-total sum, the after-preference value is blanked in both the data
            // source and the edit.
            if (ntaxTotal == null)
            {
                formData["afterpreference"] = "";
                ((Galbenia.Windows.Controls.EditControl)Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference")).Value = formData["afterpreference"];
            }
            else
            {
                // The result is rounded to the digit count set for totals. Example: a tax total of
                // 1000.456, a preference of 50 and 2 digits give 950.46.
                formData["afterpreference"] = Math.roundTo(ntaxTotal - preference, DigitConfig.GetRountDigit(DigitType.Total));
                ((Galbenia.Windows.Controls.EditControl)Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference")).Value = formData["afterpreference"];
            }
            // A masked tax-total footer keeps the mask on the after-preference value; otherwise
            // both money edits lose any mask.
            if(Pack.Form.FindControl<Galbenia.Windows.Controls.DataGrid>("Grid").FindColumn("ntaxtotal").Footer=="****")
            {
                NoCostLimit();
            }
            else
            {
                
                ((Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("AfterPreference")).ReplaceText = null;
                ((Galbenia.Windows.Controls.NumberEdit)Pack.Form.FindControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney")).ReplaceText = null;
            }
        }

        #region 事件

        /// <summary>
        /// 优惠金额变换
        /// </summary>
        public void doPreferenceChange(object sender, EventArgs e)
        {
            // The form is saved before the calculation, which reads npreferencemoney from the
            // form's data source.
            base.Form.SaveData(true);
            doCalAfterPreference();
        }

        /// <summary>
        /// 列求和发生变化
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Any change in a column sum recomputes the after-preference amount, so it follows
            // edits to the rows.
            doCalAfterPreference();
        }
        /// <summary>
        /// 获得往来单位截止当前的应付款
        /// </summary>
        public void doGetBtypeArAp(object sender, EventArgs e)
        {
            // Stops when modifying an audited bill, when the grid is read-only, when the bill is
            // under audit (AuditValue other than 2), when cost-price permission is missing, or
            // when either the denominated partner or the branch is empty.
            int assist = PageParams.GetValue("ModifyAuditBill", 0);
            if (assist == 1)return;
            if (this.Form.Grid.IsReadOnly == true)
                return;
            if (Pack._auditFlag && Pack.AuditValue != 2)
                return;
            if (!Limit.LIMIT_CHECKCOSTPRICE)
                return;
            // Despite its name, fullname holds the denominated partner's id, and that id is sent
            // as btypeid.
            string fullname = System.Convert.ToString(Form.Denominated.Value);
            string subsiteid =  System.Convert.ToString(Form.Subsite.Value);
            if(string.IsNullOrEmpty(fullname)||string.IsNullOrEmpty(subsiteid))
                return;
            IHashObject ensitelementData=new HashObject();
            ensitelementData["btypeid"] = fullname;
            ensitelementData["stypeid"] = subsiteid;
            ensitelementData["flag"] = "ap";
            ensitelementData["cid"] = Form.Currency.Value;
            // The service returns the payable balance for the partner, branch and currency, and
            // the "ap" flag selects payables.
            decimal btypeArAp = Service.GetBtypeArAp(ensitelementData);
            // The payable of this bill is the after-preference total minus the amount paid now.
            decimal otherInto = (System.Convert.ToDecimal(Form.AfterPreference.Value))-(System.Convert.ToDecimal(Form.TotalInmoney.Value));
            Form.BtypeArAp.IsVisible = true;
            // Each call starts a new three-second timer whose first tick hides the label and stops
            // that timer.
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(3);//使用静态方法FromSeconds设置时间间隔
            timer.Tick += new EventHandler((s1, e1) =>
            {
                SetBtypeArApLabelNoVisible(s1, e1);
            });
            timer.Start();
            // Example: after-preference 1200, paid 200 and an earlier payable of 3000 show 1000
            // due now and 4000 in total, each rounded to 2 decimals.
            Form.BtypeArAp.Text = "本次应付：" + Math.roundTo(otherInto, 2).toString() + "，累计应付：" + Math.roundTo(otherInto + btypeArAp, 2).toString();

        }

        /// <summary>
        /// The sender must be the DispatcherTimer that ticked, because it is cast and stopped here.
        /// </summary>
        public void SetBtypeArApLabelNoVisible(object sender, EventArgs e)
        {
            Form.BtypeArAp.IsVisible = false;
            Form.BtypeArAp.Text = "";
            ((System.Windows.Threading.DispatcherTimer)sender).Stop();
        }
        #endregion

        #region 方法

        /// <summary>
        /// 根据用户权限控制导入
        /// </summary>
        private void SetImportLimit()
        {
            string gridtype = ((object)base.Form.hdnGridReadOnly.Value).ToString();
            bool Grid_IsReadOnly = (gridtype != "1");
        }


        /// <summary>
        /// 导入进货单明细数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            IHashObject bill = Pack.Form.SaveData().Clone();
            // Template import needs a branch when branches are enabled, and it always needs a
            // stock.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("ktypeid")), "请选择仓库！");

            IsPriceTrackForImport();

            // The user key combines the user id, the bill type and the branch id. Staged rows from
            // an earlier import for this user and bill type are deleted before the new import
            // starts.
            string strUserID = UserInfo.UserID + "я34#" + bill.GetValue<string>("stypeid");
            ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "34");

            HashObject vQueryCondition6 = new HashObject();
            vQueryCondition6.Add(CarpaClient.ImportOCX.ConfigKeyData.UserID, strUserID);
            vQueryCondition6.Add("billtype", "34");
            vQueryCondition6.Add("stypeid", Form.Subsite.Value);
            vQueryCondition6.Add("btypeid", Form.Btype.Value);
            vQueryCondition6.Add("denominated", Form.Denominated.Value);
            vQueryCondition6.Add("operator", UserInfo.UserID);

            // The import tool gets the template name and the query parameters. The price column
            // name is added to the same hash afterwards, so only the server query below receives
            // it.
            ImportUtils.SendConfigData("采购入库单模版.xml", CarpaClient.ImportOCX.ImportUtils.Add(vQueryCondition6));

            //获取进货价类型
            string pricetype = GetPricetype(Form.PriceType.Value);
            vQueryCondition6.Add("pricescolumnname", pricetype);

            //获取后台导入数据集，进行处理导入
            IList dt = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).ShowImportInfoByPricesAndTrack(vQueryCondition6);

            if (dt.Count > 0)
            {
                IList temp = ((DataGrid)base.Form.Grid).SaveData();
                for (int i = 0, count = dt.Count; i < count; i++)
                {
                    IHashObject row = dt[i] as HashObject;
                    // A row without an imported price takes curmsaleprice2 as both price and
                    // strprice; a row with an imported price copies it into curmsaleprice.
                    if (row["strprice"] == null || row["strprice"].ToString().Trim().Length == 0)
                    {
                        row["price"] = row["curmsaleprice2"];
                        row["strprice"] = row["curmsaleprice2"];
                    }
                    else
                    {
                        row["curmsaleprice"] = row["strprice"];
                    }

                    //增加对导入数据的验证，空值则以单据头数据代入
                    if (row["tax"] == null)
                    {
                        row["tax"] = Form.Tax.Text.Trim();
                    }
                    else if (row["tax"].ToString().Trim().Length == 0)
                    {
                        row["tax"] = Form.Tax.Text.Trim();
                    }

                    if (row["discount"] == null)
                    {
                        row["discount"] = Form.Discount.Text.Trim();
                    }
                    else if (row["discount"].ToString().Trim().Length == 0)
                    {
                        row["discount"] = Form.Discount.Text.Trim();
                    }

                    String checkStr;
                    checkStr = String.Empty;

                    if (Form.PriceType.Value != null)
                    {
                        checkStr = Form.PriceType.Value.ToString();
                    }
                    // The previous-price key is built from the price type value. For example,
                    // price type 2 writes the row's prebuyprice2 column into preprice2, and an
                    // empty column name stores an empty string.
                    row["preprice" + checkStr] = string.IsNullOrEmpty(pricetype) ? string.Empty : row[pricetype.ToLower()];

                    row["pricesource"] = "来自单据信息导入";

                    // Depending on user settings, an empty batch number or production date takes
                    // the bill date.
                    if (UserConfig.BuybillNumUseBilldate && row.GetValue<int>("ifusegoodsnum", 0) == 1 && string.IsNullOrEmpty(row.GetValue<string>("goodsnumber", string.Empty)))
                    {
                        row["goodsnumber"] = Form.BillDate.Value;
                    }
                    if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate && string.IsNullOrEmpty(row.GetValue<string>("producedate", string.Empty)))
                    {
                        row["producedate"] = Form.BillDate.Value;
                    }
                    // The expiry date is computed only when the expiry settings are on, a
                    // production date exists, the shelf life is non-zero and no expiry date was
                    // given. Example: shelf life 30 gives the production date plus 30 days.
                    if (UserConfig.ChangeDateCalculate && UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate && !string.IsNullOrEmpty(row.GetValue<string>("producedate", string.Empty)) && row.GetValue<int>("usefullifeday") != 0 && string.IsNullOrEmpty(row.GetValue<string>("validdate", string.Empty)))
                    {
                        row["validdate"] = row.GetValue<DateTime>("producedate").AddDays(row.GetValue<int>("usefullifeday"));
                    }

                    IHashObject newRow = ToRowData(row);
                    // A zero discount or tax from the import keeps the values that ToRowData
                    // produced. A non-zero unit-two quantity overwrites the row and is
                    // recalculated.
                    if (row.GetValue<decimal>("discount", 0) != 0)
                        newRow["discount"] = row.GetValue<decimal>("discount");
                    if (row.GetValue<decimal>("tax", 0) != 0)
                        newRow["tax"] = row.GetValue<decimal>("tax");
                    if (row.GetValue<decimal>("mqty", 0) != 0)
                    {
                        newRow["mqty"] = row.GetValue<decimal>("mqty");
                        GridCalcRunner.NewMqtyChange(newRow);
                    }
                    if (row.GetValue<decimal>("strprice", 0) != 0)
                    {
                        // The import setting decides which price the row's price fills: 0 is the
                        // unit price, 1 the discounted price and 2 the tax-included price. The
                        // other two are zeroed before recalculating, and other setting values
                        // leave the prices as they are.
                        switch (UserConfig.SetBuyBillTempletPriceType)
                        {
                            case 0:
                                newRow["curmsaleprice"] = row.GetValue<decimal>("strprice", 0);
                                newRow["curmdiscountprice"] = 0;
                                newRow["curmtaxprice"] = 0;
                                GridCalcRunner.CurmSalePriceChange(newRow);
                                break;
                            case 1:
                                newRow["curmsaleprice"] = 0;
                                newRow["curmdiscountprice"] = row.GetValue<decimal>("strprice", 0);
                                newRow["curmtaxprice"] = 0;
                                GridCalcRunner.CurmDiscountPriceChange(newRow);
                                break;
                            case 2:
                                newRow["curmsaleprice"] = 0;
                                newRow["curmdiscountprice"] = 0;
                                newRow["curmtaxprice"] = row.GetValue<decimal>("strprice", 0);
                                GridCalcRunner.CurmTaxPriceChange(newRow);
                                break;
                        }
                    }

                    newRow["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newRow.GetValue<string>("munit", ""), newRow.GetValue<decimal>("munitrate", 1).ToString("0.########"), newRow.GetValue<string>("unit", ""));
                    newRow["pricesource"] = "来自单据信息导入";

                    // The only cargo of the product is filled in. Single-stock bills then clear
                    // the cargo again, since the stock change below fills it.
                    AppBillUtils.GetGoodsOnlyCargo(Pack, null, newRow, newRow);
                    if (!Pack._IfUseMulKtype)
                    {
                        newRow["cargoid"] = 0;
                        newRow["cargofullname"] = "";
                    }

                    if (!string.IsNullOrEmpty(row.GetValue<string>("serial", string.Empty)))
                    {
                        newRow["serial"] = row["serial"];
                    }

                    newRow["isgift"] = row.GetValue<int>("isgift", 0);
                    ClientBillUtils.CalcUnitQty(newRow);
                    // A gift row has every price, amount and tax zeroed and discount 1, so it adds
                    // nothing to the totals.
                    if (row.GetValue<int>("isgift", 0) == 1)
                    {
                        newRow["price"] = 0m;
                        newRow["taxprice"] = 0m;
                        newRow["discountprice"] = 0m;
                        newRow["curmsaleprice"] = 0m;
                        newRow["nsaleprice"] = 0m;
                        newRow["nsaletotal"] = 0m;
                        newRow["discount"] = 1m;
                        newRow["curmdiscountprice"] = 0m;
                        newRow["ntotal"] = 0m;
                        newRow["total"] = 0m;
                        newRow["discounttotal"] = 0m;
                        newRow["tax"] = 0m;
                        newRow["curmtaxprice"] = 0m;
                        newRow["ntaxmoney"] = 0m;
                        newRow["ntaxtotal"] = 0m;
                        newRow["taxmoney"] = 0m;
                        newRow["taxtotal"] = 0m;
                        newRow["pricesource"] = "来自单据信息导入";
                    }
                    temp.Add(newRow);
                }
                ((DataGrid)base.Form.Grid).DataSource = temp;
                // Single-stock bills simulate a header stock change so that the new rows get the
                // header stock. IsTriggerOtherFunction is set only during that call.
                if(!Pack._IfUseMulKtype)
                {
                    Pack.IsTriggerOtherFunction = true;
                    doBuyKtypeChange(this.Form.Stock, null);
                    Pack.IsTriggerOtherFunction = false;
                }

                // Multi-stock bills keep their row stocks and only fetch quantities on hand for
                // the saved data.
                if(Pack._IfUseMulKtype)
                {
                    bill = Form.SaveData();
                    doAccountQty(bill);
                }
                ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "34");

            }
        }

        /// <summary>
        /// 根据价格类型取得对应的价格字段名
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public string GetPricetype(object d)
        {
            // Maps the price type number to a price column name. For example, 3 gives
            // "PreBuyPrice3", 6 gives "TopBuyPrice", 7 gives "retailprice", and 0, 8 or a null
            // value (converted to 0) give an empty string.
            string pricetype = "";
            int number = Convert.ToInt32(d);
            if (number > 0 && number < 6)
            {
                pricetype = "PreBuyPrice" + number;
            }
            else if (number == 6)
            {
                pricetype = "TopBuyPrice";
            }
            else if (number == 7)
            {
                pricetype = "retailprice";
            }
            return pricetype;
        }
        #endregion

        /// <summary>
        /// 行删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDeleted(object sender, EventArgs e)
        {
            // When the last row is deleted, Subsite becomes editable again, undoing the lock that
            // the load paths set.
            if (((DataGrid)base.Form.Grid).SaveData().Count == 0) ((Galbenia.Windows.Controls.TextEditBase)base.Form.Subsite).IsReadOnly = false;
        }

        #region 事件

        public void doShowVkInfo(object sender, EventArgs e)
        {
            // Passes the selected row and the partner, bill type and branch ids to StatUtils. Each
            // of these controls must hold a value, because .ToString() is called on it.
            new CarpaClient.QP.Stat.StatUtils().doShowVkInfo(Form.Grid.SelectedRowData, Form,((Galbenia.Windows.Controls.EditControl)Form.Btype).Value.ToString(),((Galbenia.Windows.Controls.EditControl)Form.BillType).Value.ToString(),((Galbenia.Windows.Controls.EditControl)Form.Subsite).Value.ToString());
        }

        public void doHistoryOrder(object sender, EventArgs e)
        {
            IHashObject row = base.Form.Grid.SelectedRowData;
            // If no row is selected, the check short-circuits before GetValue runs, so a null row
            // stops with the message instead of failing.
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || (row.GetValue<string>("typeid", "") == ""), "没有选中商品！");

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.QP.Vch.SelectHistoryOrderBillAction));

            row.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = base.Form.Subsite.Value;
            action.ExecuteModal();
        }

        /// <summary>
        /// 预览条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMulBarPrint(object sender, EventArgs e)
        {
            // Builds the input for barcode printing from the details. The parallel hashes are
            // keyed "0", "1" and so on by their current count, so each index refers to the same
            // row across all hashes.
            string ptypeids = "";
            IHashObject bill = Form.SaveData().Clone();
            IList billDetails = (IList)bill["details"];

            if (billDetails.Count == 0)
            {
                UIUtils.CheckError(true, "没有选择商品！");
            }

            IHashObject qtyHash = new HashObject();
            IHashObject itemidHash = new HashObject();
            IHashObject itemnameHash = new HashObject();
            IHashObject cargoHash = new HashObject();
            IHashObject goodsnumberHash = new HashObject();
            IHashObject kfullnamesHash = new HashObject();
            IHashObject producedateHash = new HashObject();
            IHashObject validdateHash = new HashObject();


            string entrycodes = "";
            for (int i = 0, count = billDetails.Count; i < count; i++)
            {
                IHashObject checkB = (IHashObject)billDetails[i];
                // A row is printed only if it has a product, a barcode and a quantity of at least
                // 0.5. A quantity read as 0 becomes one label.
                if (checkB.GetValue<string>("typeid", "") != "" && checkB.GetValue<double>("qty", 0) >= 0.5 && checkB.GetValue<string>("entrycode", "") != "")
                {
                    if (ptypeids == "")
                    {
                        ptypeids = ((IDictionary<string, object>)checkB)["typeid"].ToString();
                    }
                    else
                    {
                        ptypeids = ptypeids + "," + ((IDictionary<string, object>)checkB)["typeid"].ToString();
                    }
                    ((IDictionary<string, object>)qtyHash)[((IDictionary<string, object>)qtyHash).Count.ToString()] = (checkB.GetValue<long>("qty", 1) == 0 ? 1 : checkB.GetValue<long>("qty", 1));
                    ((IDictionary<string, object>)itemidHash)[((IDictionary<string, object>)itemidHash).Count.ToString()] = checkB.GetValue<string>("itemid", "");
                    ((IDictionary<string, object>)itemnameHash)[((IDictionary<string, object>)itemnameHash).Count.ToString()] = checkB.GetValue<string>("itemname", "");
                    ((IDictionary<string, object>)cargoHash)[((IDictionary<string, object>)cargoHash).Count.ToString()] = checkB.GetValue<string>("cargofullname", "");
                    ((IDictionary<string, object>)goodsnumberHash)[((IDictionary<string, object>)goodsnumberHash).Count.ToString()] = checkB.GetValue<string>("goodsnumber", "");
                    ((IDictionary<string, object>)kfullnamesHash)[((IDictionary<string, object>)kfullnamesHash).Count.ToString()] = checkB.GetValue<string>("kfullname", "");
                    ((IDictionary<string, object>)producedateHash)[((IDictionary<string, object>)producedateHash).Count.ToString()] = checkB.GetValue<string>("producedate", "");
                    ((IDictionary<string, object>)validdateHash)[((IDictionary<string, object>)validdateHash).Count.ToString()] = checkB.GetValue<string>("validdate", "");
                }
                // Barcodes are collected separately from quantities, so the two errors differ.
                // Example: a single row with a barcode and quantity 0.3 passes the first check and
                // fails the second.
                if (checkB.GetValue<string>("typeid", "") != "" && checkB.GetValue<string>("entrycode", "") != "")
                {
                    entrycodes = entrycodes + "," + ((IDictionary<string, object>)checkB)["typeid"].ToString();
                }
            }
            Galbenia.Windows.Common.UIUtils.CheckError(entrycodes == "", "所选商品没有条码，不能打印！");
            Galbenia.Windows.Common.UIUtils.CheckError(ptypeids == "", "没有数量四舍五入后大于或等于1且有条码的商品！");
            IHashObject vQueryCondition4 = new HashObject();
            vQueryCondition4["billdate"] = Form.BillDate.Value;
            vQueryCondition4["cargofullnames"] = cargoHash;
            vQueryCondition4["goodsnumbers"] = goodsnumberHash;
            vQueryCondition4["kfullnames"] = kfullnamesHash;
            vQueryCondition4["ptypeid"] = ptypeids;
            vQueryCondition4["qty"] = qtyHash;
            vQueryCondition4["itemid"] = itemidHash;
            vQueryCondition4["itemname"] = itemnameHash;
            vQueryCondition4["frombill"] = "1";
            vQueryCondition4["stypeid"] = bill.GetValue<string>("stypeid");
            vQueryCondition4["sfullname"] = bill.GetValue<string>("sfullname");
            vQueryCondition4["producedates"] = producedateHash;
            vQueryCondition4["validdates"] = validdateHash;
            vQueryCondition4["billtype"] = (BillType)34;

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.MultiBarcodePrintAction));
            // The print form size is set before the popup is opened with the collected conditions.
            action.Form.Width = 800;
            action.Form.Height = 600;

            new ActionFormEvent().doExecuteModal(action, vQueryCondition4, base.Form);

        }


        public void DoPtypeDetailClick(object sender, EventArgs e)
        {
            IHashObject row = base.Form.Grid.SelectedRowData;
            UIUtils.CheckError(!(row != null && row.ContainsKey("typeid")) || (row["typeid"].ToString() == ""), "没有选中商品！");

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Base.PtypeEditAction));
            // The detail flag is written into the selected grid row itself before the row is
            // copied into the popup parameters.
            row["ifptypedetail"] = "1";
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        public void doHistoryBj(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doHistoryBj(Form.Grid.SelectedRowData,((Galbenia.Windows.Controls.EditControl)Form.BillType).Value.ToString(),((Galbenia.Windows.Controls.EditControl)Form.Subsite).Value.ToString());
        }

        public void doHistoryKcXj(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doHistoryKcXj(Form.Grid.SelectedRowData,((Galbenia.Windows.Controls.EditControl)Form.BillType).Value.ToString(),((Galbenia.Windows.Controls.EditControl)Form.Subsite).Value.ToString());
        }

        /// <summary>
        /// 查看历史销售详细
        /// </summary>
        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            
            new CarpaClient.QP.Stat.StatUtils().doShowHisSaleInfo(Form.Grid.SelectedRowData,((Galbenia.Windows.Controls.EditControl)Form.Btype).Value.ToString(),Form,((Galbenia.Windows.Controls.EditControl)Form.Subsite).Value.ToString(),((Galbenia.Windows.Controls.EditControl)Form.BillType).Value.ToString());
        }

        /// <summary>
        /// 查看备注按钮
        /// </summary>
        public void doBtnExplain(object sender, EventArgs e)
        {
            // Opens the remark view only when its button is visible and enabled.
            if (Form.btnExplain.IsVisible && Form.btnExplain.IsEnabled)
                new CarpaClient.QP.Stat.StatUtils().doBtnExplain();
        }
        #endregion

        #region 新的快捷键绑定

        /// <summary>
        /// 拼接条码
        /// </summary>
        public void doPjtm(object sender, EventArgs e)
        {
            // The shortcut handlers below check that their button is visible and enabled before
            // acting. Most of them also require the bill assistant panel, so a shortcut cannot
            // reach a feature that the layout hides.
            if (this.Form.entryCode.IsVisible && this.Form.entryCode.IsEnabled)
            {
                this.Form.entryCode.Focus();
            }
        }

        /// <summary>
        /// 审核单据 
        /// </summary>
        public void doAuditBill(object sender, EventArgs e)
        {
            if (base.Form.VaildataSave.IsEnabled && base.Form.VaildataSave.IsVisible)
            {
                // Saving is done by clicking the save button, so the button's own handler and
                // checks run.
                base.Form.VaildataSave.DoClick();
            }
        }

        /// <summary>
        /// 条码对货
        /// </summary>
        public void doTmdh(object sender, EventArgs e)
        {
            if (this.Form.Contrast.IsVisible && this.Form.Contrast.IsEnabled)
            {
                this.Form.Contrast.Focus();
            }
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            this.Form.Grid.Focus();
        }

        /// <summary>
        /// 保存草稿
        /// </summary>
        public void doSaveDraft(object sender, EventArgs e)
        {
            if (base.Form.VaildataDraft.IsEnabled)
            {
                base.Form.VaildataDraft.DoClick();
            }
        }

        public void doSsFocus(object sender, EventArgs e)
        {

        }

        public void doStockInTimeQty(object sender, EventArgs e)
        {
            if (this.Form.StockQtyInTime.IsVisible)
            {
                this.doStockQtyInTime(sender, e);
            }
        }

        /// <summary>
        /// 读取草稿的实现
        /// </summary>
        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (this.Form.LoadDraft.IsVisible)
            {
                this.Form.LoadDraft.DoClick();
            }
        }

        public void doSendMsg(object sender, EventArgs e)
        {
        }

        public void doBdMl(object sender, EventArgs e)
        {

        }

        public void doJgck(object sender, EventArgs e)
        {
            if (this.Form.StockPriceInfo.IsVisible && this.Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }


        public void doXyed(object sender, EventArgs e)
        {
        }
        public void doJgtz(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 商品详情
        /// </summary>
        public void doPjxq(object sender, EventArgs e)
        {
            if (this.Form.ptypeDetail.IsVisible && this.Form.ptypeDetail.IsEnabled && Form.BillAssistant.IsVisible)
            {
                DoPtypeDetailClick(sender, e);
            }
        }

        public void doTmhd(object sender, EventArgs e)
        {
            if (this.Form.contrastMenu.IsVisible && this.Form.contrastMenu.IsEnabled)
            {
                DoContrastClick(sender, e);
            }
        }

        public void doKcfb(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 条码批量打印
        /// </summary>
        public void doTmdy(object sender, EventArgs e)
        {
            if (this.Form.mbarPrint.IsVisible && this.Form.mbarPrint.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doMulBarPrint(sender, e);
            }
        }

        /// <summary>
        /// 显示表头
        /// </summary>
        public void doXxxx(object sender, EventArgs e)
        {
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }


        /// <summary>
        /// 进价分析
        /// </summary>
        public void doJjfx(object sender, EventArgs e)
        {
            if (this.Form.buypriceAnalysis.IsVisible && this.Form.buypriceAnalysis.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doBuyPriceAnalysis(sender, e);
            }
        }

        public void doXnkcxj(object sender, EventArgs e)
        {
            if (this.Form.VirtualKcXj.IsVisible && this.Form.VirtualKcXj.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryKcXj(sender, e);
            }
        }

        /// <summary>
        /// 历史销售情况
        /// </summary>
        public void doLsxsqk(object sender, EventArgs e)
        {
            if (this.Form.HisSaleInof.IsVisible && this.Form.HisSaleInof.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doShowHisSaleInfo(sender, e);
            }
        }

        public void doLsbj(object sender, EventArgs e)
        {
            if (this.Form.HistoryBj.IsVisible && this.Form.HistoryBj.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryBj(sender, e);
            }
        }

        public void doKlFocus(object sender, EventArgs e)
        {
            if (this.Form.Discount.IsVisible && this.Form.Discount.IsEnabled)
            {
                this.Form.Discount.Focus();
            }
        }

        public void doSelPrice(object sender, EventArgs e)
        {
            if (this.Form.PriceType.IsVisible && this.Form.PriceType.IsEnabled)
            {
                this.Form.PriceType.Focus();
            }
        }
        /// <summary>
        /// 导入单据明细
        /// </summary>
        public void doDrdjmx(object sender, EventArgs e)
        {
            if (this.Form.ImportBill.IsVisible && this.Form.ImportBill.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doImportBill(sender, e);
            }
        }

        /// <summary>
        /// 历史订单
        /// </summary>
        public void doLsXsdd(object sender, EventArgs e)
        {
            if (this.Form.HistoryOrder.IsVisible && this.Form.HistoryOrder.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doHistoryOrder(sender, e);
            }
        }

        public void doLsCgdd(object sender, EventArgs e)
        {
            if (this.Form.VkInof.IsVisible && this.Form.VkInof.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doShowVkInfo(sender, e);
            }
        }

        public void doMultAtypeSelector(object sender, EventArgs e)
        {
            // Only the bill date is passed, and nothing here reads a result from the popup.
            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.BillMultAtypeSelectorAction));
            action.PageParams["billdate"] = Form.BillDate.Value;
            action.ExecuteModal();
        }

        /// <summary>
        /// 读取报价单
        /// </summary>
        public void doLoadAskBill(object sender, EventArgs e)
        {
            // Works on a clone of the form data; the clone is bound again only in the Ok handler.
            IHashObject bill = base.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            IList billDetails = (IList)bill["details"];

            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Common.SelectDraftBillNewAction));
            action.PageParams["billType"] = 185;
            action.PageParams["stypeid"] = base.Form.Subsite.Value;
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["dealbtypeid"] = base.Form.Btype.Value;
            action.PageParams["ktypeid"] = base.Form.Stock.Value;
            action.PageParams["etypeid"] = base.Form.Employee.Value;
            action.PageParams["dtypeid"] = base.Form.Department.Value;
            action.PageParams["pagebilltype"] = ((Galbenia.Windows.Controls.EditControl)this.Form.BillType).Value;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e2)
            {
                // Currency tracking runs for each selected quote bill before its rows are merged.
                IList returnBill = (IList)((Galbenia.Windows.Controls.EditControl)((CarpaClient.Common.SelectDraftBillNewAction)(object)action).Form.SelectedBill).Value;

                //添加本系统币别操作记录跟踪
                for (int i = 0; i < returnBill.Count; i++)
                    AllowCurrenyTrac((IHashObject)returnBill[i]);

                //保留原数据仓库信息,追加新明细
                string stkypeid = ((Galbenia.Windows.Controls.EditControl)Form.Stock).Value.ToString();
                string stkyname = ((Galbenia.Windows.Controls.EditBase)Form.Stock).Text.ToString();
                IHashObject returnData = action.Form.SaveData();
                IList returnRowData = (IList)returnData["SelectedItems"];
                for (int i = 0, count = returnRowData.Count; i < count; i++)
                {
                    IHashObject row = (HashObject)returnRowData[i];
                    // The partner's product code is saved before normalization and put back only
                    // when a partner is chosen on the form.
                    string binEntryCode = row.GetValue<string>("customercode") ?? "";

                    row = new CarpaClient.QP.Stat.StatUtils().doImportBillRowData(row);

                    HashObject normalRowData = new HashObject();
                    _initDetailData(normalRowData);

                    IHashObject newRow = CarpaClient.Utils.StringHelper.CombineHash(normalRowData, row);
                    if (((Galbenia.Windows.Controls.EditBase)Form.Btype).Text != string.Empty)
                        newRow["customercode"] = binEntryCode;
                    if (((Galbenia.Windows.Controls.EditBase)Form.Stock).Text == string.Empty)
                        newRow["cargospace"] = string.Empty;
                    // With no header stock, the new row takes the stock of the last row in the
                    // list. That can be a row added earlier in this same loop, so every new row
                    // gets the stock of the last old row. With no old rows, the stock is empty.
                    if (string.IsNullOrEmpty(stkypeid))
                    {
                        if (billDetails.Count != 0)
                        {
                            newRow["ktypeid"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("ktypeid") ?? "";
                            newRow["kfullname"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("kfullname") ?? "";
                        }
                    }
                    else
                    {
                        newRow["ktypeid"] = stkypeid;
                        newRow["kfullname"] = stkyname;
                    }
                        


                    // A row with a stock gets that stock's first cargo; a stock without cargo
                    // entries leaves the cargo unset.
                    if (newRow.ContainsKey("ktypeid") && (newRow.GetValue<string>("ktypeid", "") != string.Empty))
                    {
                        IList cargoes = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetKtypeCargo(newRow["ktypeid"].ToString());
                        if (cargoes != null && cargoes.Count != 0)
                        {
                            IHashObject cargo = (IHashObject)cargoes[0];
                            newRow["cargoid"] = cargo.GetValue<string>("cargoid");
                            newRow["cargofullname"] = cargo.GetValue<string>("fullname");
                        }
                    }
                    newRow["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newRow.GetValue<string>("munit", ""), newRow.GetValue<decimal>("munitrate", 1).ToString("0.########"), newRow.GetValue<string>("unit", ""));
                    newRow["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
                    billDetails.Add(newRow);
                }
                IList returnHead = (IList)returnData["SelectedBill"];
                // Header values come from the first selected quote bill. The handler is replaced,
                // and its name looked up, only when it differs; department, partners, explanation,
                // remark and account are replaced every time.
                IHashObject h = returnHead[0] as IHashObject;
                bool updateEmployee = false;
                if (bill.GetValue<string>("etypeid") != h.GetValue<string>("etypeid"))
                {
                    bill["etypeid"] = h["etypeid"];
                    bill["efullname"] = Service.GetBaseFullName("employee", h["etypeid"].ToString());
                    updateEmployee = true;
                }
                //部门不要求必须引入，所以不用判断是否一致
                bill["dtypeid"] = h["dtypeid"];
                bill["dfullname"] = Service.GetBaseFullName("department", h["dtypeid"].ToString());

                bill["dealbtypeid"] = h["btypeid"];
                bill["dealbname"] = Service.GetBaseFullName("btype", h["btypeid"].ToString());
                bill["btypeid"] = h["btypeid1"];
                bill["bfullname"] = Service.GetBaseFullName("btype", h["btypeid1"].ToString());
                bill["explain"] = h["explain"];//单据说明
                bill["comment"] = h["comment"];//表头备注
                bill["atypeid1"] = h.GetValue<string>("atypeid1");
                bill["atypeid1name"] = h.GetValue<string>("atypeid1name");
                bill["details"] = billDetails;
                bill["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;

                // Quantities on hand are added before binding so the grid shows them at once. The
                // employee change is raised after binding so its handler sees the new bill.
                doAccountQty(bill);
                Form.DataSource = bill;

                doSetRelaceText(bill);

                if (updateEmployee)
                {
                    Form.Employee.RaiseChange();
                }

                _modified = true;

                // The branch is locked after a load so it stays consistent with the loaded rows;
                // deleting every row unlocks it again.
                Form.Subsite.IsReadOnly = true;
            };
        }
        #endregion

        public void ImportData(object sender, EventArgs e)
        {
            // Imports need an activated account set. The opening-bill template is then opened with
            // the current user id as parameter.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            HashObject vQueryCondition8 = new HashObject();
            vQueryCondition8.Add("UserID", UserInfo.UserID);
            string Parameters = CarpaClient.ImportOCX.ImportUtils.Add(vQueryCondition8);
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("期初未结算采购入库单导入模板.xml", Parameters);
        }

        public void Grid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both delete paths, the selected-row delete and the delete column's click, are
            // cancelled while canDeleteColumn is false.
            if (!canDeleteColumn)
                e.Cancel = true;
        }

        public void SaleOrderBillAction_Click(object sender, Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs e)
        {
            if (!canDeleteColumn)
                e.Cancel = true;
        }

        public override void OtherTpyeSetContol()
        {
            // Read-only bills are left as they are. Otherwise the isyapi flag "1" locks the
            // partner, denominated partner and currency, as NavLoadOrderBill does for drafts.
            if (((object)this.Form.hdnGridReadOnly.Value).ToString() == "1")//当是只读单据时
                return;
            if (this.Form.isyapi.Value != null && ((object)this.Form.isyapi.Value).ToString() == "1")
            {
                this.Form.Btype.IsReadOnly = true;
                this.Form.Denominated.IsReadOnly = true;
                this.Form.Currency.IsReadOnly = true;
            }
        }

        public void doInputGiveBill(object sender, EventArgs e)
        {
            // The base handler runs only while its button is visible and enabled and the bill
            // assistant panel is shown.
            if (this.Form.btnInputGiveBill.IsVisible && this.Form.btnInputGiveBill.IsEnabled && Form.BillAssistant.IsVisible)
                base.doInputGiveBill(sender, e);
        }

        public void doBorrowToBuyChecked(object sender, EventArgs e)
        {
            if (((object)this.Form.hdnGridReadOnly.Value).ToString() == "1")//当是只读单据时
                return;
            // Same rule as in _refreshUI: checked shows the old-borrow loader instead of order
            // loading, and unchecked shows order loading except in opening-bill mode. Read-only
            // bills keep their buttons.
            if (Form.chkBorrowToBuy.IsChecked)
            {
                Form.LoadOldBorrow.IsVisible = true;
                Form.LoadOrder.IsVisible = false;
            }
            else
            {
                Form.LoadOldBorrow.IsVisible = false;
                Form.LoadOrder.IsVisible = true;
                if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
                {
                    Form.LoadOrder.IsVisible = false;
                }
            }
        }

        public void doLoadOldBorrow(object sender, EventArgs e)
        {
            if (SysData.IfSType)
                UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            // A trading partner must be chosen, because the popup lists borrow bills of that
            // partner.
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Text), "请先选择往来单位!");
            CarpaClient.Common.Old_LendOrBorrowBillAction action = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.Common.Old_LendOrBorrowBillAction>(typeof(CarpaClient.Common.Old_LendOrBorrowBillAction));
            // The popup is given the bill type codes 72 and 71 along with the branch, partner and
            // stock. isbuybill marks that it is called from the purchase side.
            action.PageParams["billtype"] = (BillType)72;
            action.PageParams["stypeid"] = Pack.Subsite.Value !=null? Pack.Subsite.Value.ToString():"";
            action.PageParams["oldBillType"] = (BillType)71;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value !=null? Pack.Btype.Value.ToString():"";
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["isbuybill"] = true;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["kfullname"] = Form.Stock.Text;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
             {
                 // Employee, department and stock come from the first selected borrow bill. The
                 // stock name is also written through the data controller so the bound data
                 // matches the edit.
                 IHashObject head = (IHashObject)action.ReturnHeadData[0];
                 Form.Employee.Value = head.GetValue<String>("etypeid");
                 Form.Employee.Text = head.GetValue<String>("efullname");
                 Form.Department.Value = head.GetValue<String>("dtypeid");
                 Form.Department.Text = head.GetValue<String>("dfullname");
                 Form.Stock.Value = head.GetValue<string>("ktypeid");
                 Form.Stock.Text = head.GetValue<String>("kfullname");
                 Form.DataController.SetValue("kfullname", head.GetValue<String>("kfullname"));
                 IList returnRowData = action.ReturnRowData;
                 // New rows are appended to the existing grid rows; an empty grid starts a new
                 // list.
                 IList oldbill = (Form.Grid).SaveData();
                 if (oldbill == null)
                 {
                     oldbill = new HashObjectList();
                 }
                 IList bill = oldbill;
                 if (returnRowData != null && returnRowData.Count > 0)
                 {
                     // Custom fields of the first borrow bill are imported with
                     // IsTriggerControlChange set only during that call.
                     Pack.IsTriggerControlChange = true;
                     ImportBillLoadCustomData((BillType)71, ((HashObject)returnRowData[0]).GetValue<int>("billnumberid", -1), null);
                     Pack.IsTriggerControlChange = false;
                 }
                 for (int i = 0, count = returnRowData.Count; i < count; i++)
                 {
                     IHashObject row = (IHashObject)returnRowData[i];
                     row["ktypeid"] = Form.Stock.Value ?? string.Empty;
                     row["kfullname"] = Form.Stock.Text;
                     // Each row gets the header stock and then the price info computed for this
                     // bill before it is turned into a grid row.
                     AttachPtypePriceInfo(row);
                     HashObject newRow = ToRowData(row);
                     if (row.GetValue<int>("itemid", -1) != -1 && !string.IsNullOrEmpty(row.GetValue<string>("itemname", string.Empty)))
                     {
                         newRow["itemid"] = row.GetValue<int>("itemid", -1);
                         newRow["itemname"] = row.GetValue<string>("itemname", string.Empty);
                         newRow["iscombined"] = row.GetValue<string>("iscombined", "0");
                     }
                     if (!string.IsNullOrEmpty(row.GetValue<string>("base", string.Empty)))
                     {
                         // Leading colons are removed from base; for example ":A1" becomes "A1".
                         newRow["base"] = row.GetValue<string>("base", string.Empty).TrimStart(':');
                     }
                     newRow["goodsnumber"] = row.GetValue<string>("goodsnumber", string.Empty);
                     newRow["producedate"] = row.GetValue<string>("producedate", string.Empty);
                     newRow["validdate"] = row.GetValue<string>("validdate", string.Empty);
                     // The quantity is what is still open on the borrow line. Example: 10
                     // borrowed, 2 returned and 3 already bought give 5.
                     newRow["qty"] = row.GetValue<decimal>("qtyx") - row.GetValue<decimal>("backqty") - row.GetValue<decimal>("buyqty");
                     // The borrow bill's billnumberid goes to lendbillid and its line id to
                     // lendbillnumberid. id 0 marks the row as new on this bill.
                     newRow["lendbillid"] = row["billnumberid"];
                     newRow["lendbillnumberid"] = row["id"];
                     newRow["id"] = 0;
                     var check = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)this.Service).GetDefaultCargo(row.GetValue<string>("ktypeid"));
                     newRow["cargoid"] = check.GetValue<int>("cargoid", 0);
                     newRow["cargofullname"] = check.GetValue<string>("cargofullname", string.Empty);
                     string serial = row.GetValue<string>("serial", string.Empty);
                     if (string.IsNullOrEmpty(serial))
                     {
                         newRow["serial"] = string.Empty;
                     }
                     else
                     {
                         // The first and last characters of the stored serial string are dropped;
                         // for example "xABCx" becomes "ABC".
                         newRow["serial"] = serial.Substring(1, serial.Length - 2);
                     }
                     GetCustomDetails(newRow, row);
                     SerialPanelRunner.SerialPanelLoadData(newRow);
                     GridCalcRunner.QtyChange(newRow);
                     bill.Add(newRow);
                 }
                 (Form.Grid).DataSource = bill;
                 // After binding, quantities on hand are refreshed, and the branch and partner are
                 // locked to the borrow bills' values.
                 DoRefreashAccountQty(sender, e);
                 Form.Subsite.IsReadOnly = true;
                 Form.Btype.IsReadOnly = true;
             };
        }

        /// <summary>
        /// 获取自定义字段
        /// </summary>
        /// <param name="newRow">新行的值</param>
        /// <param name="row">返回的行</param>
        public void GetCustomDetails(IHashObject newRow, IHashObject row)
        {
            // Copies the source row's ids, the 32 sysdiy custom fields and the custom full names.
            // Missing keys become empty strings rather than null.
            newRow["billid"] = row.GetValue<string>("billid", string.Empty);
            newRow["detailid"] = row.GetValue<string>("detailid", string.Empty);
            newRow["billtype"] = row.GetValue<string>("billtype", string.Empty);
            newRow["sysdiy1"] = row.GetValue<string>("sysdiy1", string.Empty);
            newRow["sysdiy2"] = row.GetValue<string>("sysdiy2", string.Empty);
            newRow["sysdiy3"] = row.GetValue<string>("sysdiy3", string.Empty);
            newRow["sysdiy4"] = row.GetValue<string>("sysdiy4", string.Empty);
            newRow["sysdiy5"] = row.GetValue<string>("sysdiy5", string.Empty);
            newRow["sysdiy6"] = row.GetValue<string>("sysdiy6", string.Empty);
            newRow["sysdiy7"] = row.GetValue<string>("sysdiy7", string.Empty);
            newRow["sysdiy8"] = row.GetValue<string>("sysdiy8", string.Empty);
            newRow["sysdiy9"] = row.GetValue<string>("sysdiy9", string.Empty);
            newRow["sysdiy10"] = row.GetValue<string>("sysdiy10", string.Empty);
            newRow["sysdiy11"] = row.GetValue<string>("sysdiy11", string.Empty);
            newRow["sysdiy12"] = row.GetValue<string>("sysdiy12", string.Empty);
            newRow["sysdiy13"] = row.GetValue<string>("sysdiy13", string.Empty);
            newRow["sysdiy14"] = row.GetValue<string>("sysdiy14", string.Empty);
            newRow["sysdiy15"] = row.GetValue<string>("sysdiy15", string.Empty);
            newRow["sysdiy16"] = row.GetValue<string>("sysdiy16", string.Empty);
            newRow["sysdiy17"] = row.GetValue<string>("sysdiy17", string.Empty);
            newRow["sysdiy18"] = row.GetValue<string>("sysdiy18", string.Empty);
            newRow["sysdiy19"] = row.GetValue<string>("sysdiy19", string.Empty);
            newRow["sysdiy20"] = row.GetValue<string>("sysdiy20", string.Empty);
            newRow["sysdiy21"] = row.GetValue<string>("sysdiy21", string.Empty);
            newRow["sysdiy22"] = row.GetValue<string>("sysdiy22", string.Empty);
            newRow["sysdiy23"] = row.GetValue<string>("sysdiy23", string.Empty);
            newRow["sysdiy24"] = row.GetValue<string>("sysdiy24", string.Empty);
            newRow["sysdiy25"] = row.GetValue<string>("sysdiy25", string.Empty);
            newRow["sysdiy26"] = row.GetValue<string>("sysdiy26", string.Empty);
            newRow["sysdiy27"] = row.GetValue<string>("sysdiy27", string.Empty);
            newRow["sysdiy28"] = row.GetValue<string>("sysdiy28", string.Empty);
            newRow["sysdiy29"] = row.GetValue<string>("sysdiy29", string.Empty);
            newRow["sysdiy30"] = row.GetValue<string>("sysdiy30", string.Empty);
            newRow["sysdiy31"] = row.GetValue<string>("sysdiy31", string.Empty);
            newRow["sysdiy32"] = row.GetValue<string>("sysdiy32", string.Empty);
            newRow["iscombination"] = row.GetValue<string>("iscombination", string.Empty);
            newRow["efullnamecustom"] = row.GetValue<string>("efullnamecustom", string.Empty);
            newRow["pfullnamecustom"] = row.GetValue<string>("pfullnamecustom", string.Empty);
            newRow["bfullnamecustom"] = row.GetValue<string>("bfullnamecustom", string.Empty);
            newRow["dfullnamecustom"] = row.GetValue<string>("dfullnamecustom", string.Empty);
            newRow["kfullnamecustom"] = row.GetValue<string>("kfullnamecustom", string.Empty);
            newRow["sfullnamecustom"] = row.GetValue<string>("sfullnamecustom", string.Empty);

        }

        private void AttachPtypePriceInfo(IHashObject ptypeInfo)
        {
            // The price query describes this bill: product, unit, currency, stock, handler, date,
            // branch and both partners. It sends no VIP card and an input price of 0.
            HashObject condition = new HashObject();
            condition["ptypeid"] = ptypeInfo.GetValue<string>("typeid", string.Empty);
            condition["stypeid"] = Form.Subsite.Value;
            condition["btypeid"] = Form.Denominated.Value;
            condition["dealbtypeid"] = Form.Btype.Value;
            condition["billtype"] = 34;
            condition["munitid"] = ptypeInfo.GetValue<int>("munitid", -1);
            condition["cid"] = Form.Currency.Value;
            condition["ktypeid"] = Form.Stock.Value;
            condition["etypeid"] = Form.Employee.Value;
            condition["billdate"] = Form.BillDate.Value;
            condition["vipcardno"] = string.Empty;
            condition["inputprice"] = 0m;
            IHashObject result = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Service).GetSinglePtypePriceInfo(condition);
            if (result != null)
            {
                // The result is copied over the row, so returned keys replace the row's values; a
                // null result leaves the row unchanged.
                result.CopyTo(ptypeInfo);
            }
        }

        /// <summary>
        /// 由其他单据生成的单据按权限控制是否可编辑
        /// </summary>
        /// <param name="frombillnumberid"></param>
        private void ContorlenableAutoCreateBill(string frombillnumberid)
        {
            // Drag-editing is turned off for generated bills whatever the permission. Everything
            // else below follows the edit-system-bill permission.
            base.Form.Grid.AllowXiWa = false;
            bool editPerm = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
            if (!string.IsNullOrEmpty(frombillnumberid) && frombillnumberid != "0")
            {
                // The grid is editable only with the permission and when the page was not opened
                // with from "3".
                Form.Grid.IsReadOnly = !editPerm || PageParams.GetValue<string>("from","0")=="3";
                // Each control is looked up and changed only if the layout has it, so a layout
                // without some of them does not break this method.
                Galbenia.Windows.Controls.Column deleteColumn = Form.Grid.FindColumn("deleteColumn");
                if (deleteColumn != null)
                {
                    deleteColumn.IsVisible = editPerm;
                }
                Galbenia.Windows.Controls.Column col_qty = Form.Grid.FindColumn("qty");
                if (col_qty != null)
                {
                    col_qty.IsEnabled = editPerm;
                }
                TextEdit queryPanel = Form.FindControl("QueryFilter") as TextEdit;
                if (queryPanel != null) queryPanel.IsReadOnly = !editPerm;
                Form.QueryPtype.IsEnabled = editPerm;
                Form.LoadOrder.IsEnabled = editPerm;
                MenuItem impBill = Form.FindControl("ImportBill") as MenuItem;
                MenuItem priceAd = Form.FindControl("PriceAdjust") as MenuItem;
                MenuItem impMenu = Form.FindControl("btnImport") as MenuItem;
                MenuItem impAskBill = Form.FindControl("LoadQuoteAskBill") as MenuItem;
                if (impBill != null) impBill.IsEnabled = editPerm;
                if (priceAd != null) priceAd.IsEnabled = editPerm;
                if (impMenu != null) impMenu.IsEnabled = editPerm;
                if (impAskBill != null) impAskBill.IsEnabled = editPerm;
            }
        }
        public override void doGridCellBeginEdit(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // The extra rules apply only when modifying a posted bill (isallchange = 1); otherwise
            // the base decides.
            if (base.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                DataGrid grid = (DataGrid)sender;
                currentGrid = grid;
                string dataField = ((DataGridCellEventArgsBase)e).Column.DataField;
                HashObject CurrentRow = (HashObject)(object)((DataGridRowEventArgsBase)e).RowData;

                if (CurrentRow == null) return;
                // Goods-balanced rows cannot change their product, prices, amounts, tax or
                // discount; other columns such as quantity stay editable.
                if (CurrentRow.GetValue<int>("balancedforgoods") == 1)
                {
                    if (dataField == "usercode" || dataField == "fullname" || dataField == "curmsaleprice" || dataField == "nsaletotal" || dataField == "nsaleprice" || dataField == "curmdiscountprice" || dataField == "ntotal" || dataField == "tax" || dataField == "curmtaxprice" || dataField == "discount" || dataField == "ntaxtotal" || dataField == "total" || dataField == "discounttotal" || dataField == "taxtotal")
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Rows called from a buy-back keep their product fixed when the buy-back quantity
                // setting is on.
                if (CurrentRow.GetValue<int>("calledbybuyback") == 1 && UserConfig.QtyBuyBack)
                {
                    if (dataField == "usercode" || dataField == "fullname")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #region 与xml文件相对应的方法
        /// <summary>
        /// 数据发生变化
        /// </summary>
        public void doGridDataBind(object sender, EventArgs e)
        {
            // On every data bind the borrow-to-buy state is applied again. The custom-field helper
            // is created on first use, and the display fields are loaded from the bound header.
            this.SwitchBorrowToBuy();
            if (this.CustomUtil == null)
            {
                CustomControls();
            }
            if (CustomUtil != null)
            {
                CustomUtil.LoadDisplayFields((HashObject)(object)base.Form.DataSource);
            }
        }       

        //读取草稿单据信息完成
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // The base binding runs before the lend-to-normal controls are applied to the loaded
            // draft.
            base.BindDraftBillComplete(billInfo);
            this.UIControlBillIsLendToNormal(billInfo);
            XWGrid xwgrid = (object)Pack.Grid as XWGrid;
            // Both checkboxes are disabled for drafts, and raising their change events lets their
            // handlers apply the loaded state.
            Pack.chkLendToSale.IsEnabled = false;
            Pack.chkBorrowToBuy.IsEnabled = false;
            this.Pack.chkLendToSale.RaiseChange();
            this.Pack.chkBorrowToBuy.RaiseChange();

            GetYsYfTotal();

            //如果该单据是由其他单据生成的，按权限控制是否可修改
            if (billInfo.GetValue<int>("frombillnumberid") > 0)
            {
                Pack.Grid.IsReadOnly = !Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                if(xwgrid != null)
                {
                    xwgrid.AllowXiWa = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                }
                
                Galbenia.Windows.Controls.Column deleteColumn = Pack.Grid.FindColumn("deleteColumn");
                if (deleteColumn != null)
                {
                    deleteColumn.IsVisible = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                }
                Galbenia.Windows.Controls.Column col_qty = Pack.Grid.FindColumn("qty");
                if (col_qty != null)
                {
                    col_qty.IsEnabled = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                }
                TextEdit queryPanel = Pack.Form.FindControl("QueryFilter") as TextEdit;
                if (queryPanel != null)
                {
                    queryPanel.IsReadOnly = !Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                }
                Pack.QueryPtype.IsEnabled = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                Pack.LoadOrder.IsEnabled = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL;
                List<MenuItem> MenuItemList = new List<MenuItem>()
                {
                    Pack.Form.FindControl("ImportBill") as MenuItem,
                    Pack.Form.FindControl("PriceAdjust") as MenuItem,
                    Pack.Form.FindControl("btnImport") as MenuItem,
                    Pack.Form.FindControl("LoadQuoteAskBill") as MenuItem
                };
                // Each menu item found in the layout follows the permission; items the layout
                // lacks come back null and are skipped.
                MenuItemList.ForEach(item => { if (item != null) { item.IsEnabled = Limit.LIMIT_BUY_ALLOWEDITSYSTEMBILL; } });
            }
        }

        #endregion

        
        #region 窗口 外部控件 对应的方法

        public void DoSerialPrint(object sender, EventArgs e)
        {
            // Builds one print entry per serial number. Rows with a blank serial are skipped, and
            // each serial string is split on the separator character, so a row holding two serials
            // gives two entries.
            IList bill = Form.Grid.SaveData(true);
            IList<IHashObject> printList = new List<IHashObject>();//组装序列号打印的集合
            string strBtypeName = ((EditBase)base.Form.Btype).Text;
            foreach (IHashObject item in bill)
            {
                if (item.ContainsKey("serial") && !string.IsNullOrWhiteSpace(item.GetValue("serial", String.Empty)))
                {
                    string[] serialList = item.GetValue("serial", String.Empty).Split('я');
                    for (int j = 0; j < serialList.Length; j++)
                    {
                        IHashObject tempHash = new HashObject();
                        tempHash["serial"] = serialList[j];
                        tempHash["ptypecode"] = item.GetValue("usercode", String.Empty);
                        tempHash["ptypefullname"] = item.GetValue("fullname", String.Empty);
                        tempHash["model"] = "";
                        tempHash["ptypeentrycode"] = item.GetValue("entrycode", String.Empty);
                        tempHash["curmsaleprice"] = item.GetValue("curmsaleprice", String.Empty);
                        tempHash["unit"] = item.GetValue("unit", String.Empty);
                        tempHash["cargofullname"] = item.GetValue("cargofullname", String.Empty);
                        tempHash["billdate"] = Form.BillDate.Value;
                        tempHash["kfullname"] = item.GetValue("kfullname", String.Empty);
                        tempHash["itemname"] = item.GetValue("itemname", String.Empty);
                        tempHash["billdate"] = Form.BillDate.Value;
                        // price is the row's unit price as a decimal, while curmsaleprice keeps
                        // the raw value read with a string default.
                        tempHash["price"] = item.GetValue<decimal>("curmsaleprice", 0);
                        tempHash["ptypeid"] = item.GetValue("typeid", String.Empty);
                        tempHash["btypename"] = strBtypeName;
                        printList.Add(tempHash);
                    }
                }

            }
            // Printing stops with a message when no row has a serial number.
            UIUtils.CheckError(printList.Count < 1, "没有需要打印的序列号商品");
            CarpaClient.Serial.SerialPrintAction action = CarpaClient.Plug.ObjectFactory.Create<SerialPrintAction>(typeof(SerialPrintAction));
            action.PageParams["data"] = printList;
            action.ExecuteModal();
        }
        #endregion

        private void NoCostLimit()
        {
            // The mask appears only when the after-preference value is non-zero after integer
            // conversion. Convert.ToInt32 rounds, so 0.4 becomes 0 and stays visible.
            if (base.Form.AfterPreference.Value != null && Convert.ToInt32(base.Form.AfterPreference.Value) != 0)
            {
                base.Form.AfterPreference.ReplaceText = "****";
            }
        }
    }
}
