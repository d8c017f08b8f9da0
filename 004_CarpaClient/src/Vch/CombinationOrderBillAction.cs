/*
 * Drives a combination sales order bill form built from two linked grids. The upper
 * GridCombination holds combination products and plain goods; the lower Grid holds component
 * goods. Rows in both grids are tied together by a shared "pindexid" value. Selecting, editing,
 * deleting, stopping or re-linking a row in one grid updates the rows with the same pindexid in
 * the other. CombinationCalcRunner is then asked to spread quantities, prices and tax totals
 * again. Loading an order or importing quote bills happens in service or dialog callbacks that
 * fill the form and then recompute which controls are editable. Validation requires matching
 * ntaxtotal sums and an upper row for every lower row.
 */
namespace CarpaClient.Vch
{
    using CarpaClient;
    using SelneFen.Vch;
    using CarpaClient.AC;
    using CarpaClient.Base;
    using CarpaClient.Common;
    using CarpaClient.Controls;
    using CarpaClient.Plug;
    using CarpaClient.QP.Stat;
    using CarpaClient.QP.Vch;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using CarpaClient.Vch.Extensions;
    using CarpaClient.Vch.PriceRules;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Form action for the combination order bill, typed on its gaml form and its service proxy.
    /// Most handlers first run the inherited GoodsBillAction logic and then resynchronise the two
    /// grids.
    /// </summary>
    public class CombinationOrderBillAction : GoodsBillAction<CombinationOrderBillForm, CombinationOrderBillServiceProxy>
    {
        /// <summary>
        /// Read only by Grid_SelectedRowDeleting, which cancels every lower-grid row deletion while
        /// this is false. Starts as true.
        /// </summary>
        private bool isDelete = true;
        /// <summary>
        /// Cleared at the start of AfterCombinationPtypeSelector, before selected goods are written
        /// into the grids.
        /// </summary>
        private bool isExecSerialCellValueChangeFunc = true;

        /// <summary>
        /// Hands an already created form to the base action.
        /// </summary>
        public CombinationOrderBillAction(CombinationOrderBillForm form) : base(form)
        {
        }

        /// <summary>
        /// Leaves form creation to the base class, which can call CreateForm.
        /// </summary>
        public CombinationOrderBillAction()
        {
        }

        /// <summary>
        /// Builds the form from its gaml layout file.
        /// </summary>
        protected override CombinationOrderBillForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationOrderBillForm>("Vch/CombinationOrderBill.gaml");
        }

        /// <summary>
        /// Runs the base setup first, so that Form, ServerContext, Pack and the grids exist before
        /// they are changed here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Loaded += (sender, e) =>
            {
                if (base.Form.DataSource != null)
                {
                }
            };
            // A missing "OrderGridReadOnly" server variable counts as true. Only an explicit false
            // changes the grid state below.
            bool flag = base.ServerContext.VariableExists("OrderGridReadOnly") ? ((bool) base.ServerContext["OrderGridReadOnly"]) : true;
            // When flag is true, the main grid keeps its current read-only state. When flag is
            // false, the grid is forced editable. GridCombination is driven by the same flag, but
            // in the true case it takes the main grid's state.
            base.Form.Grid.IsReadOnly = flag ? base.Form.Grid.IsReadOnly : flag;
            base.Form.GridCombination.IsReadOnly = flag ? base.Form.Grid.IsReadOnly : flag;
            // When grid editing is forced on, the goods lookup, filter and draft load/validate
            // controls are shown and unlocked.
            if (!flag)
            {
                base.Form.UserCodeOrFullName.IsVisible = true;
                base.Form.UserCodeOrFullName.IsEnabled = true;
                base.Form.UserCodeOrFullName.IsReadOnly = false;
                base.Form.QueryFilter.IsVisible = true;
                base.Form.QueryFilter.IsEnabled = true;
                base.Form.QueryFilter.IsReadOnly = false;
                base.Form.QueryPtype.IsVisible = true;
                base.Form.QueryPtype.IsEnabled = true;
                base.Form.LoadDraft.IsEnabled = true;
                base.Form.LoadDraft.IsVisible = true;
                base.Form.VaildataDraft.IsEnabled = true;
                base.Form.VaildataDraft.IsVisible = true;
            }
            // Export is switched off on both grids.
            base.Form.GridCombination.AllowExport = false;
            base.Form.Grid.AllowExport = false;
            // The sale price handler is built from the shared Pack and the grid calculation
            // runner. Later price lookups on this form use it.
            base.PriceHandler = SalePriceHandlerFacotry.Default.Create(base.Pack, base.GridCalcRunner);
            // Receivable and payable balance totals each follow their own permission. The combined
            // total at ysyftotal needs both permissions.
            base.Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            base.Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            base.Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            base.Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            base.Form.ysyftotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            // The locknumber column is hidden on V1 versions.
            base.Form.Grid.Columns["locknumber"].IsVisible = !AppUtilsClient.IsV1Version();
            // Balances are fetched only for a saved bill. A null id or an id of "-1" skips the
            // call.
            if ((base.Form.BillNumberId.Value != null) && (base.Form.BillNumberId.Value.ToString() != "-1"))
            {
                this.GetYsYfTotal();
            }
            // The lanvatotypeid column on the upper grid follows the system flag
            // SysData.useLanvatoType.
            base.Form.GridCombination.FindColumn("lanvatotypeid").IsVisible = SysData.useLanvatoType;
        }

        /// <summary>
        /// Recomputes which header controls, buttons and grids can be used, from the hidden
        /// read-only field, the server override and the current row states.
        /// LoadCombinationOrderBill calls it after loading an order.
        /// </summary>
        public override void _refreshUI()
        {
            string str = base.Form.hdnGridReadOnly.Value.ToString();
            // flag means "editable": any hidden value other than "1" allows editing.
            bool flag = str != "1";
            // An explicit false for OrderGridReadOnly locks the header but sets OnlyGridCanModify,
            // so only grid contents stay open to change.
            if (base.ServerContext.VariableExists("OrderGridReadOnly") && !((bool) base.ServerContext["OrderGridReadOnly"]))
            {
                flag = false;
                base.OnlyGridCanModify = true;
            }
            // Every header input and header button in this array is enabled or disabled together
            // by the flag.
            IControl[] arr = new IControl[] { base.Form.Tax, base.Form.Discount, base.Form.PriceType, base.Form.BillDate, base.Form.BillCode, base.Form.Employee, base.Form.Subsite, base.Form.Department, base.Form.Btype, base.Form.Stock, base.Form.ReachDate, base.Form.WayBillcode, base.Form.GoodsNumber, base.Form.PackWay, base.Form.Tel, base.Form.Explain, base.Form.Comment, base.Form.ShowHeadDetail, base.Form.UserCodeOrFullName, base.Form.QueryFilter, base.Form.QueryPtype, base.Form.btnSendMessage, base.Form.LoadDraft, base.Form.VaildataDraft, base.Form.preTotal, base.Form.Atype, base.Form.PriceAdjust, base.Form.LoadQuoteAskBill, base.Form.Denominated, base.Form.Currency, base.Form.entryCode, base.Form.StockQtyInTime };
            base.BatchEnabled(arr, flag);
            // Close and audit are offered only when the bill is not editable, the reverse of the
            // header controls.
            base.Form.btnClose.IsEnabled = !flag;
            base.Form.auditBill.IsVisible = !flag;
            // Query-bill needs a saved bill (id not -1), the bill-check permission and a true
            // isbtnQueryBill value.
            base.Form.btnQueryBill.IsVisible = ((int) base.Form.BillNumberId.Value) != -1 && (Limit.LIMIT_BILLCENTEROT_BILLCHECK && ((bool) base.Form.isbtnQueryBill.Value));
            // A bill that already created a payment or prepayment (iscreatepayorpre is 1) keeps
            // subsite, partner, deposit and deposit account locked. A missing key reads as -1 and
            // does not lock them.
            if (base.Form.SaveData().GetValue<int>("iscreatepayorpre", -1).Equals(1))
            {
                base.Form.Subsite.IsReadOnly = true;
                base.Form.Btype.IsReadOnly = true;
                base.Form.preTotal.IsEnabled = false;
                base.Form.Atype.IsReadOnly = true;
            }
            // Rate controls are refreshed only in editable mode.
            if (flag)
            {
                base.RateVisible();
            }
            // Both grids follow the same editable flag as the header.
            base.Form.Grid.IsReadOnly = !flag;
            base.Form.GridCombination.IsReadOnly = !flag;
            // Pre-settle stays disabled for a new bill (id -1). It is also disabled when IfAudit
            // is false and the AuaditValue hidden field is not -9. For example, a saved bill with
            // IfAudit false and AuaditValue -9 keeps pre-settle enabled, and so does a saved bill
            // whose IfAudit is null.
            if ((((int) base.Form.BillNumberId.Value) == -1) || (((base.Form.IfAudit.Value != null) && !((bool) base.Form.IfAudit.Value)) && (Convert.ToInt32(base.Form.FindControl<HiddenField>("AuaditValue").Value) != -9)))
            {
                base.Form.PreSettle.IsEnabled = false;
            }
            else
            {
                base.Form.PreSettle.IsEnabled = true;
            }
            // VIP card input is disabled as soon as any upper row has billover 1. A missing
            // billover counts as 0.
            bool flag2 = true;
            IList list = base.Form.GridCombination.SaveData();
            foreach (IHashObject obj2 in list)
            {
                if (obj2.GetValue<int>("billover", 0) == 1)
                {
                    flag2 = false;
                    break;
                }
            }
            base.Form.VipInput.IsEnabled = flag2;
        }

        /// <summary>
        /// Runs extra checks before handing the VIP card entry to the base handler. The handler
        /// does nothing while the VIP input is hidden.
        /// </summary>
        public void doVipCardInput(object sender, EventArgs e)
        {
            if (!base.Form.VipInput.IsVisible)
            {
                return;
            }
            // The currency value must parse as an int, and the service is asked whether it is the
            // system currency.
            int num = int.Parse(base.Form.Currency.Value.ToString());
            IHashObject obj2 = base.Service.CheckIsSysCID(num);
            // The check fails when the service reports a count of "0", that is, when the currency
            // is not the system base currency.
            UIUtils.CheckError((obj2["count"].ToString() == "0"), "币种必须为系统本位币！");
            int num2 = base.Service.GetOrderBillState(base.Form.BillNumberId.Value.ToString());
            // The order state returned by the service must be 0 or 1. Any other state means
            // outbound bills already reference the order.
            UIUtils.CheckError(!((num2 == 0) || (num2 == 1)), "对应订单已经被出库单引用，不能再录入会员卡！");
            base.doVipCardInput(sender, e);
        }

        /// <summary>
        /// Loads custom field data for an imported bill. The six id arguments are passed as empty
        /// strings, so only the bill type and number pick the data.
        /// </summary>
        public override void ImportBillLoadCustomData(BillType billtype, int billnumberid, IHashObject billInfo = null)
        {
            this.CustomUtil.ImportCustomData(billtype, billnumberid, "", "", "", "", "", "");
            if (billInfo != null)
            {
                // Display fields are loaded only when the caller passes the bill's info.
                this.CustomUtil.LoadDisplayFields(billInfo);
            }
        }

        /// <summary>
        /// Load-time handler that applies the same pre-settle rule as _refreshUI, but can only
        /// disable the button, never enable it.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            if ((((int) base.Form.BillNumberId.Value) == -1) || (((base.Form.IfAudit.Value != null) && !((bool) base.Form.IfAudit.Value)) && (Convert.ToInt32(base.Form.FindControl<HiddenField>("AuaditValue").Value) != -9)))
            {
                base.Form.PreSettle.IsEnabled = false;
            }
            // The extra locking below runs only while the bill is editable, that is, when the
            // hidden read-only value is not "1".
            if (base.Form.hdnGridReadOnly.Value.ToString() != "1")
            {
                // When isyapi is "1", the partner, currency, code and date are locked, goods
                // lookup and quote loading are turned off, and row deletion is hidden.
                if ((base.Form.isyapi.Value != null) && (base.Form.isyapi.Value.ToString() == "1"))
                {
                    base.Form.Btype.IsReadOnly = true;
                    base.Form.Denominated.IsReadOnly = true;
                    base.Form.Currency.IsReadOnly = true;
                    base.Form.BillCode.IsReadOnly = true;
                    base.Form.BillDate.IsReadOnly = true;
                    base.Form.Currency.IsReadOnly = true;
                    base.Form.QueryPtype.IsEnabled = false;
                    base.Form.UserCodeOrFullName.IsReadOnly = true;
                    base.Form.QueryFilter.IsReadOnly = true;
                    base.Form.LoadQuoteAskBill.IsEnabled = false;
                    (base.Form.Grid.FindColumn("deleteColumn") as RowDeleteColumn).IsVisible = false;
                    // These data fields stay editable on isyapi bills: stock, cargo, price, base,
                    // free item, goods number and the two quantity fields.
                    string[] strArray = new string[] { "ktypeid", "cargoid", "curmsaleprice", "base", "itemid", "goodsnumber", "mqty", "nqty" };
                    foreach (Column column in base.Form.Grid.Columns)
                    {
                        // Array.IndexOf returns -1 for a field that is not in the list, so every
                        // other column is disabled.
                        if (Array.IndexOf<string>(strArray, column.DataField) < 0)
                        {
                            column.IsEnabled = false;
                        }
                    }
                    base.Form.entryCode.IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Opens the base-info editor for the selected partner using the "B" type code.
        /// </summary>
        public void DoBtypeDetailClick(object sender, EventArgs e)
        {
            string str = "";
            str = base.Form.Btype.Value.ToString();
            // A partner must be selected. An empty Btype value stops with an error.
            UIUtils.CheckError((str == null) || (str == ""), "没有选中往来单位！");
            new BaseUtilsClient(null).doEdit(base.Form, "B", str, false, "", "3");
        }

        /// <summary>
        /// Opens the goods detail page for the selected lower-grid row.
        /// </summary>
        public void DoPtypeDetailClick(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.Form.Grid.SelectedRowData;
            // The row must exist, contain typeid and have a non-empty typeid.
            UIUtils.CheckError(((selectedRowData == null) || !selectedRowData.ContainsKey("typeid")) || (selectedRowData["typeid"].ToString() == ""), "没有选中商品！");
            // The flag is written onto the row object itself before all of its keys are copied
            // into the detail page's parameters.
            selectedRowData["ifptypedetail"] = "1";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction), new object[0]);
            selectedRowData.CopyTo(action.PageParams);
            ((IPageAction) action).ExecuteModal();
        }

        public void doImportBill(object sender, EventArgs e)
        {
        }

        public void doImport(object sender, EventArgs e)
        {
        }

        internal void ImportProduceModel(object sender, EventArgs e)
        {
        }

        public void doHistoryBj(object sender, EventArgs e)
        {
            // Shows quote history for the selected lower-grid row, scoped by bill type and
            // subsite.
            new StatUtils().doHistoryBj(base.Form.Grid.SelectedRowData, base.Form.BillType.Value.ToString(), base.Form.Subsite.Value.ToString());
        }

        public void doHistoryOrder(object sender, EventArgs e)
        {
            // Order history works on the upper grid's selected row, unlike quote history, which
            // reads the lower grid.
            IHashObject selectedRowData = base.Form.GridCombination.SelectedRowData;
            UIUtils.CheckError((selectedRowData == null) || !selectedRowData.ContainsKey("typeid"), "没有选中商品！");
            UIUtils.CheckError((selectedRowData["typeid"].ToString() == ""), "没有选中商品！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectHistoryOrderBillAction), new object[0]);
            selectedRowData.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = base.Form.Subsite.Value;
            // Uses the same bill type value that doLoadOrder passes to its selector.
            action.PageParams["billtype"] = 0x139;
            action.ExecuteModal();
        }

        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            // Sale history uses the upper grid row, the partner and the fixed type code "12".
            new StatUtils().doShowHisSaleInfo(base.Form.GridCombination.SelectedRowData, base.Form.Btype.Value.ToString(), base.Form, base.Form.Subsite.Value.ToString(), "12");
        }

        public void doHistoryKcXj(object sender, EventArgs e)
        {
            // Stock inquiry history reads the lower grid's selected row.
            new StatUtils().doHistoryKcXj(base.Form.Grid.SelectedRowData, base.Form.BillType.Value.ToString(), base.Form.Subsite.Value.ToString());
        }

        public void doShowVkInfo(object sender, EventArgs e)
        {
            // VIP card info is shown for the upper grid's selected row.
            new StatUtils().doShowVkInfo(base.Form.GridCombination.SelectedRowData, base.Form, "", base.Form.BillType.Value.ToString(), base.Form.Subsite.Value.ToString());
        }

        /// <summary>
        /// Sends the whole form data for pre-settlement, but only while the button is visible and
        /// enabled.
        /// </summary>
        public void doPreSettle(object sender, EventArgs e)
        {
            if (base.Form.PreSettle.IsVisible && base.Form.PreSettle.IsEnabled)
            {
                // Recomputes the standard-currency deposit first, so the saved data holds current
                // converted amounts.
                this.DoPerTotalChange(base.Form.preTotal, EventArgs.Empty);
                new StatUtils().PreSettle(base.Form.SaveData(), "sale");
            }
        }

        /// <summary>
        /// Opens the attachment dialog with the bill's read-only state, type, number and guid. It
        /// reacts only if the user confirms.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (base.Form.btnUpFile.IsVisible && base.Form.btnUpFile.IsEnabled)
            {
                IHashObject _id = new HashObject();
                _id["readonly"] = base.Form.hdnGridReadOnly.Value.ToString();
                _id["billtype"] = base.Form.BillType.Value;
                // Attachments are filed under bill index type 0.
                _id["billindextype"] = 0;
                _id["billnumberid"] = base.Form.BillNumberId.Value;
                _id["guid"] = base.Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
                _id.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // Handles the dialog's Ok event. Existing attachment popups are always cleared,
                // but the form is marked changed and the popup rebuilt only when at least one file
                // was uploaded.
                upAction.Form.Ok += delegate (object s1, CancelEventArgs e1) {
                    FloatingControlImplement.ClearInCludeFilePopup(base.Form);
                    IHashObject upData = upAction.GetUpData;
                    if (upData.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(base.Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(base.Pack.Form, BillState.OrderDocumentPart);
                    }
                };
            }
        }

        public void doBtnExplain(object sender, EventArgs e)
        {
            new StatUtils().doBtnExplain();
        }

        /// <summary>
        /// After a partner is picked, its data drives the price locking, discount and default price
        /// type.
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BKTypeSelector selector = (BKTypeSelector) ((sender as XWSelectorEdit).Selector);
            IHashObject result = (IHashObject) selector.SelectedData;
            this.SetReadOnlyVal(result);
        }

        /// <summary>
        /// The order matters here: SetBtypeAppend picks the partner's price type, and only then
        /// does UpdatePrice reprice the rows, and only for a partner whose price cannot be
        /// modified.
        /// </summary>
        private void SetReadOnlyVal(IHashObject result)
        {
            this.SetPriceReadOnly(result);
            this.SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                this.UpdatePrice();
            }
        }

        private void SetPriceReadOnly(IHashObject loadBill)
        {
            string str = base.Form.hdnGridReadOnly.Value.ToString();
            // flag is true when editable. A locked-price partner makes price, total and price type
            // read-only.
            bool flag = str != "1";
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                base.Form.Grid.Columns["price"].IsReadOnly = true;
                base.Form.Grid.Columns["total"].IsReadOnly = true;
                base.Form.PriceType.IsReadOnly = true;
            }
            else
            {
                // The server flags taxReadOnly and discountReadOnly must exist as bools. Either
                // flag being true disables its control even in editable mode.
                base.Form.Tax.IsEnabled = (bool) base.ServerContext["taxReadOnly"] ? false : flag;
                base.Form.Discount.IsEnabled = (bool) base.ServerContext["discountReadOnly"] ? false : flag;
                // The price type can be chosen only when the bill is editable and the user holds
                // the sale price choice permission.
                base.Form.PriceType.IsReadOnly = (flag && Limit.LIMIT_SALEPRCECHOISE) ? false : true;
            }
        }

        /// <summary>
        /// Applies a newly chosen partner's default discount and price type to the bill.
        /// </summary>
        private void SetBtypeAppend(IHashObject result)
        {
            IHashObject dataSource = (IHashObject) base.Pack.Form.DataSource;
            bool flag = result.GetValue<bool>("cannotmodifyprice", false);
            NumberEdit discount = base.Pack.Discount;
            // The partner's sale discount is applied only when it is present and the form's
            // gridtype is "2" or "4".
            if ((result.ContainsKey("salezekou") && (result["salezekou"] != null)) && ((dataSource["gridtype"].ToString() == "2") || (dataSource["gridtype"].ToString() == "4")))
            {
                dataSource[discount.DataField] = result["salezekou"];
                // The bill-wide discount is recalculated through the grid runner as well as stored
                // in the data and shown in the control, so the rows follow the new discount.
                this.GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discount.Value = result["salezekou"];
            }
            DropDownEdit priceType = base.Pack.PriceType;
            // The price type is reset to the first item before the partner's own type is looked
            // up.
            priceType.SelectedIndex = 0;
            // The partner's "price" wins. Otherwise "saleprice" is used, and "0" is the fallback,
            // which means no preset type.
            string json = result.GetValue<string>("price", result.GetValue<string>("saleprice", "0"));
            // Scans the price type items for a matching value. For example, "3" selects the item
            // whose value is "3". If no item matches, an alert built from PriceAlertMsg is shown
            // and the first item stays selected.
            if (!string.IsNullOrEmpty(json) && (json != "0"))
            {
                bool flag2 = true;
                for (int i = 0; i < priceType.ItemCount; i++)
                {
                    ListItem item = priceType.Items[i];
                    if (item.Value.ToString() == json)
                    {
                        priceType.Value = json;
                        flag2 = false;
                        break;
                    }
                }
                UIUtils.CheckAlert(flag2, ClientBillUtils.PriceAlertMsg(json));
            }
        }

        /// <summary>
        /// Asks the server for fresh prices for every lower-grid row under the current price type.
        /// It does nothing when the grid is empty or no price type is selected.
        /// </summary>
        private void UpdatePrice()
        {
            IList data = base.Form.Grid.SaveData();
            if ((data != null) && (data.Count != 0))
            {
                if (base.Form.PriceType.Value == null)
                {
                    return;
                }
                // The numeric price type is turned into the string key the service expects. The
                // asynchronous callback replaces the whole lower grid data source with the priced
                // rows.
                string json = AppBillUtils.PriceType(Convert.ToInt32(base.Form.PriceType.Value));
                ((CombinationOrderBillServiceProxy) base.Service).GetPrice(data, json, Datasource => base.Form.Grid.DataSource = Datasource);
            }
        }

        /// <summary>
        /// Cancels deleting a lower-grid row on isyapi bills, or whenever isDelete is false.
        /// </summary>
        public void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            if (base.Form.isyapi.Value.ToString() == "1")
            {
                e.Cancel = true;
            }
            if (!this.isDelete)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Applies the base cell colouring and the row state rules first. A stopped row (billover
        /// 1) then gets orange text only if nothing has set a colour yet.
        /// </summary>
        public void doCellRenderingOrder(object sender, DataGridCellRenderingEventArgs e)
        {
            this.doCellRendering(sender, e);
            this.doRowRenderingcall(sender, e);
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                rowData = e.RowData as IHashObject;
                if ((rowData.GetValue<decimal>("billover") == 1M) && (e.TextColor == null))
                {
                    e.TextColor = "#FF8000";
                }
            }
        }

        /// <summary>
        /// Colours each row and enables or disables it according to delivered quantity, stop flag
        /// and reference flag.
        /// </summary>
        public void doRowRenderingcall(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject obj2 = (IHashObject) e.RowData;
            if (obj2 != null)
            {
                FXGrid grid = sender as FXGrid;
                decimal num = obj2.GetValue<decimal>("qty");
                decimal num2 = obj2.GetValue<decimal>("reachqty");
                int num3 = obj2.GetValue<int>("isref");
                // Every row is first re-enabled, so the rules below decide its enabled state
                // afresh on each render.
                grid.SetRowEnabled(e.RowIndex, true);
                // A fully reached row (reachqty > 0 and qty <= reachqty) is blue. It is disabled
                // only when it is also referenced. For example, qty 10 and reachqty 10 gives blue,
                // while qty 10 and reachqty 4 falls through to the rules below.
                if ((num2 > 0M) && (num <= num2))
                {
                    e.TextColor = "blue";
                    if (num3 > 0)
                    {
                        grid.SetRowEnabled(e.RowIndex, false);
                    }
                }
                else
                {
                    // Among rows that are not fully reached, a stopped row is orange and disabled,
                    // a referenced row is gray and disabled, and an uncoloured row gets black
                    // text.
                    decimal num4 = obj2.GetValue<decimal>("billover");
                    if (num4 == 1M)
                    {
                        e.TextColor = "#FF8000";
                        grid.SetRowEnabled(e.RowIndex, false);
                    }
                    else if (num3 > 0)
                    {
                        e.TextColor = "gray";
                        grid.SetRowEnabled(e.RowIndex, false);
                    }
                    else if (e.TextColor == null)
                    {
                        e.TextColor = "#000000";
                    }
                }
            }
        }

        /// <summary>
        /// After a lower-grid row is deleted, subsite and partner are unlocked once the lower grid
        /// is empty. Goods tax totals are then recomputed for all rows.
        /// </summary>
        public void doRowDeleted(object sender, EventArgs e)
        {
            if (base.Form.Grid.SaveData().Count == 0)
            {
                base.Form.Subsite.IsReadOnly = false;
                base.Form.Btype.IsReadOnly = false;
            }
            this.CombinationCalcRunner.PtypeTaxTotalChangeAll();
        }

        /// <summary>
        /// Refuses to delete a row that is stopped (billover 1) or referenced by another bill
        /// (isref &gt;= 1), with a message.
        /// </summary>
        internal void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e.RowData == null)
            {
                return;
            }
            if ((((IHashObject)e.RowData).GetValue<int>("billover") == 1) || (((IHashObject)e.RowData).GetValue<int>("isref") >= 1))
            {
                Galbenia.Windows.Common.MessageBox.Show("该行不能删除！");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rows that already carry a "state" key get it set to -1 when this column changes. Rows
        /// without the key are left as they are.
        /// </summary>
        internal void CommentChange(object sender, ColumnChangeEventArgs e)
        {
            if (((Dictionary<string, object>) (e.RowData as HashObject)).ContainsKey("state"))
            {
                (e.RowData as HashObject)["state"] = -1;
            }
        }

        /// <summary>
        /// Converts the deposit and the received amount from the bill currency into the standard
        /// currency, using the selected currency's rate. It does nothing when no currency item is
        /// selected.
        /// </summary>
        public void DoPerTotalChange(object sender, EventArgs e)
        {
            IHashObject selectedItem = (IHashObject) base.Form.Currency.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }
            // A missing rate reads as 0.
            decimal rate = selectedItem.GetValue<decimal>("rate", Convert.ToDecimal(0));
            // Currency basistype 0 selects the MULTIPLY rule; any other value selects DIVIDE. The
            // item must carry basistype.
            EXCHANGE_RATE_RULE exchange_rate_rule = 0 == ((int) ((IDictionary<string, object>) ((IHashObject) Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem))["basistype"]) ? EXCHANGE_RATE_RULE.MULTIPLY : EXCHANGE_RATE_RULE.DIVIDE;
            // A null deposit counts as 0. The converted value is written to the syspreTotal field
            // through the data controller.
            decimal? nullable = new CurrencyRateUse().GetStandardMoney(new decimal?(Convert.ToDecimal(base.Form.preTotal.Value ?? 0M)), new decimal?(rate), exchange_rate_rule);
            base.Form.DataController.SetValue(base.Form.syspreTotal.DataField, nullable);
            base.Form.DataController.SetValue(base.Form.TotalInmoney.DataField, new CurrencyRateUse().GetStandardMoney(new decimal?(Convert.ToDecimal(base.Form.NTotalInmoney.Value ?? 0M)), new decimal?(rate), exchange_rate_rule));
        }

        /// <summary>
        /// Opens the sale price type picker for the selected row. The chosen price is then fed back
        /// through doCurmSalePriceChange.
        /// </summary>
        public void doSelectPrice(object sender, EventArgs e)
        {
            DataGrid grid = ((XWNumberColumn) sender).OwningGrid;
            // Requires the sale price choice permission, an editable grid and an editable
            // curmsaleprice column.
            if (Limit.LIMIT_SALEPRCECHOISE)
            {
                if (grid.IsReadOnly)
                {
                    return;
                }
                if (grid.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
                IHashObject data = grid.SelectedRowData;
                if ((data != null) && data.ContainsKey("typeid"))
                {
                    // Gift rows and rows that are stopped or referenced keep their price, so the
                    // picker is not opened for them.
                    if (data.GetValue<string>("isgift") == "1")
                    {
                        return;
                    }
                    if ((data.GetValue<int>("billover") == 1) || (data.GetValue<int>("isref") > 0))
                    {
                        return;
                    }
                    // The callback builds a ColumnChangeEventArgs for the row, using the grid's
                    // previous selected index, the picked price and its type. Price change logic
                    // therefore runs as if the cell had been edited.
                    ClientBillUtils.SelecteSalePrePriceType(grid, base.Pack, this.GridCalcRunner, (decimal price, string type) => this.doCurmSalePriceChange(sender, new ColumnChangeEventArgs(data, grid.OldSelectedRowIndex, sender as Column, price, type)));
                }
            }
        }

        /// <summary>
        /// Handles clearing a lower row's combination link. The row then becomes a stand-alone
        /// entry under its own new pindexid.
        /// </summary>
        public void doCombinationPtypeChange(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.Form.Grid.SelectedRowData;
            if ((selectedRowData != null) && (((ICollection<KeyValuePair<string, object>>) selectedRowData).Count > 0))
            {
                // Only an empty combinationptypeid, meaning the link was removed, is acted on.
                if (string.IsNullOrEmpty(selectedRowData.GetValue<string>("combinationptypeid")))
                {
                    string str = selectedRowData.GetValue<string>("pindexid", string.Empty);
                    string str2 = string.Empty;
                    selectedRowData["combinationptypeid"] = "";
                    selectedRowData["combinationpfullname"] = "";
                    // The new key is typeid, the 1-based row index and a millisecond timestamp.
                    // For example, typeid "P01" in row index 2 becomes "P01_3_" followed by the
                    // 17-digit yyyyMMddHHmmssfff time.
                    selectedRowData["pindexid"] = selectedRowData.GetValue<string>("typeid") + "_" + ((base.Form.Grid.SelectedRowIndex + 1).ToString()) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    base.Form.Grid.ModifySelectedRowData(selectedRowData);
                    // If the row had a previous key, that old combination group is recomputed, now
                    // without this row, and the lower grid selection is cleared.
                    if (!string.IsNullOrEmpty(str))
                    {
                        this.CombinationCalcRunner.PtypeTaxTotalChange(str, true);
                        base.Form.Grid.ClearSelectedRowData();
                    }
                }
            }
        }

        /// <summary>
        /// Guards and performs deletion of an upper-grid row. DoDeleteIsQtyZero and
        /// GridCombinationRowClickDeleted call it.
        /// </summary>
        public void doGridCombinationRowDeleted(object sender, CancelEventArgs e)
        {
            IHashObject selectedRowData = base.Form.GridCombination.SelectedRowData;
            if (selectedRowData != null)
            {
                // Stopped or referenced rows cannot be deleted. A missing isref reads as 0.
                if ((selectedRowData.GetValue<int>("billover") == 1) || (selectedRowData.GetValue<int>("isref", 0) > 0))
                {
                    e.Cancel = true;
                    UIUtils.CheckAlert(true, "该行不能删除！");
                }
                else
                {
                    // On delete, the lower grid is rebuilt from every non-empty row whose pindexid
                    // differs from the deleted row's. This drops the component rows that belonged
                    // to it.
                    string str2 = selectedRowData.GetValue<string>("pindexid");
                    IList list = base.Form.Grid.SaveData();
                    IList list2 = new HashObjectList();
                    for (int i = 0; i < list.Count; i++)
                    {
                        HashObject obj2 = list[i] as HashObject;
                        if (((obj2 != null) && (((ICollection<KeyValuePair<string, object>>) obj2).Count > 0)) && !obj2.GetValue<string>("pindexid", "").Equals(str2))
                        {
                            list2.Add(obj2);
                        }
                    }
                    base.Form.Grid.DataSource = list2;
                }
            }
        }

        /// <summary>
        /// After the base selection change, the upper grid pushes the row's isgift value onto every
        /// component row that shares its pindexid and recomputes the combination totals. The lower
        /// grid recomputes that goods row's totals.
        /// </summary>
        public void onSelectChange(object sender, ColumnChangeEventArgs e)
        {
            base.onSelectChange(sender, e);
            // The two grids are told apart by their control Name, lower-cased to
            // "gridcombination".
            if (((System.Windows.FrameworkElement)(e.Column.OwningGrid)).Name.ToLower().Equals("gridcombination"))
            {
                foreach (IHashObject obj2 in this.CombinationCalcRunner.GetPtypeInfoByCombinationPtype((e.RowData as HashObject).GetValue<string>("pindexid")))
                {
                    obj2["isgift"] = (e.RowData as HashObject)["isgift"];
                    // Each component row is written back at its own __rowIndex so the lower grid
                    // shows the new gift flag.
                    base.Form.Grid.ModifyRowData(obj2.GetValue<int>("__rowIndex"), obj2, true);
                }
                this.CombinationCalcRunner.CombinationTaxTotalChange(e.RowData as HashObject);
            }
            else
            {
                this.CombinationCalcRunner.PtypeTaxTotalChange(e.RowData as HashObject);
            }
        }

        /// <summary>
        /// Referenced rows (isref &gt; 0) can never enter edit mode in either grid. Other rows go
        /// through the base checks first.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if ((rowData != null) && (rowData.GetValue<int>("isref", 0) > 0))
            {
                e.Cancel = true;
            }
            else
            {
                base.doGridCellBeginEdit(sender, e);
                if (((System.Windows.FrameworkElement)(e.Column.OwningGrid)).Name.ToLower().Equals("grid"))
                {
                    // On the lower grid, the goods code, name and tax cells are never editable.
                    if ((e.Column.DataField.ToLower().Equals("usercode") || e.Column.DataField.ToLower().Equals("fullname")) || e.Column.DataField.ToLower().Equals("tax"))
                    {
                        e.Cancel = true;
                    }
                    else if (e.Column.DataField.ToLower().Equals("serialsel") && ((e.RowData == null) || string.IsNullOrEmpty(((IHashObject) e.RowData).GetValue<string>("usercode"))))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the free item (itemid, itemname, customitemfrom) the same on the twin rows of the
        /// other grid that share the edited row's pindexid.
        /// </summary>
        public void doItemChange(object sender, ColumnChangeEventArgs e)
        {
            base.doItemChange(sender, e);
            DataGrid owningGrid = e.Column.OwningGrid;
            IHashObject selectedRowData = owningGrid.SelectedRowData;
            if ((selectedRowData != null) && (selectedRowData.Count != 0))
            {
                string pindex = selectedRowData.GetValue<string>("pindexid", string.Empty);
                bool iscombinationproduct = selectedRowData.GetValue<int>("iscombinationproduct", 0) == 1;
                if (!CarpaClient.StringExtensions.IsNullOrEmpty(pindex))
                {
                    // From the lower grid, only upper rows with the same pindexid that are not
                    // combination products get the item. These are the plain goods rows, which
                    // appear in both grids.
                    if (owningGrid == base.Form.Grid)
                    {
                        IList list = base.Form.GridCombination.SaveData();
                        foreach (IHashObject obj3 in list)
                        {
                            // Rows that do not match, or that are combination products, are
                            // skipped.
                            if ((obj3.GetValue<string>("pindexid", string.Empty) != pindex) || (obj3.GetValue<int>("iscombinationproduct", 0) == 1))
                            {
                            }
                            else
                            {
                                // An empty itemid string is stored as 0. Otherwise it is read as
                                // an int.
                                obj3["itemid"] = CarpaClient.StringExtensions.IsNullOrEmpty(selectedRowData.GetValue<string>("itemid", "")) ? 0 : selectedRowData.GetValue<int>("itemid", 0);
                                obj3["itemname"] = selectedRowData.GetValue<string>("itemname");
                                obj3["customitemfrom"] = selectedRowData.GetValue<int>("customitemfrom", 0);
                                // Senior price logic for the free item is run before the row is
                                // written back to the grid.
                                this.ButtonClickRunner.doSeniorPriceForFreeItem(obj3);
                                base.Form.GridCombination.ModifyRowData(obj3.GetValue<int>("__rowIndex"), obj3, true);
                            }
                        }
                    }
                    else if (owningGrid == base.Form.GridCombination)
                    {
                        // From the upper grid, the item is pushed down only when the edited row is
                        // a plain goods row, not a combination product.
                        if (!iscombinationproduct)
                        {
                            IList list2 = base.Form.Grid.SaveData();
                            foreach (IHashObject obj4 in list2)
                            {
                                if (obj4.GetValue<string>("pindexid", string.Empty) != pindex)
                                {
                                    continue;
                                }
                                else
                                {
                                    obj4["itemid"] = CarpaClient.StringExtensions.IsNullOrEmpty(selectedRowData.GetValue<string>("itemid", "")) ? 0 : selectedRowData.GetValue<int>("itemid", 0);
                                    obj4["itemname"] = selectedRowData.GetValue<string>("itemname");
                                    obj4["customitemfrom"] = selectedRowData.GetValue<int>("customitemfrom", 0);
                                    this.ButtonClickRunner.doSeniorPriceForFreeItem(obj4);
                                    base.Form.Grid.ModifyRowData(obj4.GetValue<int>("__rowIndex"), obj4, true);
                                    // Each matching lower row is selected before GetColumnAccount
                                    // runs, so the account calculation works on that row.
                                    base.Form.Grid.SelectedRowIndex = obj4.GetValue<int>("__rowIndex");
                                    this.GetColumnAccount(base.Form.Grid, obj4, "");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops one upper-grid detail on the server. It asks for a stop reason and a confirmation
        /// first. An already stopped row only shows a message.
        /// </summary>
        public void doStopDetails(object sender, EventArgs e)
        {
            IHashObject pdata = base.Form.GridCombination.SelectedRowData;
            if (pdata != null)
            {
                if (pdata.GetValue<int>("billover", 0) == 1)
                {
                    Galbenia.Windows.Common.MessageBox.Show("该明细已中止，不用再次中止!");
                }
                else
                {
                    // The request carries the saved bill's number and type, the row's orderid and
                    // the exec type "Stop".
                    IHashObject data = new HashObject();
                    IHashObject obj3 = base.Form.SaveData();
                    data["billnumberid"] = obj3["billnumberid"];
                    data["orderbilltype"] = obj3["billtype"];
                    data["orderid"] = pdata["orderid"];
                    data["exectype"] = "Stop";
                    StopReasonAction action = ObjFty.NewT<StopReasonAction>(new object[0]);
                    action.ExecuteModal();
                    // Runs when the user confirms the reason dialog. The reason is read from the
                    // dialog form, and a second confirmation guards the server call.
                    action.Form.Ok += delegate (object seder1, CancelEventArgs e1) {
                        IHashObject _id = action.Form.SaveData();
                        string stopreason = _id.GetValue<string>("stopreason", "");
                        MessageBoxConfirm.ConfirmOk("您确定中止该条明细？", delegate {
                            base.Service.StopOrFreeDetails(data, stopreason, result => {
                                Galbenia.Windows.Common.MessageBox.Show(result);
                                // Local rows change only when the result text equals the success
                                // message. Any other text is just shown.
                                if (result.Equals("中止成功"))
                                {
                                    pdata["billover"] = 1;
                                    pdata["stopreason"] = stopreason;
                                    base.Form.GridCombination.ModifySelectedRowData(pdata);
                                    IList list2 = base.Form.Grid.SaveData();
                                    // Every lower row with the same pindexid gets the same
                                    // billover and stopreason, then the lower grid is refreshed
                                    // from that list.
                                    foreach (IHashObject obj2 in list2)
                                    {
                                        if (obj2.GetValue<string>("pindexid", "") == pdata.GetValue<string>("pindexid", ""))
                                        {
                                            obj2["billover"] = 1;
                                            obj2["stopreason"] = stopreason;
                                        }
                                    }
                                    base.Form.Grid.Refresh(list2);
                                }
                            });
                        });
                    };
                }
            }
        }

        /// <summary>
        /// Undoes a stop on the selected upper row. It mirrors doStopDetails but has no reason
        /// dialog, uses exec type "Free" and clears the stop reason.
        /// </summary>
        public void doFreeStopDetails(object sender, EventArgs e)
        {
            IHashObject pdata = base.Form.GridCombination.SelectedRowData;
            if (pdata != null)
            {
                // A row whose billover is 0 or missing has nothing to undo.
                if (pdata.GetValue<int>("billover", 0) == 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("该明细未被中止，无需解除中止!");
                }
                else
                {
                    IHashObject data = new HashObject();
                    IHashObject obj3 = base.Form.SaveData();
                    data["billnumberid"] = obj3["billnumberid"];
                    data["orderbilltype"] = obj3["billtype"];
                    data["orderid"] = pdata["orderid"];
                    data["exectype"] = "Free";
                    MessageBoxConfirm.ConfirmOk("您确定解除中止该条明细？", delegate {
                        base.Service.StopOrFreeDetails(data, "", result => {
                            Galbenia.Windows.Common.MessageBox.Show(result);
                            // Only the exact success text resets billover to 0 on the upper row
                            // and on all lower rows sharing its pindexid.
                            if (result.Equals("解除中止成功"))
                            {
                                pdata["billover"] = 0;
                                pdata["stopreason"] = "";
                                base.Form.GridCombination.ModifySelectedRowData(pdata);
                                IList list2 = base.Form.Grid.SaveData();
                                foreach (IHashObject obj2 in list2)
                                {
                                    if (obj2.GetValue<string>("pindexid", "") == pdata.GetValue<string>("pindexid", ""))
                                    {
                                        obj2["billover"] = 0;
                                        obj2["stopreason"] = "";
                                    }
                                }
                                base.Form.Grid.Refresh(list2);
                            }
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Imports rows from chosen quote bills into a copy of the current form data and then makes
        /// that copy the form's data source.
        /// </summary>
        public void doQuoteBillOrder(object sender, EventArgs e)
        {
            IHashObject bill = base.Form.SaveData().Clone();
            // A8 versions need a subsite, and every version needs a partner, before the quote
            // selector opens.
            if (AppUtilsClient.IsA8Version())
            {
                UIUtils.CheckError(string.IsNullOrEmpty(base.Form.Subsite.Value.ToString()), "请先选择分支机构！");
            }
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.Btype.Value.ToString()), "请先选择往来单位！");
            // The cloned bill's "details" list is extended in place with the imported rows.
            IList billDetails = (IList) bill["details"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SelectDraftBillNewAction), new object[0]);
            action.PageParams["billType"] = 0xb8;
            action.PageParams["OperateType"] = 0xb8;
            action.PageParams["ktypeid"] = base.Form.Stock.Value;
            action.PageParams["dealbtypeid"] = base.Form.Btype.Value;
            if (AppUtilsClient.IsA8Version())
            {
                action.PageParams["stypeid"] = base.Form.Subsite.Value;
            }
            else
            {
                // Non-A8 versions always pass the fixed subsite code "00001".
                action.PageParams["stypeid"] = "00001";
            }
            action.PageParams["billcount"] = billDetails.Count;
            ((IPageAction) action).ExecuteModal();
            // Runs when the user confirms the quote selection dialog.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e2) {
                string str = base.Form.Stock.Value.ToString();
                string text = base.Form.Stock.Text.ToString();
                IHashObject obj2 = action.Form.SaveData();
                IList list = (IList) ((SelectDraftBillNewAction) action).Form.SelectedBill.Value;
                int i;
                for (i = 0; i < list.Count; i++)
                {
                    // Each selected quote bill is first passed through AllowCurrenyTrac.
                    this.AllowCurrenyTrac(list[i] as IHashObject);
                }
                IList list2 = (IList) obj2["SelectedItems"];
                i = 0;
                int num2 = list2.Count;
                while (i < num2)
                {
                    // Each picked item becomes a detail row: doImportBillRowData converts it, and
                    // the result is combined with the defaults from _initDetailData.
                    IHashObject obj3 = new StatUtils().doImportBillRowData((HashObject)list2[i]);
                    HashObject defaultData = new HashObject();
                    this._initDetailData(defaultData);
                    IHashObject obj4 = StringHelper.CombineHash(defaultData, obj3);
                    // With notusecomplet set, the quantity becomes the item's unused quantity.
                    if (obj2.GetValue<bool>("notusecomplet", false))
                    {
                        obj4["qty"] = obj3["notuseqty"];
                    }
                    // The stock is taken from the last existing detail. The header stock, when
                    // set, overrides it.
                    if (billDetails.Count != 0)
                    {
                        obj4["ktypeid"] = (((IHashObject) billDetails[billDetails.Count - 1]).GetValue<string>("ktypeid") == null) ? "" : ((IHashObject) billDetails[billDetails.Count - 1]).GetValue<string>("ktypeid");
                        obj4["kfullname"] = (((IHashObject) billDetails[billDetails.Count - 1]).GetValue<string>("kfullname") == null) ? "" : ((IHashObject) billDetails[billDetails.Count - 1]).GetValue<string>("kfullname");
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        obj4["ktypeid"] = str;
                        obj4["kfullname"] = text;
                    }
                    if (!string.IsNullOrEmpty(obj4.GetValue<string>("ktypeid", "")))
                    {
                        // When a stock is set, the first cargo that the service returns for it
                        // fills cargoid and cargofullname.
                        IList list3 = base.Service.GetKtypeCargo(obj4.GetValue<string>("ktypeid", ""));
                        obj4["cargoid"] = (list3[0] as IHashObject).GetValue<int>("cargoid", 0);
                        obj4["cargofullname"] = (list3[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                    obj4["pricesource"] = "来自调入报价单";
                    this.GridCalcRunner.SetAssistantUnit(obj4);
                    // Builds the unit conversion text. For munit "box", munitrate 12 and unit
                    // "pcs" it reads "1 box = 12 pcs". A missing rate is 1, and "0.########" drops
                    // trailing zeros, so 12.5000 prints as 12.5.
                    obj4["conversionrelationship"] = string.Format("1 {0} = {1} {2}", obj4.GetValue<string>("munit", ""), obj4.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), obj4.GetValue<string>("unit", ""));
                    billDetails.Add(obj4);
                    i++;
                }
                IList list4 = (IList) obj2["SelectedBill"];
                i = 0;
                num2 = list4.Count;
                while (i < num2)
                {
                    this.AllowCurrenyTrac((HashObject) list4[i]);
                    i++;
                }
                // Header values come from the first selected quote bill.
                IHashObject sourceData = list4[0] as IHashObject;
                bool flag = false;
                // Employee, department and partner are filled only when their header fields are
                // blank. A new partner also brings its price locking and discount.
                if (string.IsNullOrEmpty(base.Form.Employee.Text))
                {
                    bill["etypeid"] = sourceData["etypeid"];
                    bill["efullname"] = base.Service.GetBaseFullName("employee", sourceData["etypeid"].ToString());
                }
                if (string.IsNullOrEmpty(base.Form.Department.Text))
                {
                    bill["dtypeid"] = sourceData["dtypeid"];
                    bill["dfullname"] = base.Service.GetBaseFullName("department", sourceData["dtypeid"].ToString());
                }
                if (string.IsNullOrEmpty(base.Form.Btype.Text))
                {
                    bill["dealbtypeid"] = sourceData["dealbtypeid"];
                    bill["dealbname"] = base.Service.GetBaseFullName("btype", sourceData["dealbtypeid"].ToString());
                    this.SetPriceReadOnly(sourceData);
                    this.SetZk(sourceData);
                }
                // Explain, comment, rate and sysrow are always overwritten from the quote.
                bill["explain"] = sourceData["explain"];
                bill["comment"] = sourceData["comment"];
                bill["rate"] = sourceData["rate"];
                bill["sysrow"] = sourceData["sysrow"];
                bill["details"] = billDetails;
                // With multi-code enabled, the details are replaced by the service's version that
                // carries the partner's customer codes.
                if (base.Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
                {
                    IList list5 = base.Service.GetCustomerCode(bill["dealbtypeid"].ToString(), (IList) bill["details"]);
                    bill["details"] = list5;
                }
                // Quantities are accounted before the bill becomes the data source. Custom data is
                // then loaded for the first quote's bill number.
                this.doAccountQty(bill);
                base.Form.DataSource = bill;
                this.ImportBillLoadCustomData(BillType.QuoteBill, sourceData.GetValue<int>("billnumberid", -1), null);
                if (flag)
                {
                    base.Form.Employee.RaiseChange();
                }
                // The form is marked as modified, and subsite and partner are locked because the
                // rows now depend on them.
                this._modified = true;
                base.Form.Subsite.IsReadOnly = true;
                base.Form.Btype.IsReadOnly = true;
            };
        }

        /// <summary>
        /// Copies a source bill's sale discount into the discount control and the data source, only
        /// when the value is present and gridtype is "2" or "4". Unlike SetBtypeAppend, it does not
        /// recalculate the bill discount.
        /// </summary>
        private void SetZk(IHashObject data)
        {
            IHashObject dataSource = base.Form.DataSource as IHashObject;
            NumberEdit discount = base.Pack.Discount;
            if ((data.ContainsKey("salezekou") && (data["salezekou"] != null)) && ((dataSource["gridtype"].ToString() == "2") || (dataSource["gridtype"].ToString() == "4")))
            {
                discount.Value = data["salezekou"];
                dataSource["discount"] = data["salezekou"];
            }
        }

        /// <summary>
        /// Lets the user pick an existing order for the current subsite and partner, then loads it.
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            CombinationOrderBillForm form = base.Form;
            SelectOrderBillAction action = ObjectFactory.Create<SelectOrderBillAction>(typeof(SelectOrderBillAction), new object[0]);
            action.PageParams["billType"] = 0x139;
            action.PageParams["stypeid"] = form.Subsite.Value;
            action.PageParams["dealbtypeid"] = form.Btype.Value;
            action.PageParams["dealbname"] = form.Btype.Text;
            ((IPageAction) action).ExecuteModal();
            // On confirmation, the picked row's auditing flag is applied before the order is
            // loaded.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e2) {
                IHashObject returnRowData = action.ReturnRowData;
                base.SetAuditingFlag(action.ReturnRowData);
                this.LoadCombinationOrderBill(returnRowData);
            };
        }

        /// <summary>
        /// Fetches the full order asynchronously. The callback binds it and rebuilds the whole UI
        /// state, and the order of steps inside the callback matters.
        /// </summary>
        private void LoadCombinationOrderBill(IHashObject data)
        {
            base.Service.LoadOrderBill(data.GetValue<int>("billnumberid"), result => {
                base.OnlyGridCanModify = false;
                BillState orderstate = (BillState)((int)result["billstate"]);
                // For states where IsNotEdit is true, the audit flag is raised and the hidden
                // read-only value is set to 1 before _refreshUI runs below, so the header ends up
                // locked.
                if (this.IsNotEdit(orderstate))
                {
                    base.Pack._auditFlag = true;
                    base.Form.hdnGridReadOnly.Value = 1;
                }
                // Grid-only editing is allowed only for a checked order, with the load-modify
                // permission, not audited and with isyapi 0.
                if ((orderstate == BillState.OrderChecked) && ((Limit.LIMIT_SALELOADORDER_CANMODIFY && !result.GetValue<bool>("ifaudit")) && (result.GetValue<int>("isyapi") == 0)))
                {
                    base.OnlyGridCanModify = true;
                }
                else
                {
                    base.OnlyGridCanModify = false;
                }
                this.doLoadOrderBillData(result);
                PrintService service = new PrintService {
                    Service = { RequestId = base.Service.RequestId }
                };
                // Asks the print service, on the same request id, for the print count to show.
                ClientBillUtils.CreatePrintCountControl(base.Pack, service.GetBillPrintCount(base.Pack.BillNumberId.Value.ToString(), base.Pack.BillTypeEdit.Value.ToString()));
                if ((data != null) && (data.Count > 0))
                {
                    this.ImportBillLoadCustomData(BillType.OrderBill, data.GetValue<int>("billnumberid", -1), null);
                }
                // UI state is refreshed only after the data is bound, because _refreshUI reads the
                // form's hidden and row values.
                this._refreshUI();
                this.RefreshAuditBill();
                if ((((int) base.Form.BillNumberId.Value) == -1) || (((base.Form.IfAudit.Value != null) && !((bool) base.Form.IfAudit.Value)) && (Convert.ToInt32(base.Form.FindControl<HiddenField>("AuaditValue").Value) != -9)))
                {
                    base.Form.PreSettle.IsEnabled = false;
                }
                else
                {
                    base.Form.PreSettle.IsEnabled = true;
                }
                // The add-print-count button needs a user id other than "00001", a positive full
                // print count setting and the permission.
                if ((UserInfo.UserID != "00001") && ((UserConfig.BillFullPrintCount(BillType.OrderBill) > 0) && Limit.LIMIT_BILL_ADDPRINTCOUNT))
                {
                    base.Form.btnAddPrintCount.IsVisible = true;
                }
                FloatingControlImplement.ClearAllPopup(base.Pack.Form);
                // With AuditValue 1, an in-process order gets the not-checked popup.
                if ((base.Pack.AuditValue == 1) && (orderstate == BillState.OrderInProcess))
                {
                    orderstate = BillState.OrderNotChecked;
                }
                FloatingControlImplement.CreatePopup(base.Pack.Form, orderstate);
                FloatingControlImplement.CreatePopupIncludeFile(base.Form, (BillState)((int)result["billincludefile"]));
                // Price locking, discount and price type are applied from the loaded order in the
                // same order used when a partner is picked.
                this.SetPriceReadOnly(result);
                this.SetZk(result);
                this.SetBtypeAppend(result);
                CostomFieldUtils.UpdataDisplayData(base.Form);
                this.ImportBillLoadCustomData(BillType.OrderBill, result.GetValue<int>("billnumberid", -1), null);
                this.OtherTpyeSetContol();
                if ((result != null) && result.GetValue<int>("iscreatepayorpre").Equals(1))
                {
                    base.Form.Subsite.IsReadOnly = true;
                    base.Form.Btype.IsReadOnly = true;
                    base.Form.preTotal.IsEnabled = false;
                    base.Form.Atype.IsReadOnly = true;
                }
                // In grid-only mode, lookup and draft controls are reopened and both grids are
                // made editable again after _refreshUI locked them.
                if (this.OnlyGridCanModify)
                {
                    base.Form.UserCodeOrFullName.IsVisible = true;
                    base.Form.UserCodeOrFullName.IsEnabled = true;
                    base.Form.UserCodeOrFullName.IsReadOnly = false;
                    base.Form.QueryFilter.IsVisible = true;
                    base.Form.QueryFilter.IsEnabled = true;
                    base.Form.QueryFilter.IsReadOnly = false;
                    base.Form.QueryPtype.IsVisible = true;
                    base.Form.QueryPtype.IsEnabled = true;
                    base.Form.LoadDraft.IsEnabled = true;
                    base.Form.LoadDraft.IsVisible = true;
                    base.Form.VaildataDraft.IsEnabled = true;
                    base.Form.VaildataDraft.IsVisible = true;
                    base.Form.Grid.IsReadOnly = false;
                    base.Form.GridCombination.IsReadOnly = false;
                    this.doSetGridEnabled(base.Form.GridCombination, true);
                    this.doSetGridEnabled(base.Form.Grid, true);
                }
                // A new selection (billnumberid "-1") uses the new-bill print setting, and any
                // other id uses the draft setting.
                bool flag = UserConfig.BillPrintNew(BillType.OrderBill);
                bool flag2 = UserConfig.BillPrintDraft(BillType.OrderBill);
                bool flag3 = flag;
                if (data.GetValue<string>("billnumberid") != "-1")
                {
                    flag3 = flag2;
                }
                BillPrintLimitUtils.SetBillPrintLimit(base.Pack, flag3);
                this.GetYsYfTotal();
                // Real-time stock can be used on orders that are not audited. Its visibility
                // follows the permission.
                if (!data.GetValue<bool>("ifaudit"))
                {
                    base.Form.StockQtyInTime.IsEnabled = true;
                    base.Form.StockQtyInTime.IsVisible = Limit.LIMIT_REALTIME_STOCK;
                }
                // The currency stays changeable only while no VIP card note is entered.
                base.Form.Currency.IsEnabled = string.IsNullOrEmpty(base.Form.VipCardNote.Text);
            });
        }

        /// <summary>
        /// Returns true for OrderOut, OrderPartOut, OrderChecked and OrderSubOut, and false for
        /// every other state. LoadCombinationOrderBill locks the bill when it is true.
        /// </summary>
        private bool IsNotEdit(BillState orderstate)
        {
            bool flag;
            switch (orderstate)
            {
                case BillState.OrderOut:
                case BillState.OrderPartOut:
                case BillState.OrderChecked:
                    flag = false;
                    break;

                default:
                    flag = orderstate != BillState.OrderSubOut;
                    break;
            }
            if (!flag)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Binds a loaded order to the form. A null bill stops with an error before anything is
        /// bound.
        /// </summary>
        public void doLoadOrderBillData(IHashObject loadBill)
        {
            if (loadBill == null)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "没有找到订单!");
            }
            // Quantities are accounted before binding, so the grids show the computed values.
            this.doAccountQty(loadBill);
            base.Form.DataSource = loadBill;
            // Custom field values go into the pnlList panel before the custom data is loaded from
            // the bill's ids.
            CostomFieldUtils.BindCoustomFieldValues(base.Form, base.Form.FindControl<VPanel>("pnlList"), loadBill, 20);
            this.CustomUtil.LoadCustomData(BillType.OrderBill, loadBill.GetValue<int>("billnumberid"), loadBill.GetValue<string>("stypeid"), loadBill.GetValue<string>("dealbtypeid"), loadBill.GetValue<string>("btypeid"), loadBill.GetValue<string>("etypeid"), loadBill.GetValue<string>("dtypeid"), loadBill.GetValue<string>("ktypeid"));
        }

        /// <summary>
        /// Looks up goods from the entry code box and adds them to the upper grid.
        /// </summary>
        public override void DoEntryCodeEnter(object sender, EnterPressEventArgs e)
        {
            if (((TextEdit) sender).Text != "")
            {
                string seria = ((TextEdit) sender).Text.Trim();
                string str = "";
                // A space splits the input into code and goods number. "ABC123 L01" gives code
                // "ABC123" and goods number "L01". Only the first two parts are used.
                if (seria.Contains(" "))
                {
                    string[] strArray = seria.Split(new char[] { ' ' });
                    seria = strArray[0];
                    str = strArray[1];
                }
                // Entry codes always target the upper grid.
                this.currentGrid = base.Form.GridCombination;
                HashObject args = PTypeUserCodeEnterPressRunner.MakeParams(base.Pack, "entrycode", seria, this.currentGrid);
                // The stock parameter is replaced by the header stock only when MakeParams
                // produced that key.
                if (args.ContainsKey("Ktypeid"))
                {
                    args["Ktypeid"] = base.Form.Stock.Value;
                }
                args["goodsnumber"] = str;
                // The IfUseEntryCodeEXT server flag must exist. Only the non-EXT query is given
                // AfterCombinationEntryCodeEnter as its follow-up.
                if ((bool) base.ServerContext["IfUseEntryCodeEXT"])
                {
                    EntryCodeRunner.DoQueryPtypeEntryCodeAndPtypeExt(args, sender, e, new BaseEntryCodeRunner.GetToRowDataFunciion(this.ToRowData));
                }
                else
                {
                    EntryCodeRunner.DoQueryPtypeBaseInfoByAllData(args, sender, e, new BaseEntryCodeRunner.GetToRowDataFunciion(this.ToRowData), new BaseEntryCodeRunner.AfterCombinationEntryCodeEnter(this.AfterCombinationEntryCodeEnter));
                }
            }
        }

        /// <summary>
        /// Routes entry code results into the shared selector logic with the entry-code flag set,
        /// so focus returns to the entry code box.
        /// </summary>
        public void AfterCombinationEntryCodeEnter(IList data)
        {
            this.AfterCombinationPtypeSelector(base.Form.GridCombination, data, false, null, true);
        }

        /// <summary>
        /// After the base fills a row from the goods selector, its price is computed from the
        /// selected data.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            this.ComputePtypePrice(rowData, selectedData);
        }

        /// <summary>
        /// Lower-grid selections use the base behaviour, and upper-grid selections use the
        /// combination logic.
        /// </summary>
        public override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (!((System.Windows.FrameworkElement)grid).Name.ToLower().Equals("gridcombination"))
            {
                base.AfterPTypeSelector(e, grid, data, ifMult);
            }
            else
            {
                this.AfterCombinationPtypeSelector(grid, data, ifMult, null, false);
            }
        }

        /// <summary>
        /// Writes selected goods into the upper grid and their component or twin rows into the
        /// lower grid, assigning pindexid keys that tie them together. It handles one selection or
        /// many.
        /// </summary>
        private void AfterCombinationPtypeSelector(DataGrid grid, IList data, bool ifMult, IHashObject combinationRowData = null, bool isCombinationEntryCodeTrriger = false)
        {
            // Refocuses the entry code box only for entry-code selections. It runs at the end and
            // is also handed to LoopGoodsNumberRunner.
            System.Action action = delegate {
                if (isCombinationEntryCodeTrriger)
                {
                    base.Form.entryCode.Focus();
                }
            };
            this.isExecSerialCellValueChangeFunc = false;
            string price_source = string.Empty;
            if (!ifMult)
            {
                // A copy of the row being replaced keeps its pindexid and price source while the
                // new goods take its place.
                IHashObject selectedRowData = (grid.SelectedRowData == null) ? new HashObject() : grid.SelectedRowData.Clone();
                IHashObject RD = (IHashObject)data[0];
                // Entry-code results are already row data. Selector results go through ToRowData.
                IHashObject tmp = isCombinationEntryCodeTrriger ? RD : this.ToRowData(RD);
                tmp["pindexid"] = selectedRowData.GetValue<string>("pindexid");
                // The price source of the group being replaced wins. The new row's own price
                // source is the fallback.
                price_source = CombinationCalcRunner.GetPriceSource(selectedRowData.GetValue<string>("pindexid"));
                if (string.IsNullOrEmpty(price_source))
                {
                    price_source = tmp.GetValue<string>("pricesource", string.Empty);
                }
                this.ClearFullData(grid.SelectedRowData, tmp);
                tmp["ischangeserialsel"] = 1;
                int selectedRowIndex = grid.SelectedRowIndex;
                // When the cost-sale box exists and is checked, the price source is set to the
                // cost price label.
                if (base.Pack.costSaleCheck != null)
                {
                    if (base.Pack.costSaleCheck.IsChecked)
                    {
                        tmp["pricesource"] = "成本价";
                    }
                }
                this.AddEmployeeInfo(tmp, base.Pack.Employee.Value.ToString());
                this.AddDefaultInfo(tmp, grid);
                if (tmp.GetValue<int>("iscombinationproduct", 0).Equals(1))
                {
                    // For entry codes that only update an existing combination, only the
                    // combination quantity is recomputed and no rows are added.
                    if (isCombinationEntryCodeTrriger && IsUpdateByCombinationPtypeEntryCode())
                    {
                        CombinationCalcRunner.CombinationPtypeQtyChange("");
                    }
                    else
                    {
                        // A missing or zero quantity becomes 1. For example, qty 0 gives 1 and qty
                        // 3 stays 3.
                        tmp["qty"] = RD.GetValue<decimal>("qty", new decimal(1)) == new decimal(0) ? new decimal(1) : RD.GetValue<decimal>("qty", new decimal(1));

                        this.GridCalcRunner.QtyChange(tmp);
                        ClientBillUtils.CalcUnitQty(tmp);
                        // The combination row replaces the selected upper row. Its components are
                        // then fetched from the server, priced by GridAppendData and added to the
                        // lower grid.
                        this.CombinationGridAppendData(grid, tmp, false);
                        IList CombinationPtypeInfo = this.GetCombinationPtypeInfo(tmp);
                        HashObjectList curRowDatas = new HashObjectList();
                        curRowDatas = this.GridAppendData(CombinationPtypeInfo, curRowDatas, tmp);
                        if (curRowDatas != null && curRowDatas.Count > 0)
                        {
                            LoopGoodsNumberRunner.Run(this.Pack.Grid, curRowDatas, this.Pack, action);
                            this.SerialPanelRunner.doLoadSerial(grid);
                        }
                    }
                }
                else
                {
                    if (isCombinationEntryCodeTrriger && IsUpdateByCombinationPtypeEntryCode())
                    {
                        CombinationCalcRunner.CombinationPtypeQtyChange("");
                    }
                    else
                    {
                        // A plain goods row is written to the upper grid and also added, under the
                        // same pindexid, to the lower grid as a one-row list.
                        tmp["pricesource"] = price_source;
                        ClientBillUtils.CalcUnitQty(tmp);
                        this.CombinationGridAppendData(grid, tmp, false);
                        HashObjectList list2 = new HashObjectList();
                        list2.Add(tmp);
                        LoopGoodsNumberRunner.Run(base.Form.Grid, list2, this.Pack, action);
                        this.SerialPanelRunner.doLoadSerial(grid);
                    }
                }
            }
            else
            {
                // Multiple selections collect every lower-grid row in objList and add them all in
                // one LoopGoodsNumberRunner pass at the end.
                HashObjectList objList = new HashObjectList();
                HashObjectList onlyNormalPtypeRows = new HashObjectList();
                int i = 0;
                foreach (IHashObject RD in data)
                {
                    HashObject tmp = this.ToRowData(RD);
                    tmp["pindexid"] = RD.GetValue<string>("pindexid");
                    price_source = CombinationCalcRunner.GetPriceSource(RD.GetValue<string>("pindexid"));
                    if (string.IsNullOrEmpty(price_source))
                    {
                        price_source = tmp.GetValue<string>("pricesource", string.Empty);
                    }
                    if (RD.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        this.AfterPtypeOper(tmp, RD, data, objList, i);
                        // Combination products picked in bulk always start with quantity 1.
                        tmp["qty"] = 1;

                        this.GridCalcRunner.QtyChange(tmp);
                        ClientBillUtils.CalcUnitQty(tmp);
                        // The first selection (i == 0) replaces the selected upper row. Later ones
                        // are appended.
                        this.CombinationGridAppendData(grid, tmp, i > 0);
                        IList CombinationPtypeInfo = this.GetCombinationPtypeInfo(tmp);
                        this.GridAppendData(CombinationPtypeInfo, objList, tmp);

                    }
                    else if (RD.GetValue<int>("iscombinationproduct", 0).Equals(0))
                    {
                        tmp["pricesource"] = price_source;
                        this.AfterPtypeOper(tmp, RD, data, objList, i);

                        ClientBillUtils.CalcUnitQty(tmp);
                        // Plain goods that already name a combination go only to the lower grid.
                        // The others are shown in the upper grid as well.
                        if (string.IsNullOrEmpty(tmp.GetValue<string>("combinationptypeid", string.Empty)))
                        {
                            this.CombinationGridAppendData(grid, tmp, i > 0);
                        }
                        objList.Add(tmp);
                    }

                    i++;
                }

                if (objList != null && objList.Count > 0)
                {
                    LoopGoodsNumberRunner.Run(this.Pack.Grid, objList, this.Pack, action);
                    this.SerialPanelRunner.doLoadSerial(grid);
                }
            }
            action();
        }


        /// <summary>
        /// Puts a row into the upper grid, either replacing the selected row or appending, and
        /// gives it a new pindexid.
        /// </summary>
        private void CombinationGridAppendData(DataGrid grid, IHashObject rowdata, bool isMult)
        {
            IHashObject selectedRowData = grid.SelectedRowData;
            // Replacement happens when a row is selected and isMult is false.
            if ((selectedRowData != null) && !isMult)
            {
                IList list;
                int num;
                // The key uses the selected row's 1-based index and a millisecond timestamp, so
                // rows with the same goods still get different keys.
                rowdata["pindexid"] = rowdata.GetValue<string>("typeid") + "_" + ((grid.SelectedRowIndex + 1).ToString()) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                // Lower rows that belonged to the replaced upper row (same old pindexid) and empty
                // rows are dropped, and the filtered list becomes the lower grid's data.
                list = base.Form.Grid.SaveData();
                IList rows = new HashObjectList();
                for (num = 0; num < list.Count; num++)
                {
                    HashObject obj3 = list[num] as HashObject;
                    if ((obj3 == null) || (((ICollection<KeyValuePair<string, object>>) obj3).Count <= 0))
                    {
                        continue;
                    }
                    if (!obj3.GetValue<string>("pindexid", string.Empty).Equals(selectedRowData.GetValue<string>("pindexid", string.Empty)))
                    {
                        rows.Add(obj3);
                    }
                    base.Form.Grid.DataSource = rows;
                }
                grid.ModifySelectedRowData(rowdata);
            }
            else
            {
                try
                {
                    // On append, the index part is the current row count plus one. For example, 4
                    // rows and typeid "P9" give "P9_5_" followed by the timestamp.
                    rowdata["pindexid"] = rowdata.GetValue<string>("typeid") + "_" + ((grid.SaveData().Count + 1).ToString()) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    grid.CheckCanAppend();
                    grid.AppendRowData(rowdata);
                }
                catch
                {
                    base.Form.IsTemporaryDisabled = false;
                    throw;
                }
            }
        }

        /// <summary>
        /// Asks the server for the component goods of one combination row, using the header
        /// context.
        /// </summary>
        public IList GetCombinationPtypeInfo(IHashObject RD)
        {
            IHashObject obj2 = new HashObject();
            obj2["ptypeid"] = RD.GetValue<string>("typeid");
            // A null subsite falls back to the fixed code "00001".
            obj2["stypeid"] = (base.Form.Subsite.Value == null) ? "00001" : base.Form.Subsite.Value.ToString();
            obj2["btypeid"] = base.Form.Btype.Value.ToString();
            // btypeid and denominated are both filled from the Btype value.
            obj2["denominated"] = base.Form.Btype.Value.ToString();
            obj2["vipcardcode"] = "";
            obj2["ktypeid"] = base.Form.Stock.Value.ToString();
            obj2["cargoid"] = "";
            obj2["usecargo"] = UserConfig.mngcargospace ? 1 : 0;
            obj2["etypeid"] = base.Form.Employee.Value.ToString();
            obj2["billtype"] = 313;
            obj2["billdate"] = base.Form.BillDate.Value.ToString();
            obj2["pindexid"] = RD.GetValue<string>("pindexid", string.Empty);
            // The combination quantity (default 1) is sent so the server can size the component
            // quantities.
            obj2["curcombinationqty"] = RD.GetValue<decimal>("qty", new decimal(1));
            return base.Service.QueryCombinationPtypeInfo(obj2);
        }

        /// <summary>
        /// Turns server component rows into lower-grid rows, prices them from the combination row
        /// and appends them to the caller's list, which is also returned.
        /// </summary>
        private HashObjectList GridAppendData(IList data, HashObjectList list, IHashObject combinationRowData = null)
        {
            string price_source = string.Empty;
            HashObjectList list2 = new HashObjectList();
            HashObjectList list3 = new HashObjectList();
            int i = 0;
            foreach (IHashObject RD in data)
            {
                HashObject tmp = this.ToRowData(RD);
                tmp["pindexid"] = RD.GetValue<string>("pindexid");
                // A positive VIP discount replaces the row's discount.
                if (RD.GetValue<decimal>("vipdiscount", new decimal(0)) > new decimal(0))
                {
                    tmp["discount"] = RD.GetValue<decimal>("vipdiscount", new decimal(0));
                }
                // When a combination row is given, its tax rate is applied to every component
                // before the totals are recalculated.
                if ((combinationRowData != null) && (combinationRowData.Count > 0))
                {
                    tmp["tax"] = combinationRowData.GetValue<decimal>("tax", new decimal(0));
                    this.GridCalcRunner.AllTaxChange(tmp);
                }
                price_source = CombinationCalcRunner.GetPriceSource(RD.GetValue<string>("pindexid"));
                // Only rows marked as non-combination (iscombinationproduct 0) are kept.
                if (RD.GetValue<int>("iscombinationproduct", 0).Equals(0))
                {
                    tmp["pricesource"] = price_source;
                    this.AfterPtypeOper(tmp, RD, data, list, i);
                    // A row without a combination link is also written to the upper grid as its
                    // own entry.
                    if (string.IsNullOrEmpty(tmp.GetValue<string>("combinationptypeid", string.Empty)))
                    {
                        this.CombinationGridAppendData(base.Form.GridCombination, tmp, true);
                    }
                    else
                    {
                        tmp["combinationqty"] = RD.GetValue<decimal>("combinationqty");
                        tmp["combinationprice"] = RD.GetValue<decimal>("combinationprice");
                        // A component's quantity is its quantity inside the combination.
                        tmp["qty"] = RD.GetValue<decimal>("combinationqty");
                        this.GridCalcRunner.QtyChange(tmp); 
                        if ((combinationRowData != null) && (combinationRowData.Count > 0))
                        {
                            tmp["discount"] = combinationRowData.GetValue<decimal>("discount");
                            // The component's share of the combination total is discounttotal ×
                            // totalrate, plus tax. For discounttotal 200, totalrate 0.25 and tax
                            // 13: d = 50, so taxtotal = 50 + 6.5 = 56.5.
                            decimal d = combinationRowData.GetValue<decimal>("discounttotal") * RD.GetValue<decimal>("totalrate");
                            tmp["taxtotal"] = d + ((d * tmp.GetValue<decimal>("tax", new decimal(0))) / new decimal(100));
                        }
                        else
                        {
                            // Without a combination row, the amount is combinationqty ×
                            // combinationprice × discount (default 1). For qty 2, price 30,
                            // discount 0.9 and tax 13, with ToTotal(60) giving 60: d = 54 and
                            // taxtotal = 61.02.
                            decimal price = RD.GetValue<decimal>("combinationqty") * RD.GetValue<decimal>("combinationprice");
                            decimal d = (DigitConfigExtension.ToTotal(price) * tmp.GetValue<decimal>("discount", new decimal(1)));
                            tmp["taxtotal"] = d + ((d * tmp.GetValue<decimal>("tax", new decimal(0))) / new decimal(100));
                        }
                        // The other amount fields and the price are derived back from the tax
                        // total.
                        this.GridCalcRunner.TaxTotalChange(tmp); 
                        this.GridCalcRunner.PriceChange(tmp);
                        
                    }
                    list3.Add(tmp);
                }
                i++;
            }

            // RemoveTotalDiffrence runs on the priced components, using the combination row. Its
            // result is what gets appended.
            IHashObjectList left = CombinationCalcRunner.RemoveTotalDiffrence(list3, combinationRowData);
            foreach (IHashObject RD in left)
            {
                list.Add(RD);
            }
            return list;
        }

        /// <summary>
        /// For rows after the first with nodefaultstock 1, the stock and cargo are taken from the
        /// previous row. Exchange bills use the second stock fields instead.
        /// </summary>
        private void AfterPtypeOper(HashObject RD, IHashObject obj, IList data, HashObjectList list, int i)
        {
            if (((RD.GetValue<int>("nodefaultstock") == 1) && (i != 0)))
            {
                IHashObject obj2 = RD.Clone();
                if ((base.Pack.BillType == BillType.ExchangeOutBill) || (base.Pack.BillType == BillType.ExchangeInBill))
                {
                    obj["ktypeid2"] = ((IHashObject)data[i - 1]).GetValue<string>("ktypeid2");
                    obj["kfullname2"] = ((IHashObject)data[i - 1]).GetValue<string>("kfullname2");
                    obj["outcargoid"] = list[i - 1].GetValue<string>("outcargoid");
                    obj["cargofullnameout"] = list[i - 1].GetValue<string>("cargofullnameout");
                }
                else
                {
                    obj["ktypeid"] = list[i - 1].GetValue<string>("ktypeid");
                    obj["kfullname"] = list[i - 1].GetValue<string>("kfullname");
                    obj["cargoid"] = list[i - 1].GetValue<string>("cargoid");
                    obj["cargofullname"] = list[i - 1].GetValue<string>("cargofullname");
                }
                // The source data, now holding the copied stock, is converted again into the row.
                // The row's original tax is restored afterwards.
                this.ToRowData(obj).CopyTo(RD);
                RD["tax"] = obj2["tax"];
            }
            // Every row passed here is marked with ischangeserialsel 1.
            RD["ischangeserialsel"] = 1;
        }

        /// <summary>
        /// Runs after a lower row's combination is changed in the selector. It re-links the row to
        /// another combination's pindexid and recomputes both groups.
        /// </summary>
        public override void CombinationPtypeAfterRunner(IHashObject data, IHashObject oldData)
        {
            // Nothing happens when the selected lower row already names the chosen combination.
            if ((base.Form.Grid.SelectedRowData == null) || !data.GetValue<string>("combinationptypeid").Equals(base.Form.Grid.SelectedRowData.GetValue<string>("combinationptypeid")))
            {
                IList list = base.Form.GridCombination.SaveData();
                foreach (IHashObject obj2 in list)
                {
                    // If the target combination row is referenced (isref "1"), the change is
                    // refused and the row is restored from oldData.
                    if ((obj2.GetValue<int>("iscombinationproduct", 0) == 1) && ((obj2.GetValue<string>("typeid", string.Empty) == data.GetValue<string>("combinationptypeid", string.Empty)) && (obj2.GetValue<string>("isref", string.Empty) == "1")))
                    {
                        UIUtils.CheckAlert(true, "所选组合品已被出库单调用，不能选择！");
                        base.Form.Grid.ModifySelectedRowData(oldData);
                        return;
                    }
                }
                Galbenia.Windows.Common.MessageBox.Ask("该商品更换所属组合品后，会自动重算上表体对应组合品的价格，请确认是否继续？", new string[] { "是", "否" }, true, result => {
                    // Answer 0 ("yes") applies the change. Any other answer restores the old row
                    // data.
                    if (result == 0)
                    {
                        string str2;
                        IHashObject obj3 = base.Form.Grid.SelectedRowData;
                        string str = string.Empty;
                        str = obj3.GetValue<string>("pindexid");
                        if ((obj3 != null) && (((ICollection<KeyValuePair<string, object>>) obj3).Count > 0))
                        {
                            IList obj = base.Form.GridCombination.SaveData();
                            if ((obj != null) && (obj.Count != 0))
                            {
                                str2 = string.Empty;
                                IHashObject obj7 = new HashObject();
                                foreach (IHashObject obj8 in obj)
                                {
                                    // The target combination's pindexid is found among upper
                                    // combination rows whose typeid is the chosen combination id.
                                    if (obj8.GetValue<string>("typeid", string.Empty) == data.GetValue<string>("combinationptypeid"))
                                    {
                                        if ((obj8.GetValue<int>("iscombinationproduct", 0) == 1))
                                        {
                                            str2 = obj8.GetValue<string>("pindexid");
                                        }
                                    }

                                    // The upper plain row that shares the lower row's current
                                    // pindexid is removed, since the goods now belong to a
                                    // combination. If none is found, the empty placeholder removes
                                    // nothing.
                                    if (obj8.GetValue<string>("pindexid").Equals(str) && (obj8.GetValue<int>("iscombinationproduct", 0) != 1))
                                    {
                                        obj7 = obj8;
                                    }
                                }
                                obj.Remove(obj7);
                                base.Form.GridCombination.DataSource = obj;
                                // Re-linking happens only when the target combination exists in
                                // the upper grid.
                                if (!string.IsNullOrEmpty(str2))
                                {
                                    obj3["pindexid"] = str2;
                                    obj3["combinationptypeid"] = data.GetValue<string>("combinationptypeid");
                                    obj3["combinationpfullname"] = data.GetValue<string>("combinationpfullname");
                                    base.Form.Grid.ModifySelectedRowData(obj3);
                                  
                                    // Both the new and the old combination groups are recomputed,
                                    // in that order.
                                    this.CombinationCalcRunner.PtypeTaxTotalChange(str2);
                                    this.CombinationCalcRunner.PtypeTaxTotalChange(str);
                                }
                            }
                        }
                    }
                    else
                    {
                        base.Form.Grid.ModifySelectedRowData(oldData);
                    }
                });
            }
        }

        /// <summary>
        /// After the base quantity logic, combination rows and their components go through quantity
        /// and then price recomputation. Plain rows only get price recomputation, without updating
        /// the price source.
        /// </summary>
        public override void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            base.doQtyChange(sender, e);
            // An old value that cannot be parsed reads as 0. CombinationCalcRunner receives it.
            decimal.TryParse((e.OldValue ?? string.Empty).ToString(), out decimal oldTotal);
            if ((e.Column.OwningGrid.SelectedRowData.GetValue<string>("iscombinationproduct", string.Empty) == "1") || !string.IsNullOrEmpty(e.Column.OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                this.CalcCombinationQty(e.Column.OwningGrid, oldTotal);
                this.CalcCombinationPrice(e.Column.OwningGrid, true, oldTotal);
            }
            else
            {
                this.CalcCombinationPrice(e.Column.OwningGrid, false, oldTotal);
            }
        }

        /// <summary>
        /// Same flow as doQtyChange, for the secondary unit quantity.
        /// </summary>
        public override void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            base.doMQtyChange(sender, e);
            decimal.TryParse((e.OldValue ?? string.Empty).ToString(), out decimal oldTotal);
            if ((e.Column.OwningGrid.SelectedRowData.GetValue<string>("iscombinationproduct", string.Empty) == "1") || !string.IsNullOrEmpty(e.Column.OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                this.CalcCombinationQty(e.Column.OwningGrid, oldTotal);
                this.CalcCombinationPrice(e.Column.OwningGrid, true, oldTotal);
            }
            else
            {
                this.CalcCombinationPrice(e.Column.OwningGrid, false, oldTotal);
            }
        }

        /// <summary>
        /// Price, total and discount edits all recompute the combination pricing after the base
        /// logic and let the price source be updated.
        /// </summary>
        public void doNSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doNSalePriceChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        public void doCurmSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doCurmSalePriceChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        public void doNSaleTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doNSaleTotalChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        public void doCurmDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doCurmDiscountPriceChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        public void doNTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doNTotalChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doTaxTotalChange(sender, e);
            this.CalcCombinationPrice(e.Column.OwningGrid, true);
        }

        /// <summary>
        /// A discount edit that the base logic cancelled is not propagated.
        /// </summary>
        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            base.doDiscountChange(sender, e);
            if (!e.Cancel)
            {
                this.CalcCombinationPrice(e.Column.OwningGrid, true);
            }
        }

        /// <summary>
        /// Quantity propagation applies only to the upper grid. Lower-grid quantity edits change no
        /// combination quantity.
        /// </summary>
        private void CalcCombinationQty(DataGrid grid, decimal oldValue = 0)
        {
            if (((System.Windows.FrameworkElement)grid).Name.ToLower().Equals("gridcombination"))
            {
                CombinationCalcRunner.CombinationPtypeQtyChange(string.Empty, oldValue);
            }
        }

        /// <summary>
        /// Upper-grid edits spread the combination total over its components. Lower-grid edits roll
        /// the goods total back up to its group.
        /// </summary>
        private void CalcCombinationPrice(DataGrid grid, bool updatePriceSource = true, decimal oldValue = 0)
        {
            if (((System.Windows.FrameworkElement)grid).Name.ToLower().Equals("gridcombination"))
            {
                CombinationCalcRunner.CombinationTaxTotalChange(grid.SelectedRowData, oldValue);
            }
            else
            {
                CombinationCalcRunner.PtypeTaxTotalChange(grid.SelectedRowData, updatePriceSource);
            }
            IHashObject selectedRowData = grid.SelectedRowData;
            // For plain goods rows, NormalPtypeChange is told which grid changed so the twin row
            // in the other grid follows.
            if ((selectedRowData.GetValue<string>("iscombinationproduct", string.Empty) != "1") && CarpaClient.StringExtensions.IsNullOrEmpty(selectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                CombinationCalcRunner.NormalPtypeChange(((System.Windows.FrameworkElement)grid).Name.ToLower(), null);
            }
        }

        /// <summary>
        /// After the base applies a bill-wide discount, every combination total is recomputed.
        /// </summary>
        public void doChangeBillDiscount(object sender, EventArgs e)
        {
            base.doChangeBillDiscount(sender, e);
            this.CombinationCalcRunner.CombinationTaxTotalChange();
        }

        /// <summary>
        /// After the base applies a bill-wide tax, every combination total is recomputed.
        /// </summary>
        public void doChangeBillTax(object sender, EventArgs e)
        {
            base.doChangeBillTax(sender, e);
            this.CombinationCalcRunner.CombinationTaxTotalChange();
        }

        /// <summary>
        /// Refuses to save when the reach date is before the bill date, or when the deposit exceeds
        /// the active order total. The base checks run last.
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            if (UIUtils.CheckAlert(data.reachdate < data.billdate, "到货时间不能小于单据日期！"))
            {
                Pack.ReachDate.Focus();
                return false;
            }
            // The deposit check sums ntaxtotal over lower rows that are not stopped. Missing rows
            // add 0. For example, rows of 300, 200 (stopped) and 150 with a deposit of 500 give
            // 450, so the save is blocked.
            if (Convert.ToDecimal(base.Form.preTotal.Value ?? 0) > 0)
            {
                IList data2 = base.Form.Grid.SaveData();
                decimal localtotal = 0;
                decimal presettle = Convert.ToDecimal(base.Form.preTotal.Value);
                for (int i = 0; i < data2.Count; i++)
                {
                    HashObject obj2 = data2[i] as HashObject;
                    if ((obj2 != null) && obj2.GetValue<bool>("billover"))
                    {
                        continue;
                    }
                    localtotal += (obj2 != null) ? obj2.GetValue<decimal>("ntaxtotal", new decimal(0)) : new decimal(0);
                }

                if (localtotal < presettle)
                {
                    UIUtils.CheckAlert(true, "订单明细总金额小于订金总额，不能保存！");
                    return false;
                }
            }
            return base.doSaveCheck(data);
        }

        /// <summary>
        /// The combination checks run before the base validation. The base validation runs only if
        /// they all pass.
        /// </summary>
        public void doVaildata(object sender, EventArgs e)
        {
            if (this.CombinationPtypeSaveCheck())
            {
                base.doVaildata(sender, e);
            }
        }

        /// <summary>
        /// Checks the header, each upper row, the totals and the links between the grids, and stops
        /// at the first failure with its message and focus.
        /// </summary>
        private bool CombinationPtypeSaveCheck()
        {
            IHashObject obj2 = base.Form.SaveData();
            // A missing reach date reads as DateTime.MinValue and is rejected.
            if (UIUtils.CheckAlert(obj2.GetValue<DateTime>("reachdate", DateTime.MinValue) == DateTime.MinValue, "交货时间不能为空"))
            {
                Pack.ReachDate.Focus();
                return false;
            }

            // A positive deposit requires a deposit account that is neither empty nor "0".
            if (UIUtils.CheckAlert((Convert.ToDecimal(base.Form.preTotal.Value ?? new decimal(0)) > new decimal(0)) && (string.IsNullOrEmpty(base.Form.Atype.Value.ToString()) || (base.Form.Atype.Value.ToString() == "0")), "订金账户不能为空！"))
            {
                Pack.Atype.Focus();
                return false;
            }
            int num = 0;
            IList list = base.Form.GridCombination.SaveData();
            // Free-item checks are skipped when the user config
            // "allowsaleswithoutcheckfreeitemstosave" is "1".
            bool isCheck = UserConfig.Data.GetValue<string>("allowsaleswithoutcheckfreeitemstosave", "") != "1";
            foreach (IHashObject obj3 in list)
            {
                // num counts rows from 1 for the messages. Focus goes to row index num - 1.
                num++;
                // Rows that define a custom item need an itemid that is present, non-empty and not
                // "0". Each case fails on its own.
                if (!string.IsNullOrEmpty(obj3.GetValue<string>("customitemid", string.Empty)))
                {
                    if (UIUtils.CheckAlert(!obj3.ContainsKey("itemid") && isCheck, string.Format("单据上表体第{0}行自由项数据不能为空！", num)))
                    {
                        CursorControl.FocusColumn(base.Form.GridCombination, "itemid", num - 1);
                        base.Pack.Form.IsEnabled = true;
                        return false;
                    }
                    if (UIUtils.CheckAlert((string.IsNullOrEmpty(obj3.GetValue<string>("itemid", "")) && isCheck), string.Format("单据上表体第{0}行自由项数据不能为空！", num)))
                    {
                        CursorControl.FocusColumn(base.Form.GridCombination, "itemid", num - 1);
                        base.Pack.Form.IsEnabled = true;
                        return false;
                    }
                    if (UIUtils.CheckAlert((obj3.GetValue<string>("itemid", string.Empty) == "0") && isCheck, string.Format("单据上表体第{0}行自由项数据不能为空！", num)))
                    {
                        CursorControl.FocusColumn(base.Form.GridCombination, "itemid", num - 1);
                        base.Pack.Form.IsEnabled = true;
                        return false;
                    }
                }
                // A missing or zero quantity fails.
                if ((!obj3.GetValue<decimal?>("qty").HasValue || (obj3.GetValue<decimal?>("qty").GetValueOrDefault() == new decimal(0) && obj3.GetValue<decimal?>("qty").HasValue)))
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行商品未填写数量，请确认后重试！", num));
                    base.Form.GridCombination.FindColumn("qty").Focus();
                    return false;
                }
                if (obj3.GetValue<int>("iscombinationproduct").Equals(1))
                {
                    // Each combination product's template is checked on the server, one call per
                    // row. A stopped, unchecked or deleted template fails.
                    IHashObject ptypeData = base.Service.CheckCombinationPtypeValid(obj3.GetValue<string>("typeid"));
                    if (ptypeData.GetValue<int>("isstop", 0).Equals(1))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板被停用，请确认后重试！", num));
                        base.Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                    else if (ptypeData.GetValue<int>("ischeck", 0).Equals(0))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板未审核，请确认后重试！", num));
                        base.Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                    else if (ptypeData.GetValue<int>("deleted", 0).Equals(1))
                    {
                        UIUtils.CheckAlert(true, string.Format("上表体第{0}行商品被停用，请确认后重试！", num));
                        base.Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(obj3.GetValue<string>("typeid", string.Empty)))
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未选择商品！", num));
                    base.Form.GridCombination.FindColumn("usercode").Focus();
                    return false;
                }
                if (!obj3.GetValue<decimal?>("mqty").HasValue)
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售数量！", num));
                    base.Form.GridCombination.FindColumn("mqty").Focus();
                    return false;
                }
                if (!obj3.GetValue<decimal?>("curmsaleprice").HasValue)
                {
                    UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售单价！", num));
                    base.Form.GridCombination.FindColumn("curmsaleprice").Focus();
                    return false;
                }
            }

            Decimal? nullable = new Decimal?(new Decimal(0));
            Decimal? nullable2 = new Decimal?(new Decimal(0));

            // The ntaxtotal column sums of both grids must be equal. Two null sums count as equal,
            // and a single null sum does not.
            nullable = this.Form.GridCombination.FindColumn("ntaxtotal").SummaryValue;
            nullable2 = this.Form.Grid.FindColumn("ntaxtotal").SummaryValue;
            if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault()) || !(nullable.HasValue == nullable2.HasValue))
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "上下表体金额合计存在差异，请确认后重试！");
                return false;
            }

            IList data = base.Form.Grid.SaveData();
            // Both grids must contain rows. An empty upper grid passes the row loop and is caught
            // here.
            if ((list == null) || (list.Count <= 0))
            {
                UIUtils.CheckAlert(true, "上表体没有任何数据，请确认！");
                return false;
            }
            if ((data == null) || (data.Count <= 0))
            {
                UIUtils.CheckAlert(true, "下表体没有任何数据，请确认！");
                return false;
            }
            string str = string.Empty;
            // Every lower row needs an upper row with the same pindexid. A lower row without a
            // pindexid never matches.
            foreach (IHashObject obj4 in data)
            {
                bool flag = false;
                foreach (IHashObject obj5 in list)
                {
                    if ((obj4.GetValue<string>("pindexid") != null) && obj4.GetValue<string>("pindexid", string.Empty).Equals(obj5.GetValue<string>("pindexid")))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    str = str + obj4.GetValue<string>("fullname") + ",";
                }
            }
            // The orphan names are joined and the trailing comma is trimmed. For example, orphans
            // "A" and "B" show as "A,B".
            if (!string.IsNullOrEmpty(str))
            {
                UIUtils.CheckAlert(true, "商品【" + str.TrimEnd(new char[] { ',' }) + "】在上表体中不存在，请确认后重试！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Balances are refreshed after the base handles a subsite change.
        /// </summary>
        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            base.StypeChangeHandle(sender, e);
            this.GetYsYfTotal();
        }

        /// <summary>
        /// Balances are refreshed after the base handles an employee change.
        /// </summary>
        protected override void ETypeChangeHandle(object sender, EventArgs e)
        {
            base.ETypeChangeHandle(sender, e);
            this.GetYsYfTotal();
        }

        /// <summary>
        /// After base setup, the combination selector in each grid's combinationptypeid column is
        /// wired to this Pack and to CombinationPtypeAfterRunner.
        /// </summary>
        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            base.InitlizeDataGrid(dataGrids);
            foreach (DataGrid grid in dataGrids)
            {
                XWGrid grid2 = grid as XWGrid;
                if (grid2 != null)
                {
                    Column column = grid.FindColumn("combinationptypeid");
                    if (column is XWSelectorColumn)
                    {
                        CombinationPtypeSelector selector = (((XWSelectorColumn)column).Selector) as CombinationPtypeSelector;
                        if (selector != null)
                        {
                            selector.Pack = base.Pack;
                            selector.CombinationPtypeAfterRunner = new DAfterCombinationPtypeSelector(this.CombinationPtypeAfterRunner);
                            selector.IsGridSelector = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After serial numbers are applied, the lower grid's combination prices are recomputed
        /// without changing the price source.
        /// </summary>
        public override void AfterSerialRunner___(IList multData, DataGrid grid, SelectorSelectedEventArgs e)
        {
            base.AfterSerialRunner___(multData, grid, e);
            this.CalcCombinationPrice(base.Form.Grid, false);
        }

        /// <summary>
        /// Removes zero-quantity upper rows. Each row is selected and then goes through
        /// doGridCombinationRowDeleted, so its lower rows are removed too and stopped or referenced
        /// rows are refused.
        /// </summary>
        public override void DoDeleteIsQtyZero(object sender, EventArgs e)
        {
            base.DeleteQtyZeroRow(base.Form.GridCombination, delegate (int rowIndex) {
                base.Form.GridCombination.SelectedRowIndex = rowIndex;
                this.doGridCombinationRowDeleted(base.Form.GridCombination, new CancelEventArgs());
            });
        }

        /// <summary>
        /// The row-delete column uses the same guard and cleanup, and its cancel flag is passed
        /// back to the grid.
        /// </summary>
        internal void GridCombinationRowClickDeleted(object sender, RowDeleteColumnClickEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            this.doGridCombinationRowDeleted(sender, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// VIP card input stays enabled only while the bill currency equals the system currency cid
        /// taken from the server context.
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            base.CurrencyChangeCustom(sender, e);
            IHashObject obj2 = (IHashObject) base.ServerContext["sysrowcid"];
            if (base.Form.Currency.Value.ToString() != obj2["cid"].ToString())
            {
                base.Form.VipInput.IsEnabled = false;
            }
            else
            {
                base.Form.VipInput.IsEnabled = true;
            }
        }

        /// <summary>
        /// Adjusts the audit buttons after the base shows the save buttons, but only for orders in
        /// state 0 or 1 on the server.
        /// </summary>
        public override void ShowSaveButtun()
        {
            base.ShowSaveButtun();
            int num = base.Service.GetOrderBillState(base.Form.BillNumberId.Value.ToString());
            bool flag = (bool) base.ServerContext["auditBillProcessIsExists"];
            if ((num == 0) || (num == 1))
            {
                // Audit is shown for AuditValue 0 or 1 and a user other than "00001", and only if
                // an audit process exists. It is hidden in the auditing-bill-plate detail mode.
                base.Pack.AuditBill.IsVisible = (((base.Pack.AuditValue == 0) || (base.Pack.AuditValue == 1)) && (UserInfo.UserID != "00001")) ? flag : false;
                if ((base.PageParams.ContainsKey("billdetail") && (base.PageParams.GetValue<BillDetailModel>("billdetail", BillDetailModel.None) == BillDetailModel.AuditingBillPlate)))
                {
                    base.Pack.AuditBill.IsVisible = false;
                }
                base.Pack.AuditBillProcess.IsVisible = false;
            }
        }
    }
}
