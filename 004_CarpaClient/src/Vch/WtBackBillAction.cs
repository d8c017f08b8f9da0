/*
 * Drives a goods bill form on the client: it wires selector and button handlers, loads and checks
 * bill data through WtBackBillServiceProxy, and keeps grid, price and discount controls in line
 * with the chosen business unit. Initialize locks header and price fields from server-context
 * flags. Choosing a business unit goes through SetReadOnlyVal, which locks prices, applies the
 * unit's discount and price type, and may reprice the grid on the server. doImportBill merges rows
 * picked from other bills into a clone of the form data, resets warehouse and cargo fields when
 * only one warehouse is used, then replaces the form data and refreshes code, stock and prices.
 * The hidden field hdnGridReadOnly holding "1" marks the whole form as read-only.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.QP.Vch;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaClient.QP.Stat;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using System.Windows.Controls;
using System.Windows.Resources;
using CarpaClient.Vch.PriceRules;

namespace CarpaClient.Vch
{
	/// <summary>
	/// Form, Pack, Service, ServerContext, Limit and GridCalcRunner all come from the
	/// GoodsBillAction base, typed here to this form and service proxy.
	/// </summary>
	public class WtBackBillAction : GoodsBillAction<WtBackBillForm, WtBackBillServiceProxy>
	{
	    #region 基本

		public override void Initialize()
		{
		    // The base setup runs before anything below reads Form, Pack or ServerContext.
		    base.Initialize();
		    ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
		    // Header fields lock only when all three hold: the subsite has non-empty text, the
		    // bill type loads drafts, and IfStypeCanModify is false; the unboxing cast needs that
		    // key to hold a bool.
		    if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
		    {
		        Pack.Subsite.IsReadOnly = true;
		        Pack.Btype.IsReadOnly = true;
		        Pack.Denominated.IsReadOnly = true;
		    }
            IHashObject bill = ((HashObject)ServerContext["bill"]);
		    // A bill flagged cannotmodifyprice gets its price and total columns and its price type
		    // locked, and its discount forced to salezekou in the editor text, the editor value
		    // and the bill data.
		    if (bill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
                Form.Discount.Text = bill.GetValue<string>("salezekou");
                Form.Discount.Value = bill.GetValue<string>("salezekou");
                bill["discount"] = bill.GetValue<string>("salezekou");
            }
            // The price handler is built last, from the Pack and calc runner the base set up.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
		}

        /// <summary>
        /// Gives a new detail row its defaults: tax and discount are copied from the current header
        /// data, and the rest are fixed neutral values such as unit rate 1 and order id -1;
        /// doImportBill merges each imported row with these.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            HashObject curentdata = (HashObject)Form.DataSource;
            data["tax"] = curentdata.GetValue<decimal?>("tax");
            data["discount"] = curentdata.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
            data["oldid"] = null;
            data["oldbillnumberid"] = null;
        }

		public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
		{
			base._doPtypeSelectorFillData(rowData, selectedData);
			// The base fills the product fields first, so ComputePtypePrice can price the row from
			// them.
			ComputePtypePrice(rowData, selectedData);
		}

        public override void _InitFillCargoKid(IHashObject rowData, IHashObject selectedData)
        {
            // When cargo-space management is off, the row takes the first cargo of its warehouse
            // from the server; an empty warehouse id or "10000" leaves the row unchanged.
            if (!UserConfig.mngcargospace)
            {
                string ktypeid = rowData.GetValue<string>("ktypeid", "");
                if (string.IsNullOrEmpty(ktypeid) || ktypeid == "10000")
                    return;
                IList KtypeCargoList = Service.GetKtypeCargo(ktypeid);
                IHashObject Cargorow = KtypeCargoList[0] as IHashObject;
                rowData["cargoid"] = Cargorow.GetValue<int>("cargoid", 0);
                rowData["cargofullname"] = Cargorow.GetValue<string>("fullname", "");
            }
            else
            {
                base._InitFillCargoKid(rowData, selectedData);
            }
        }

        public override void _refreshUI()
        {
            var form = Form;
            var val = form.hdnGridReadOnly.Value.ToString();
            // The local readOnly is true when the form is editable: hidden value "1" gives false,
            // which disables every listed control, enables Close, makes the grid read-only and
            // shows the audit mark.
            var readOnly = val != "1";
            IControl[] cs = new IControl[] { form.Tax, form.Discount, form.PriceType, form.BillDate, form.BillCode, form.Employee,
                form.Subsite, form.Department,form.Btype, form.Stock, form.Explain, form.Comment, form.ShowHeadDetail,
                form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, form.btnSendMessage, form.LoadSendBill, form.LoadAuditBill,
                form.LoadDraft, form.VaildataDraft, form.VaildataSave, form.ImportBill,form.PriceAdjust,
                form.Denominated,form.Currency,form.entryCode,form.StockInDeadline
            };
            BatchEnabled(cs, readOnly);
            form.btnClose.IsEnabled = !readOnly;
            form.Grid.IsReadOnly = !readOnly;
            form.auditBill.IsVisible = !readOnly;
            // The query button needs a saved bill (BillNumberId not -1) as well as the bill-check
            // permission.
            form.btnQueryBill.IsVisible = (int)Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            // Rate controls are refreshed only while the form is editable.
            if (readOnly) RateVisible();
        }
		protected override bool doSaveCheck(Bill data)
		{
            // The detail check runs only when the base check passes, because && stops at the first
            // false.
            return base.doSaveCheck(data) &&
                   CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType, 0);
		}

        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Loading is left to the service proxy, and the caller's callback receives the result.
            Service.LoadOldSendBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }
	    #endregion 基本

        #region Event Proxy

        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e,IHashObject result)
        {
            // A null result means nothing was chosen, so the form is left as it is.
            if (result == null)
                return;
            SetReadOnlyVal(result);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender must be an XWSelectorEdit whose selector is a BKTypeSelector; the
            // selected row then takes the same path as the Enter key.
            var selector = (BKTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject SelectedData = (IHashObject)selector.SelectedData;
            SetReadOnlyVal(SelectedData);

            
        }
        private void SetReadOnlyVal(IHashObject result)
        {
            // Order matters: price locks first, then discount and price type, and last a server
            // reprice when this unit may not change prices.
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                UpdatePrice();
            }
        }
        private void UpdatePrice()
        {
            var bill = Form.Grid.SaveData();
            // Nothing is sent when the grid has no rows or no price type is chosen.
            if (bill == null || bill.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            var type = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
            // The call returns at once; the grid's data source is replaced when the server
            // answers.
            Service.GetPrice(bill, type, (IList Datasource) => { Form.Grid.DataSource = Datasource; });
        }
        private void SetBtypeAppend(IHashObject result)
        {
            IHashObject bill = (IHashObject)Pack.Form.DataSource;

            bool cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);

            NumberEdit discount = Pack.Discount;
            // The unit's discount is applied only when salezekou is present and the grid type is
            // "2" or "4": it goes into the bill data, is recalculated through a fresh
            // GridCalcRunner, and then shown in the editor.
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && (bill["gridtype"].ToString() == "2" || bill["gridtype"].ToString() == "4"))
            {
                bill[discount.DataField] = result["salezekou"];
                new GridCalcRunner(Pack)._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discount.Value = result["salezekou"];
            }
           DropDownEdit priceType = Pack.PriceType;
           // A price value that is empty or "0" means the unit has no price type, and editing
           // stays allowed.
           if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
           {
               var isflag = true;
               // isflag stays true only when no item in the price-type list matches the unit's
               // price value.
               for (var i = 0; i < priceType.ItemCount; i++)
               {
                   ListItem li = priceType.Items[i];
                   if (li.Value.ToString() == result["price"].ToString())
                   {
                       priceType.Value = result["price"];
                       isflag = false;
                   }
               }
               // Editing is blocked only when no price type matched and the unit may not change
               // prices; for example, price "3" with no list item "3" and cannotmodifyprice true
               // makes the grid read-only, disables both save buttons and raises the alert.
               NoPriceLimitSet(!isflag || !cannotmodifyprice);
               UIUtils.CheckAlert(isflag,ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
           }
           else NoPriceLimitSet(true);
        }

        /// <summary>
        /// True makes the grid editable and enables draft and final save; false does the reverse.
        /// </summary>
        private void NoPriceLimitSet(bool b)
        {
            Form.Grid.IsReadOnly = !b;
            Form.VaildataSave.IsEnabled = b;
            Form.VaildataDraft.IsEnabled = b;
        }

        public void doImportBill(object sender, EventArgs e)
        {
            // A clone is edited so the form's own data changes only when the merged bill is
            // assigned back.
            IHashObject bill = Form.SaveData(true).Clone();
            IList billDetails = (IList)bill["details"];

            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            // The allowed source bill types are passed as one comma-separated string, and
            // billcount is how many detail rows the bill has now.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["issale"] = "1";
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                //部分引单需要清除ktypeid
                bill["ktypeid"] = null;
                bill["kfullname"] = null;

                IHashObject result = action.Form.SaveData();

                IList SelectedItems1 = (IList)result["SelectedItems1"];
                // Each first-list item overwrites the header explain, so the last item's value is
                // the one kept.
                for (int i = 0, count = SelectedItems1.Count; i < count; i++)
                {
                    var SelectedItem = (HashObject)SelectedItems1[i];
                    bill["explain"] = SelectedItem["explain"];
                    AllowCurrenyTrac(SelectedItem);
                }

                var SelectedItems = (IList)result["SelectedItems"];//扣除无货的,即可销售的
                for (int i = 0, count = SelectedItems.Count; i < count; i++)
                {
                    IHashObject SelectedItem = (HashObject)SelectedItems[i];

                    SelectedItem = new StatUtils().doImportBillRowData(SelectedItem);
                    var row = new HashObject();
                    _initDetailData(row);
                    // Each picked row is converted, merged with the defaults from _initDetailData,
                    // then run through currency and assistant-unit calculation.
                    var billDetail = StringHelper.CombineHash(row, SelectedItem);
                    GridCalcRunner.CurrencyChange(billDetail);
                    GridCalcRunner.SetAssistantUnit(billDetail);
                    // For example munit "box", munitrate 12.50 and unit "pc" give "1 box = 12.5
                    // pc"; the "0.########" format drops trailing zeros.
                    billDetail["conversionrelationship"] = string.Format(
                        "1 {0} = {1} {2}",
                        billDetail.GetValue<string>("munit", ""),
                        billDetail.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                        billDetail.GetValue<string>("unit", ""));

                    // Rows are marked nocostlimit when the user lacks the cost-price check
                    // permission and the result is not flagged noprice.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !result.GetValue<bool>("noprice", false))
                    {
                        billDetail["nocostlimit"] = true;
                    }
                    billDetails.Add(billDetail);
                }

                // With a single warehouse, every row, old and new, has its warehouse and cargo
                // fields set to null, but only the keys it already holds.
                if (!Pack._IfUseMulKtype)
                {
                    for (var i = 0; i < billDetails.Count; i++)
                    {
                        var billDetail = (IHashObject)billDetails[i];
                        //清空后重新读取
                        if (billDetail.ContainsKey("ktypeid"))
                            billDetail["ktypeid"] = null;
                        if (billDetail.ContainsKey("kfullname"))
                            billDetail["kfullname"] = null;

                        if (billDetail.ContainsKey("ktypeid2"))
                            billDetail["ktypeid2"] = null;
                        if (billDetail.ContainsKey("kfullname2"))
                            billDetail["kfullname2"] = null;
                        #region ----[物流系统]----需处理单据引入仓位信息
                        if (billDetail.ContainsKey("outcargoid"))
                            billDetail["outcargoid"] = null;
                        if (billDetail.ContainsKey("incargoid"))
                            billDetail["incargoid"] = null;
                        if (billDetail.ContainsKey("cargofullnameout"))
                            billDetail["cargofullnameout"] = null;
                        if (billDetail.ContainsKey("cargofullnamein"))
                            billDetail["cargofullnamein"] = null;
                        if (billDetail.ContainsKey("cargoid"))
                            billDetail["cargoid"] = null;
                        if (billDetail.ContainsKey("cargofullname"))
                            billDetail["cargofullname"] = null;
                        #endregion
                    }
                }

                bill["details"] = billDetails;
                // The merged bill replaces the form data before the code, warehouse, stock
                // quantity and price steps run against it.
                Form.DataSource = bill;
                
                // The bill code is regenerated only when the server says so, and that answer comes
                // back asynchronously.
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号",reGet =>
                {
                    if (reGet) ButtonClickRunner.doGetNewBillCode("GET");
                });
                ChangeGridKtype(Form.Stock);

                doChangeAccountQty(Form.Stock);

                RefreshPrice(Form.Grid);
                // The bill is marked modified so the changes count as unsaved.
                _modified = true;
            };
        }

        public void doDrdjmx(object sender, EventArgs e)
        {
            // Runs the import only while its button is visible and enabled, so this route obeys
            // the same state as the button.
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }


        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is visible and enabled.
            if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled) return;
            var data = new HashObject();
            // The raw hidden-field text is passed on, so "1" reaches the upload page as read-only.
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject updata = upAction.GetUpData;
                // The form is marked changed and the attachment popup rebuilt only when at least
                // one file was uploaded; the popup is cleared either way.
                if (updata.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.SHOWMODE);
                }
            };
        }

        protected override void SetPriceCanModify(IHashObject loadBill)
        {
            // A loaded bill gets the price locks first and then its discount.
            SetPriceReadOnly(loadBill);
            SetZk(loadBill);
        }

        private void SetZk(IHashObject data)
        {
            IHashObject bill = Form.DataSource as IHashObject;
            NumberEdit discount = Pack.Discount;
            // Uses the same salezekou and grid type "2"/"4" rule as SetBtypeAppend, but only sets
            // the editor and bill data, with no grid recalculation.
            if (data.ContainsKey("salezekou") && data["salezekou"] != null &&
                (bill["gridtype"].ToString() == "2" || bill["gridtype"].ToString() == "4"))
            {
                discount.Value = data["salezekou"];
                bill["discount"] = data["salezekou"];
            }
        }

        private void SetPriceReadOnly(IHashObject loadBill)
        {
            // Same inversion as in _refreshUI: readOnly is true when hdnGridReadOnly is not "1".
            var val = Convert.ToString(Form.hdnGridReadOnly.Value);
            var readOnly = val != "1";
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
            }
            else
            {
                // Tax and discount are enabled only when the form is editable and their
                // server-context lock flag is false; the price and total columns locked in the
                // first branch are not reset here.
                Form.Tax.IsEnabled = (Boolean)ServerContext["taxReadOnly"] ? false : readOnly;
                Form.Discount.IsEnabled = (Boolean)ServerContext["discountReadOnly"] ? false : readOnly;
                // Price type is read-only when the form is read-only or the user lacks the
                // sale-price choice permission.
                Form.PriceType.IsReadOnly = !readOnly || !Limit.LIMIT_SALEPRCECHOISE;
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
        }

        #endregion
        /// <summary>
        /// Builds the action on a form that already exists.
        /// </summary>
        public WtBackBillAction(WtBackBillForm form) : base(form) { }
        /// <summary>
        /// Builds the action without a form, which CreateForm supplies.
        /// </summary>
        public WtBackBillAction() : base() { }

        protected override WtBackBillForm CreateForm()
        {
            // The layout comes from the Vch/WtBackBill.gaml resource.
            return GamlReader.LoadForm<WtBackBillForm>("Vch/WtBackBill.gaml");
        }

	}
}
