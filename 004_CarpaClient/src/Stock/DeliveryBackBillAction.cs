/*
 * Drives the delivery-return bill form: it loads the form layout, sets permission-based visibility
 * and a sale price handler, toggles header controls and the grid from a hidden read-only flag, and
 * checks every detail row before saving. Rows reach the grid by hand entry, from the import
 * dialog, from an imported price file, or from a loaded delivery bill whose in and out warehouses
 * are swapped. Each path starts a row from _initDetailData defaults, overlays the incoming fields
 * and recalculates through GridCalcRunner. When a header warehouse or a row warehouse changes,
 * each affected row's warehouse and cargo-space fields are refilled from Service lookups. All
 * handlers share the Form, Pack, Service and GridCalcRunner of the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 配送退货单 DeliveryBackBill
    /// </summary>
    public class DeliveryBackBillAction : GoodsBillAction<DeliveryBackBillForm,DeliveryBackBillServiceProxy>, IDeliveryBillAction
    {
        public DeliveryBackBillAction(DeliveryBackBillForm form) : base(form) { }
        public DeliveryBackBillAction() { }

        protected override DeliveryBackBillForm CreateForm()
        {
            // The form layout is read from the gaml resource at this path, so the controls used
            // below (Grid, StockOut, StockIn, VaildataSave and so on) must be declared there.
            return GamlReader.LoadForm<DeliveryBackBillForm>("Stock/DeliveryBackBill.gaml");
        }

        public override void Initialize()
        {
            // Base setup runs first so that Form, Pack and GridCalcRunner exist before they are
            // used in the lines below.
            base.Initialize();
             _doRefresh();
            // The formal-save button is shown only to users who hold the back-bill pass
            // permission; doAuditBill checks this visibility before clicking it.
            this.Form.VaildataSave.IsVisible = Limit.LIMIT_ERP_POS_TRANS_BACK_BILL_PASS;
            // The price handler gets the shared Pack and the grid calculator, so price rules act
            // on the same rows that GridCalcRunner recalculates.
            this.PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, this.GridCalcRunner);
            this.Form.Grid.FindColumn("total").IsVisible = true;
        }
        public override void _doRefresh()
        {
            int billid;
            // A null BillNumberId becomes an empty string, so TryParse fails and billid stays 0
            // instead of throwing.
            int.TryParse((this.Form.BillNumberId.Value ?? string.Empty).ToString(), out billid);
        }
        public override void _FillRowKinfo(IHashObject rowData)
        {
            // Called for each row that needs warehouse info; the row is filled from the shared
            // Pack through the base helper.
            FillKToTowGrid(this.Pack,rowData);
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject data = (HashObject)e.RowData;
            // Editing is refused on any row whose typeid is missing or empty, so a product must be
            // chosen before quantity or price cells can be edited.
            if (data == null || !data.ContainsKey("typeid") || string.IsNullOrEmpty(data.GetValue<string>("typeid", "")))
            {
                e.Cancel = true;
            }
        }

        protected override void _initDetailData(IHashObject data)
        {
            // Fills the defaults that every new detail row starts from; the import paths merge
            // incoming fields over these, so any key left out here comes only from the imported
            // data.
            IHashObject bill = (HashObject)this.Form.DataSource;
            // Tax falls back to 0 and discount (below) falls back to 1 when the Pack has no value,
            // so an unset header leaves price and total unchanged.
            data["tax"] = Pack.Tax == null ? 0 : Pack.Tax.Value;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            // goodsnumberprice starts at -1 while the other numeric fields start at 0.
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
            data["discountprice"] = 0;
            data["discount"] = Pack.Discount == null ? 1 : Pack.Discount.Value;
        }
        public override void _refreshUI()
        {
            // A null hidden flag is read as an empty string, which counts as not "1".
            string gridReadOnly = (Form.hdnGridReadOnly.Value == null ? "" : Form.hdnGridReadOnly.Value).ToString();
            // The flag works in reverse of its local name. With hdnGridReadOnly "1", readOnly is
            // false: false goes to BatchEnabled, the grid becomes read-only, the close button is
            // enabled, audit is shown and load-apply is hidden. Any other value flips all five.
            bool readOnly = gridReadOnly != "1";
            IControl[] ctls = { 
                                   Form.BillDate,
                                   Form.BillCode,
                                   Form.Employee,
                                   Form.Department,
                                   Form.StockOut,
                                   Form.StockIn,
                                   Form.Explain,
                                   Form.Comment,
                                   Form.ShowHeadDetail,
                                   Form.btnSendMessage,
                                   Form.LoadAuditBill,
                                   Form.LoadDraft,
                                   Form.VaildataDraft,
                                   Form.VaildataSave,
                                   Form.Subsite,Form.entryCode,
                                   Form.warehouseoutday,
                                   Form.linkAddr,
                                   Form.linkMan,
                                   Form.linkTel
                              };
            // Every header control in the array above gets the same enabled value in one call.
            BatchEnabled(ctls, readOnly);
            //可修改，审核，作废
            Form.btnQueryBill.IsVisible = (int)Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            // Close, grid lock and audit visibility below are the inverse of readOnly, while
            // load-apply follows it directly.
            Form.btnClose.IsEnabled = !readOnly;
            Form.Grid.IsReadOnly = !readOnly;
            Form.auditBill.IsVisible = !readOnly;
            Form.LoadApplyBill.IsVisible = readOnly;
            // The bill number id is re-read after the UI state changes.
            _doRefresh();
        }

        protected override void doSetRelaceText(IHashObject iHashObject)
        {

        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // Base checks run first; the row checks run only when the base passes.
            if (base.doSaveCheck(data) == false) return false;
            return CheckDetailsData(data);
        }

        /// <summary>
        /// Walks the detail rows in order and stops at the first failing check. It shows an alert,
        /// moves the cursor to the offending cell and returns the result of that focus call. It
        /// returns true only when every row passes all four checks.
        /// </summary>
        private bool CheckDetailsData(CarpaClient.Vch.Bill data) {
            for(int i=0;i<data.details.Count;i++) {
                BillDetail detail = data.details[i];

                var msg = "第{0}行商品没有填写{1}！";
                // The message row number is one-based: a row with __rowIndex 0 is reported as row
                // 1.
                string txtAlert = string.Format(msg, detail.__rowIndex + 1, "数量");
                // Checks run in this order per row: quantity, price, total, unit rate. A row
                // missing both qty and total reports only the quantity.
                if(UIUtils.CheckAlert(!detail.qty.HasValue, txtAlert)) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, detail.__rowIndex);

                txtAlert = string.Format(msg, detail.__rowIndex + 1, "调拨价格");
                // A missing price focuses the msaleprice column, not the price column.
                if (UIUtils.CheckAlert(!detail.price.HasValue, txtAlert)) return CursorControl.FocusColumn(this.Form.Grid, "msaleprice", detail.__rowIndex);

                txtAlert = string.Format(msg, detail.__rowIndex + 1, "金额");
                if (UIUtils.CheckAlert(!detail.total.HasValue, txtAlert)) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Total, detail.__rowIndex);
                
                // The unit-rate check differs from the three above: it needs no alert text and
                // focuses the unit rate column when ClientBillUtils reports a problem.
                if(ClientBillUtils.CheckGridNunitRate(detail, 0)) return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Unitrate, detail.__rowIndex);
            }
            return true;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // After base fills the product, price computation runs first. The cost-price clear and
            // the cost/sale zeroing below run after it, so they override whatever prices it set.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
            ModfiyCostPrice(rowData, selectedData);            
            Modfiyprice(rowData, selectedData);
        }     
        private void Modfiyprice(IHashObject data, IHashObject selectedData)
        {
            // In cost-entry mode (costSaleCheck ticked) both price fields are forced to 0;
            // otherwise the computed prices are kept.
            if (!Pack.costSaleCheck.IsChecked) return;
            data["price"] = 0;
            data["msaleprice"] = 0;
        }

        private void ModfiyCostPrice(IHashObject data, IHashObject selectedData) {
            // The chosen cost price is cleared for every costing setting except 3.
            if(SysData.Costing == 3) return;
            data["costprice"] = null;
        }

        public override IHashObject GetStockPrintInfo(IHashObject stockIn) {
            return base.Service.GetStockPrintInfo(stockIn);
        }

        #region 按钮方法

        public void doImportBill(object sender, EventArgs e)
        {
            // Works on a clone of the saved form data, so the open form is not changed until the
            // Ok handler assigns the rebuilt bill back.
            var bill = this.Form.SaveData(true).Clone();
            var billDetails = (System.Collections.IList)bill["details"];

            var action =
                ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            // The fixed bill-type list and the other page parameters tell the import dialog which
            // source bills it may offer.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = this.Form.Subsite.Value;
            action.PageParams["issale"] = "2";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Header warehouses are cleared before rebuilding; ChangeGridKtype later in this
                // handler reapplies the StockOut warehouse to the rows.
                bill["ktypeidin"] = null;
                bill["kfullnamein"] = null;
                bill["ktypeidout"] = null;
                bill["kfullnameout"] = null;

                if (!isMulKtype)//多仓时不使用第一仓库表体仓库
                {
                    // Existing rows lose their account quantity unless the action is in
                    // multi-warehouse mode.
                    new StatUtils().ClearAccountQty(billDetails);
                }

                var PageData = action.Form.SaveData();

                var SelectedItems1 = (System.Collections.IList)PageData["SelectedItems1"];
                // Each selected header row overwrites explain, so when several are selected the
                // last one's explain is kept.
                for (int i = 0; i < SelectedItems1.Count; i++)
                {
                    var irow = (HashObject)SelectedItems1[i];
                    bill["explain"] = irow["explain"];

                    this.AllowCurrenyTrac(irow);
                }

                var SelectedItems = (System.Collections.IList)PageData["SelectedItems"];
                for (int i = 0; i < SelectedItems.Count; i++)
                {
                    var irow = (HashObject)SelectedItems[i];
                    // Each imported row is passed through StatUtils first. It is then laid over a
                    // fresh default row, so imported keys win and missing keys keep the defaults
                    // from _initDetailData.
                    irow = (HashObject)new StatUtils().doImportBillRowData(irow);

                    HashObject detail = new HashObject();
                    _initDetailData(detail);
                    IHashObject detail2 = detail.CombineHash(irow);
                    // A null serial becomes an empty string, matching the default.
                    detail2["serial"] = detail2["serial"] ?? "";

                    // In cost-entry mode the price, tax and discount are reset to neutral values
                    // and the price recalculated, the same reset DataCalc applies to grid rows.
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        detail2["price"] = 0;
                        detail2["msaleprice"] = 0;
                        detail2["tax"] = 0;
                        detail2["discount"] = 1;
                        GridCalcRunner.PriceChange(detail2);
                    }

                    GridCalcRunner.CurrencyChange(detail2);
                    GridCalcRunner.SetAssistantUnit(detail2);
                    // Builds the unit label. With munit "box", munitrate 12 and unit "pcs" it
                    // yields "1 box = 12 pcs". The format keeps up to eight decimals and drops
                    // trailing zeros, so 2.50 shows as 2.5.
                    detail2["conversionrelationship"] = string.Format("1 {0} = {1} {2}", detail2.GetValue<string>("munit", ""),
                                        detail2.GetValue<Decimal>("munitrate", 1).ToString("0.########"), detail2.GetValue<string>("unit", ""));

                    // The row is marked nocostlimit when the user lacks the cost-price permission
                    // and the dialog did not return noprice as true.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !PageData.GetValue<bool>("noprice", false))
                    {
                        detail2["nocostlimit"] = true;
                    }
                    billDetails.Add(detail2);
                }

                // This test reads Pack._IfUseMulKtype, while the account-quantity clear above
                // reads isMulKtype.
                if (!Pack._IfUseMulKtype)//多仓时不使用第一仓库表体仓库
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        var billDetail = (HashObject)billDetails[i];

                        // In single-warehouse mode every row, old and imported, has its in and out
                        // warehouse and cargo-space keys nulled. Only keys already present are
                        // touched, so no new keys are added.
                        if (billDetail.ContainsKey("ktypeid")) billDetail["ktypeid"] = null;
                        if (billDetail.ContainsKey("kfullname")) billDetail["kfullname"] = null;
                        if (billDetail.ContainsKey("ktypeid2")) billDetail["ktypeid2"] = null;
                        if (billDetail.ContainsKey("kfullname2")) billDetail["kfullname2"] = null;
                        if (billDetail.ContainsKey("outcargoid")) billDetail["outcargoid"] = null;
                        if (billDetail.ContainsKey("incargoid")) billDetail["incargoid"] = null;
                        if (billDetail.ContainsKey("cargofullnameout")) billDetail["cargofullnameout"] = null;
                        if (billDetail.ContainsKey("cargofullnamein")) billDetail["cargofullnamein"] = null;
                        if (billDetail.ContainsKey("cargoid")) billDetail["cargoid"] = null;
                        if (billDetail.ContainsKey("cargofullname")) billDetail["cargofullname"] = null;
                    }
                }
                bill["details"] = billDetails;

                // The rebuilt bill replaces the form data; the StockOut warehouse is then pushed
                // into every row.
                this.Form.DataSource = bill;
                this.ChangeGridKtype(this.Form.StockOut);
                // The service decides through a callback whether the bill code must be fetched
                // again; a true result requests a new code.
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", result =>{
                    if (result)
                    {
                        ButtonClickRunner.doGetNewBillCode("GET");
                    }
                });
                this.ChangeGridKtype(this.Form.StockOut);
                // Account quantities and prices are refreshed against the new rows, and the form
                // is flagged as modified so the import counts as an unsaved change.
                doChangeAccountQty(this.Form.StockOut);
                this.RefreshPrice(this.Form.Grid);

                this._modified = true;
            };

        }

        public void doBtnExplain(object sender, EventArgs e)
        {
            StatUtils utils = new StatUtils();
            utils.doBtnExplain();
        }

        public void doPjtm(object sender, EventArgs e)
        {
        }

        public void doAuditBill(object sender, EventArgs e)
        {
            // Shortcut for audit: the save button is clicked only when it is both enabled and
            // visible, so the permission set in Initialize also governs this path.
            if (this.Form.VaildataSave.IsEnabled && this.Form.VaildataSave.IsVisible)
            {
                this.Form.VaildataSave.DoClick();
            }
        }

        public void doTmdh(object sender, EventArgs e)
        {
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            this.Form.Grid.Focus();
        }

        public void doSaveDraft(object sender, EventArgs e)
        {
            // Unlike audit, the draft shortcut checks only IsEnabled.
            if (this.Form.VaildataDraft.IsEnabled)
            {
                this.Form.VaildataDraft.DoClick();
            }
        }

        public void doSsFocus(object sender, EventArgs e)
        {
        }

        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Real-time stock query runs only while its button is visible.
            if (this.Form.StockQtyInTime.IsVisible)
            {
                this.doStockQtyInTimeForDb(sender, e);
            }
        }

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
        }

        public void doXyed(object sender, EventArgs e)
        {
        }

        public void doJgtz(object sender, EventArgs e)
        {
        }

        public void doPjxq(object sender, EventArgs e)
        {
        }

        public void doTmhd(object sender, EventArgs e)
        {
        }

        public void doKcfb(object sender, EventArgs e)
        {
        }

        public void doTmdy(object sender, EventArgs e)
        {
        }

        public void doXxxx(object sender, EventArgs e)
        {
            // The head-detail view opens only when its button is both visible and enabled.
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                this.doShowHeadDetail(sender, e);
            }
        }

        public void doJjfx(object sender, EventArgs e)
        {
        }

        public void doXnkcxj(object sender, EventArgs e)
        {
        }

        public void doLsxsqk(object sender, EventArgs e)
        {
        }

        public void doLsbj(object sender, EventArgs e)
        {
        }

        public void doKlFocus(object sender, EventArgs e)
        {
        }

        public void doSelPrice(object sender, EventArgs e)
        {
        }

        public void doDrdjmx(object sender, EventArgs e)
        {
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            // After base handling, the source-bill links are cleared only when both hashes exist
            // and the product typeid has changed. Re-selecting the same product keeps the link to
            // the source bill.
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null) return;
            if (newData.GetValue<string>("typeid", "") == fullData.GetValue<string>("typeid", "")) return;
            fullData["frombillnumberid"] = null;
            fullData["frombillid"] = null;
        }

        /// <summary>
        /// 切换成本还是售价输入
        /// </summary>
        public void DoCostSaleChange(object sender, EventArgs e)
        {
            CheckBox chkb = (CheckBox)sender;
            // Only ticking the box triggers recalculation; unticking leaves rows unchanged.
            if (chkb.IsChecked == false) return;

            // The saved list is used only to test whether any row exists; a null result counts as
            // empty.
            System.Collections.IList items = this.Pack.Grid.SaveData();
            if (items == null)
            {
                items = new ArrayList();
            }
            System.Collections.IList list = items;
            if (list.Count > 0)
            {
                // Rows are recalculated one by one from the grid itself and written back, skipping
                // null rows. DataCalc changes the hash returned by GetRowData, and that hash is
                // then passed to ModifyRowData.
                for (int rowIndex = 0; rowIndex < this.Pack.Grid.RecordCount; rowIndex++)
                {
                    IHashObject data = this.Pack.Grid.GetRowData(rowIndex);
                    if (data == null)
                    {
                        continue;
                    }
                    DataCalc(this.Pack.Grid.GetRowData(rowIndex));
                    this.Pack.Grid.ModifyRowData(rowIndex, this.Pack.Grid.GetRowData(rowIndex), true);
                }
                SummaryCheckLimit(this.Pack.Grid);
            }
        }

        private void SummaryCheckLimit(DataGrid grid)
        {
        }

        private void DataCalc(IHashObject data)
        {
            // Acts only in cost-entry mode and on non-empty rows. It zeroes price and tax, sets
            // discount to 1, then lets PriceChange recalculate the dependent fields.
            if (Pack.costSaleCheck.IsChecked == false) return;
            if (data.Count > 0)
            {
                data["price"] = 0;
                data["msaleprice"] = 0;
                data["tax"] = 0;
                data["discount"] = 1;
                GridCalcRunner.PriceChange(data);
            }
        }

        /// <summary>
        /// 商品表格 第一仓库数量变化 出仓
        /// </summary>
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Base quantity handling runs first. The selected row's data is then written to the
            // row at e.RowIndex with the refresh flag set.
            base.doQtyChange(sender, e);

            var column = (Column)sender;
            DataGrid grid = column.OwningGrid;
            var selectRowIndex = grid.SelectedRowIndex;
            var billDetailData = grid.GetRowData(selectRowIndex);

            this.Form.Grid.ModifyRowData (e.RowIndex, billDetailData, true);
        }
        /// <summary>
        /// 商品表格 成本单价变化
        /// </summary>
        public void doQtyChangeCurr(object sender, ColumnChangeEventArgs e)
        {
            // Runs base quantity handling and writes the selected row back. It then zeroes the
            // row's prices and recalculates, so a cost-price edit always ends with price and
            // msaleprice at 0.
            base.doQtyChange(sender, e);

            this.CostTotalBind(sender, e);

            var data = e.RowData as HashObject;
            // A row that is not a HashObject stops here, after the first write-back.
            if (data == null) return;
            data["price"] = 0;
            data["msaleprice"] = 0;
            GridCalcRunner.PriceChange(data);

            this.Form.Grid.ModifyRowData(e.RowIndex, data, true);
        }

        private void CostTotalBind(object sender, ColumnChangeEventArgs e)
        {
            var column = (Column)sender;
            DataGrid grid = column.OwningGrid;
            var selectRowIndex = grid.SelectedRowIndex;
            var billDetailData = grid.GetRowData(selectRowIndex);
            // Nothing is written when the selected row has no data.
            if (billDetailData == null) return;

            this.Form.Grid.ModifyRowData(e.RowIndex, billDetailData, true);
            SummaryCheckLimit(grid);

        }

        public override void LoadDrftTakeData(IHashObject data)
        {
            base.LoadDrftTakeData(data);
        }

        public void doCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var data = (e.RowData as IHashObject);
            // For users without the cost-price permission, cost is shown as "****" on rows that
            // have a product; the stored value is not changed.
            if (data != null && !Limit.LIMIT_CHECKCOSTPRICE && data.ContainsKey("typeid"))
            {
                e.Text = "****";
            }

        }

        public void doStypeKtypeChange(object sender, EventArgs e)
        {
            doKtypeChange(sender, e);
        }

        public void doStypeInKtypeChange(object sender, EventArgs e)
        {
            //分支机构选择改变调入仓库Change
            string ktypeid = (((SelectorEdit)sender).Value).ToString();
            // Rows get the new in-warehouse and default cargo space first.
            ChangeGridKtype(((SelectorEdit)sender));
            var grid = this.Pack.Grid;
            // The server cargo-space query below runs only when mngcargospace is off and the grid
            // has at least one row. The server result then replaces the whole grid data source
            // through the callback.
            if (UserConfig.mngcargospace) return;
            var items = grid.SaveData();
            if (items.Count <= 0)
            {
                return;
            }
            Service.StockInChangeQueryCargoSpace(items, ktypeid, (resultList) => grid.DataSource = resultList);
        }

        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Base row-warehouse handling runs for every change; an empty new value returns right
            // after it.
            doGridStockChange(sender, e);
            if (((e.Value ?? "").ToString()) == "") return;
            var selectGrid = ((Column)sender).OwningGrid;
        }

        public void doCaclPrice(object sender, EventArgs e)
        {
            // Works on a clone of the form data. Containsktype checks each row for an out
            // warehouse before anything is sent to the server.
            IHashObject data = this.Form.SaveData().Clone();
            Containsktype(data);
            // With no detail rows, an alert is shown and the cost query is skipped.
            if (UIUtils.CheckAlert((data["details"] == null || ((System.Collections.IList)data["details"]).Count == 0), "请选择商品！")) return;
            // The server returns the rows with costs filled, and they replace the details before
            // the form is rebound.
            IList details = Service.GetCost((System.Collections.IList)data["details"]);
            data["details"] = details;
            Form.DataSource = data;
            doSetRelaceText((IHashObject)Form.DataSource);
            SummaryCheckLimit(this.Form.Grid);
            // The display values win when non-empty. For example, dispExplain "" with explain
            // "abc" shows "abc".
            Form.Explain.Text = string.IsNullOrEmpty(data.GetValue<string>("dispExplain", string.Empty)) ? data.GetValue<string>("explain", string.Empty) : data.GetValue<string>("dispExplain", string.Empty);
            Form.Comment.Text = string.IsNullOrEmpty(data.GetValue<string>("dispComment", string.Empty)) ? data.GetValue<string>("comment", string.Empty) : data.GetValue<string>("dispComment", string.Empty);
        }

        private void Containsktype(IHashObject bill)
        {
            // The hash is converted to a typed Bill so each detail's ktypeid and __rowIndex can be
            // read. Every row without an out warehouse is reported with its one-based row number.
            CarpaClient.Vch.Bill data = new CarpaClient.Vch.Bill();
            data.FromHash(bill);
            for (int i = 0; i < data.details.Count; i++)
            {
                CarpaClient.Vch.BillDetail detail = data.details[i];
                UIUtils.CheckError(((detail.ktypeid ?? "").ToString() == ""), string.Format("第【{0}】行没有填写出库仓库", detail.__rowIndex + 1));
            }
        }

        public void doInnerVaildata(object sender, EventArgs e)
        {
            this.doVaildata(sender, e);
        }

        /// <summary>
        /// 增加附件ocx
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // The attachment dialog opens only when the upload button is visible and enabled.
            if (this.Form.btnUpFile.IsVisible && this.Form.btnUpFile.IsEnabled)
            {
                //执行附件管理
                var filedata = new HashObject();
                // The dialog receives the same read-only flag as _refreshUI, plus the bill type,
                // number id and bill guid, which identify the attachments.
                filedata["readonly"] = (Form.hdnGridReadOnly.Value == null ? "" : Form.hdnGridReadOnly.Value).ToString();
                filedata["billtype"] = this.Form.BillType.Value;
                filedata["billindextype"] = 0;
                filedata["billnumberid"] = this.Form.BillNumberId.Value;
                filedata["guid"] = Pack.BillGuid;
                var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
                filedata.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += (s1, e1) =>
                {
                    FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                    Carpa.Collections.IHashObject data = upAction.GetUpData;
                    // The attachment popup is always cleared on Ok. The form is marked changed and
                    // the popup rebuilt only when the dialog reports at least one file.
                    if (data.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Change);
                    }
                };
            }
        }

        public void CurrencyChange(object sender, EventArgs e)
        {
            SetCurrencyIsSelect();
            // The rate text is captured before it is replaced below, so the per-row test checks
            // the previous rate text, not the new one.
            String currencyRate = Form.ExchangeRate.Text;
            //汇率选择变化，外币汇率红色突出显示
            var hashObject = Form.Currency.SelectedItem as HashObject;
            if (hashObject != null)
            {
                // The selected currency's rate is copied into the rate box; without a selected
                // item the box keeps its text.
                Form.ExchangeRate.Text = hashObject["rate"].ToString().Trim();
            }
            var items = Form.Grid.SaveData();
            for (int i = 0; i < items.Count; i++)
            {
                var irow = items[i] as HashObject;
                if (irow == null)
                {
                    continue;
                }
                // Only rows with a non-empty msaleprice are recalculated for the currency change,
                // written back and selected in turn, so the last such row ends up selected.
                if (!string.IsNullOrEmpty(irow.GetValue<string>("msaleprice")) && !string.IsNullOrEmpty(currencyRate))
                {
                    GridCalcRunner.CurmSalePriceChange(irow);
                    Form.Grid.ModifyRowData(i, irow, true);
                    Form.Grid.SetSelectedRowIndex(i);
                }
            }
        }

        public override void doGridStockChangeToCargo(DataGrid grid, IHashObject row, ColumnChangeEventArgs e)
        {
            #region 出入仓库进行库位联动
            // Picks the out-warehouse id when the changed column is ktypeid, and the in-warehouse
            // id for any other column.
            string ktypeid = e.Column.DataField == "ktypeid" ? row.GetValue<string>("ktypeid", "") : row.GetValue<string>("ktypeid2", "");
            // The "as" cast applies only to stockOutEdit, so stockEdit is used whenever it is not
            // null.
            var selectEdit = Pack.stockEdit ?? Pack.stockOutEdit as XWSelectorEdit;
            if (selectEdit == null) return;
            // In single-warehouse mode an empty row warehouse falls back to the header selector's
            // value.
            if (string.IsNullOrEmpty(ktypeid) && !isMulKtype)//多仓时没勾选统一
            {
                ktypeid = selectEdit.Value == null ? "" : selectEdit.Value.ToString();
            }

            // If no warehouse id remains, the cargo space on the matching side is reset to 0 and
            // an empty name. For example, a cleared ktypeid2 with an empty header leaves incargoid
            // 0.
            if (string.IsNullOrEmpty(ktypeid))
            {
                if (e.Column.DataField == "ktypeid")
                {
                    row["outcargoid"] = 0;
                    row["cargofullnameout"] = "";
                }
                else if (e.Column.DataField == "ktypeid2")
                {
                    row["incargoid"] = 0;
                    row["cargofullnamein"] = "";
                }
            }
            else
            {
                // Otherwise the first entry returned for the warehouse provides the cargo id and
                // name for the side that changed.
                IHashObject KtypeData = this.Service.GetKtypeCargo(ktypeid)[0] as IHashObject;
                if (e.Column.DataField == "ktypeid")
                {
                    row["outcargoid"] = KtypeData.GetValue<int>("cargoid", 0);
                    row["cargofullnameout"] = KtypeData.GetValue<string>("fullname", string.Empty);
                }
                else if (e.Column.DataField == "ktypeid2")
                {
                    row["incargoid"] = KtypeData.GetValue<int>("cargoid", 0);
                    row["cargofullnamein"] = KtypeData.GetValue<string>("fullname", string.Empty);
                }
            }
            #endregion
        }

        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Acts only when mngcargospace is on.
            if (!UserConfig.mngcargospace) return;

            var selectRowIndex = this.Form.Grid.SelectedRowIndex;
            var rowData = this.Form.Grid.SelectedRowData;
            if (string.IsNullOrEmpty((e.Value ?? "").ToString()))
            {
                //清空之后入库货位清空
                rowData["incargoid"] = 0;
                rowData["cargofullnamein"] = "";
            }
            else
            {
                // A null lookup is replaced with an empty hash, so the row gets cargo id 0 and an
                // empty name instead of failing.
                var row = Service.GetRowInCargoSpace(e.Value.ToString()) ?? new HashObject();
                rowData["incargoid"] = row.GetValue<int>("cargoid", 0);
                rowData["cargofullnamein"] = row.GetValue<string>("fullname", "");
            }
            this.Form.Grid.ModifySelectedRowData(rowData);
        }

        public void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Base handling of the assistant quantity runs first; the selected row's data is then
            // written to row e.RowIndex.
            base.doMQtyChange(sender, e);
            //辅助数量变化,单价金额随之变化
            var column = (Column)sender;
            DataGrid grid = column.OwningGrid;
            var selectRowIndex = grid.SelectedRowIndex;
            var billDetailData = grid.GetRowData(selectRowIndex);
            this.Form.Grid.ModifyRowData(e.RowIndex, billDetailData, true);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            //销售出库复制
            if (PageParams.GetValue<int>("checkway", 0) == 1 || PageParams.GetValue<int>("billnumberid", 0) > 0)
            {
                int billid = System.Convert.ToInt32(Form.FromBillNumberID.Value);//对应复制的类型
                // The source bill is read from the server context; the id comes from
                // FromBillNumberID and must convert to an int.
                var data = this.ServerContext["bill"] as HashObject;
                ImportBillLoadCustomData(BillType.DeliveryBill, billid, data);

                // After a copy has loaded, the delivery-bill controls are set read-only.
                this.InvokeDeliveryBillControlReadOnly(true);
            }
        }

        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            var styleNames = new string[] { };
            string styleName;
            // For each style name: skip it if it already has an index above 0; otherwise append it
            // and set its index only when the append did not return -1.
            for (int i = 0; i < styleNames.Length; i++)
            {
                styleName = styleNames[i];
                if (e.GetStyleIndex(styleName) > 0) continue;

                if (e.AppendStyle(styleName) != -1)
                {
                    e.SetStyleIndex(styleName);
                }
            }
        }

        #endregion

        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // Grid rows get the new warehouse and cargo space before the general warehouse-change
            // handling runs.
            ChangeGridKtype(((SelectorEdit)sender));
            doKtypeChange(sender, e);
        }

        public override void ChangeGridKtype(Galbenia.Windows.Controls.SelectorEdit sender)
        {
            // A null value becomes an empty id, and the sender's text is used as the warehouse
            // name.
            string ktypeid = (((SelectorEdit)sender).Value ?? string.Empty).ToString();
            string kfullname = (sender.Text).ToString();
            // The lowercased control name selects which side is updated. Only the names "stockin"
            // and "stockout" change rows; any other sender just writes each row back unchanged.
            string senderName = sender.Name.ToLower();

            var grid = Pack.Grid;
            for (int rowIndex = 0; rowIndex < grid.RecordCount; rowIndex++)
            {
                var rowData = grid.GetRowData(rowIndex);
                if (rowData == null)
                {
                    continue;
                }
                if (senderName == "stockin")//修改入库字段
                {
                    rowData["ktypeid2"] = ktypeid;
                    rowData["kfullname2"] = kfullname;
                    // One cargo-space lookup runs per row. A null result clears the in cargo
                    // fields to null instead of 0.
                    var kin = Service.GetRowInCargoSpace(ktypeid);//获取在分支机构后默认的默认库默认货位
                    if(kin != null){
                        rowData["incargoid"] = kin.GetValue<int>("cargoid", 0);
                        rowData["cargofullnamein"] = kin.GetValue<string>("fullname", "");
                    }else{
                        rowData["incargoid"] = null;
                        rowData["cargofullnamein"] = null;
                    }
                    // The same row is passed as both arguments, so the base helper works from the
                    // values just set.
                    _InitFillCargoKidByChange(rowData, rowData);
                }
                if (senderName == "stockout")//修改出库字段
                {
                    rowData["ktypeid"] = ktypeid;
                    rowData["kfullname"] = kfullname;
                    // The out side mirrors the in side: the warehouse is set and its default cargo
                    // space is looked up per row.
                    var kout = Service.GetRowInCargoSpace(ktypeid);
                    if (kout != null)
                    {
                        rowData["outcargoid"] = kout.GetValue<int>("cargoid", 0);
                        rowData["cargofullnameout"] = kout.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        rowData["outcargoid"] = null;
                        rowData["cargofullnameout"] = null;
                    }
                    _InitFillCargoKidByChange(rowData, rowData);
                }
                // Every non-null row is written back whether or not it changed.
                grid.ModifyRowData(rowIndex, rowData, true);
            }
        }

        public void doImport(object sender, EventArgs e)
        {
            // Works on a clone of the saved form. A missing branch is checked only when
            // SysData.IfSType is set, and a missing out or in warehouse is always checked.
            IHashObject bill = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("ktypeidout")) || string.IsNullOrEmpty(bill.GetValue<string>("ktypeidin")), "请选择仓库！");
            // The user key combines the user id, the fixed marker and the branch id, so the import
            // config is kept separate per branch.
            string UserIDsTypeId = UserInfo.UserID+"я21#"+bill.GetValue<string>("stypeid");
            // Any earlier import for this user and type 21 is deleted before the config is sent,
            // so old rows are not read back.
            Service.DeleteImportInfo(UserInfo.UserID, "21");
            IHashObject data = new Carpa.Collections.HashObject();
            data.Add(ConfigKeyData.UserID, UserIDsTypeId);
            data.Add("billtype", "21");
            data.Add("billindexStock", this.Form.StockOut.Value);
            data.Add("billindexStockin", this.Form.StockIn.Value);
            ImportUtils.SendConfigData("变价调拨单.xml", ImportUtils.Add(data));
            IList DataImports = null;
            // The imported rows are read back with the branch id; a null branch is sent as an
            // empty string.
            DataImports = Service.ShowImportInfoByPrices(UserInfo.UserID, "21", (this.Form.Subsite.Value ?? string.Empty).ToString(), "", "", "");
            if (DataImports.Count > 0)
            {
                // Imported rows are appended after the existing grid rows.
                IList countList = Pack.Grid.SaveData();
                for (int i = 0, countLen = DataImports.Count; i < countLen; i++)
                {
                    IHashObject importline = (HashObject)DataImports[i];
                    HashObject initDeData = new HashObject();
                    this._initDetailData(initDeData);
                    // Each imported line is laid over a default row. Discount, tax and in-cargo
                    // are then reset, and quantities and prices are recalculated from strprice.
                    IHashObject data1 = initDeData.CombineHash(importline);

                    importline["accountqty"] = null;

                    data1["discount"] = 1;
                    data1["tax"] = 0;
                    data1["incargoid"] = null;
                    GridCalcRunner.MQtyChange(data1);
                    data1["msaleprice"] = data1["strprice"];
                    GridCalcRunner.MPriceChange(data1);
                    data1["conversionrelationship"] = string.Format("1 {0} = {1} {2}", data1.GetValue<string>("munit", ""),
                                                 data1.GetValue<Decimal>("munitrate", 1).ToString("0.########"), data1.GetValue<string>("unit", ""));
                    // A warehouse given in the file wins; otherwise the header StockOut warehouse
                    // (and StockIn for the in side below) is used.
                    if (!string.IsNullOrEmpty(importline.GetValue<string>("ktypeid")))
                    {
                        data1["ktypeid"] = importline["ktypeid"];
                        data1["kfullname"] = importline["kfullname"];
                    }
                    else
                    {
                        data1["ktypeid"] = this.Form.StockOut.Value;
                        data1["kfullname"] = this.Form.StockOut.Text;
                    }

                    if (!string.IsNullOrEmpty(importline.GetValue<string>("ktypeidin")))
                    {
                        data1["ktypeid2"] = importline["ktypeidin"];
                        data1["kfullname2"] = importline["kfullnamein"];
                    }
                    else
                    {
                        data1["ktypeid2"] = this.Form.StockIn.Value;
                        data1["kfullname2"] = this.Form.StockIn.Text;
                    }
                    // The out cargo space is taken from the file when given. Otherwise the lookup
                    // falls back in order: the product's only cargo space, the product's default
                    // in that warehouse, then the warehouse's default cargo space. If all three
                    // are null the field keeps its default.
                    if (!string.IsNullOrEmpty(importline.GetValue<string>("cargoid")))
                    {
                        data1["outcargoid"] = importline["cargoid"];
                        data1["cargofullnameout"] = importline["cargofullname"];
                    }
                    else
                    {
                        data1["itemid"] = 0;
                        // This lookup returns the name under cargofullname, while the two
                        // fallbacks return it under fullname.
                        var stockData = Service.GetGoodsOnlyCargo(data1);
                        if (stockData != null)
                        {
                            data1["outcargoid"] = stockData.GetValue<int>("cargoid", 0);
                            data1["cargofullnameout"] = stockData.GetValue<string>("cargofullname", "");
                        }
                        else//没有则赋默认库的货位
                        {
                            stockData = Service.GetDefaultStockforPtype(data1.GetValue<string>("ptypeid"), data1.GetValue<string>("ktypeid"));
                            if (stockData != null)
                            {
                                data1["outcargoid"] = stockData.GetValue<int>("cargoid", 0);
                                data1["cargofullnameout"] = stockData.GetValue<string>("fullname", "");
                            }
                            else
                            {
                                stockData = Service.GetRowInCargoSpace(data1.GetValue<string>("ktypeid"));
                                if (stockData != null)
                                {
                                    data1["outcargoid"] = stockData.GetValue<int>("cargoid", 0);
                                    data1["cargofullnameout"] = stockData.GetValue<string>("fullname", "");//初始化货位
                                }
                            }
                        }
                    }
                    // The in cargo space follows the same fallback chain, using a small query hash
                    // built from the in warehouse and product.
                    if (!string.IsNullOrEmpty(importline.GetValue<string>("cargoidin")))
                    {
                        data1["incargoid"] = importline["cargoidin"];
                        data1["cargofullnamein"] = importline["cargofullnamein"];
                    }
                    else
                    {
                        IHashObject learCargoInfo = new HashObject();
                        learCargoInfo["itemid"] = 0;
                        learCargoInfo["ktypeid"] = data1.GetValue<string>("ktypeid2");
                        learCargoInfo["ptypeid"] = data1.GetValue<string>("ptypeid", "");
                        var stockData = Service.GetGoodsOnlyCargo(learCargoInfo);
                        if (stockData != null)
                        {
                            data1["incargoid"] = stockData.GetValue<int>("cargoid", 0);
                            data1["cargofullnamein"] = stockData.GetValue<string>("cargofullname", "");
                        }
                        else//没有则赋默认库的货位
                        {
                            stockData = Service.GetDefaultStockforPtype(learCargoInfo.GetValue<string>("ptypeid"), learCargoInfo.GetValue<string>("ktypeid"));
                            if (stockData != null)
                            {
                                data1["incargoid"] = stockData.GetValue<int>("cargoid", 0);
                                data1["cargofullnamein"] = stockData.GetValue<string>("fullname", "");
                            }
                            else
                            {
                                stockData = Service.GetRowInCargoSpace(data1.GetValue<string>("ktypeid2"));
                                if (stockData != null)
                                {
                                    data1["incargoid"] = stockData.GetValue<int>("cargoid", 0);
                                    data1["cargofullnamein"] = stockData.GetValue<string>("fullname", "");//初始化货位
                                }
                            }
                        }
                    }
                    countList.Add(data1);
                }
                this.Form.Grid.DataSource = countList;
                // The import data is deleted again after use. IsTriggerOtherFunction stays true
                // only while both header warehouses are reapplied to the new rows.
                Service.DeleteImportInfo(UserInfo.UserID, "21");
                this.Pack.IsTriggerOtherFunction = true;
                doKtypeChangeImport(this.Form.StockOut, null);
                doKtypeChangeImport(this.Form.StockIn, null);
                this.Pack.IsTriggerOtherFunction = false;
            }
        }

        public string GetPricetype(object d)
        {
            string res = "";
            // Maps the code to a price field name. For example, 3 gives "PreBuyPrice3", 6 gives
            // "TopBuyPrice", 7 gives "retailprice", and 0, 8 or a null argument (which converts to
            // 0) give "". A non-numeric string makes Convert.ToInt32 throw.
            int tmp = Convert.ToInt32(d);
            if (tmp >= 1 && tmp <= 5)
            {
                res = "PreBuyPrice" + tmp;
            }
            else if(tmp == 6)
            {
                res = "TopBuyPrice";
            }
            else if (tmp == 7)
            {
                res = "retailprice";
            }
            return res;
        }

        public void doLoadApplyBill(object sender, EventArgs e) {
            var action = ObjectFactory.Create<PageAction>(typeof(LoadAllotApplyBillAction));
            action.PageParams["formbilltype"] = 328;//配送单类型
            action.PageParams["loadbilltype"] = 327;//调入单类型
            action.PageParams["isauditbill"] = false;
            // The dialog receives this form's in warehouse as its ktypeid and the out warehouse as
            // its ktypeidin, which is the reverse of this form's direction.
            action.PageParams["ktypeid"] = Pack.stockInEdit.Value;
            action.PageParams["kfullname"] = Pack.stockInEdit.Text;   
            action.PageParams["ktypeidin"] = Pack.stockOutEdit.Value;
            action.PageParams["kfullnamein"] = Pack.stockOutEdit.Text;
            action.PageParams["title"]= "调用门店配送单";
            action.ExecuteModal();
            action.Form.Ok += (senderOk, eOk) =>
            {
                // The chosen bill is fetched in full and processed in the callback; a null or
                // empty result leaves the form unchanged.
                var bill = ((LoadAllotApplyBillAction)action).retObj;
                this.currentGrid = Pack.Grid;
                Service.LoadDeliveryBill(bill.GetValue<int>("billnumberid"), delegate(IHashObject Bill){
                    if (Bill != null&&Bill.Count>0)
                    {
                        // Header warehouses are swapped so the return runs in the reverse
                        // direction of the loaded bill.
                        var saleKtypid = Bill["ktypeidout"].ToString();
                        var saleKfullname = Bill["kfullnameout"].ToString();
                        var inKtypid = Bill["ktypeidin"].ToString();
                        var inKfullname = Bill["kfullnamein"].ToString();
                        Bill["ktypeidin"] = saleKtypid;
                        Bill["kfullnamein"] = saleKfullname;
                        Bill["ktypeidout"] = inKtypid;
                        Bill["kfullnameout"] = inKfullname;
                        // The loaded bill becomes a new unsaved bill (billnumberid -1) of type 328
                        // that records its source id; comment and explain are cleared.
                        int frombillnumberid = Bill.GetValue<int>("billnumberid");
                        Bill["billnumberid"] = -1;
                        Bill["frombillnumberid"] = frombillnumberid;
                        Bill["billtype"] = 328;
                        Bill["comment"] = "";
                        Bill["explain"] = "";
                        this.InvokeDeliveryBillControlReadOnly(true);

                        var billDetailData = Bill["details"] as IList;
                        IList details = new HashObjectList();
                        // Each source row is converted to a grid row and its fields copied over;
                        // then the in and out warehouses and cargo spaces are swapped, like the
                        // header.
                        foreach (HashObject billDetail in billDetailData)
                        {
                            billDetail["isLoadApply"] = 1;
                            var addData = this.ToRowData(billDetail);
                            billDetail.CopyTo(addData,false);
                            addData["ktypeid"] = billDetail.GetValue<string>("ktypeid2", string.Empty);
                            addData["kfullname"] = billDetail.GetValue<string>("kfullname2", string.Empty);
                            addData["ktypeid2"] = billDetail.GetValue<string>("ktypeid", string.Empty);
                            addData["kfullname2"] = billDetail.GetValue<string>("kfullname", string.Empty);
                            addData["outcargoid"] = billDetail.GetValue<int>("incargoid",0);
                            addData["cargofullnameout"] = billDetail.GetValue<string>("cargofullnamein", string.Empty);
                            addData["cargoid"] = billDetail.GetValue<int>("incargoid",0);
                            addData["cargofullname"] = billDetail.GetValue<string>("cargofullnamein", string.Empty);
                            addData["incargoid"] = billDetail.GetValue<int>("outcargoid",0);
                            addData["cargofullnamein"] = billDetail.GetValue<string>("cargofullnameout", string.Empty);
                            addData["qty"] = billDetail["qty"];
                            addData["serial"] = billDetail["serial"];
                            // The assistant quantity comes from the source's mnotcheckqty, not its
                            // mqty.
                            addData["mqty"] = billDetail["mnotcheckqty"];
                            addData["itemid"] = billDetail["itemid"];

                            // Cost price and cost total are copied under both the cost keys and
                            // the GoodsCost keys.
                            addData["costprice"] = billDetail["goodscostprice"];
                            addData["costtotal"] = billDetail["goodscosttotal"];
                            addData["GoodsCostPrice"] = billDetail["goodscostprice"];
                            addData["goodscosttotal"] = billDetail["goodscosttotal"];

                            addData["customitemfrom"] = billDetail.GetValue<int?>("customitemfrom");
                            addData["iscombined"] = billDetail.GetValue<int>("customitemfrom", 0);
                            addData["itemname"] = billDetail["itemname"];
                            addData["producedate"] = billDetail["producedate"];
                            addData["validdate"] = billDetail["validdate"];
                            addData["goodsnumber"] = billDetail["goodsnumber"];

                            addData["price"] = billDetail["price"];
                            addData["total"] = billDetail["total"];

                            addData["DeliveryID"] = billDetail["id"];//配送D
                            addData["base"] = billDetail["comment"];          //基础价格
                            // The assistant-quantity recalculation runs before msaleprice is set
                            // from the source price, so the source price is the final msaleprice.
                            GridCalcRunner.NewMqtyChange(addData);
                            addData["msaleprice"] = billDetail["price"];
                            details.Add(addData);
                        }
                        Bill["details"] = details;
                        this.Form.DataSource = Bill;
                        // The custom data is loaded as a delivery bill, using the source id saved
                        // before billnumberid was reset.
                        this.ImportBillLoadCustomData(BillType.DeliveryBill, frombillnumberid, Bill);

                        this.Form.costsale.Value = Bill.GetValue<string>("costsale", "0");

                        // With a bill date present, a bill code is requested for that date.
                        if (Pack.BillDate.Value != null) ButtonClickRunner.doChangeBillDateGetNewBillCode(Pack.BillDate.Value.ToString());
                        // Account quantities are filled on the freshly saved form data, and its
                        // details are then rebound to the grid.
                        var billData = this.Form.SaveData();
                        this.doAccountQty(billData);
                        this.Pack.Grid.DataSource = billData.GetValue<System.Collections.IList>("details");
                    }
                });
            };
        }

        private void AllotApplyBillPtypeDefaultGoodsNumber()
        {
            // For each grid row the goods-number source is queried with the row's out warehouse,
            // product, item and the header branch. Rows with no result are skipped. A single
            // result is wrapped in a list and applied as if picked for that row's __rowIndex.
            foreach (IHashObject item in this.Pack.Grid.SaveData())
            {
                var selectGoodsNumberPram = new HashObject();
                selectGoodsNumberPram["ktypeid"] = item.GetValue<string>("ktypeidout");
                selectGoodsNumberPram["ptypeid"] = item.GetValue<string>("typeid");
                selectGoodsNumberPram["billtype"] = Pack.BillType;
                selectGoodsNumberPram["btypeid"] = string.Empty;
                selectGoodsNumberPram["wxproperty"] = 0;
                selectGoodsNumberPram["itemid"] = item.GetValue<int>("itemid");
                selectGoodsNumberPram["iscombined"] = item.GetValue<int>("iscombined");
                selectGoodsNumberPram["stypeid"] = Pack.Subsite.Value;
                selectGoodsNumberPram["alldata"] = 1;
                selectGoodsNumberPram["filterStr"] = string.Empty;

                IHashObject ddata = new SelectGoodsNumberServiceProxy().getDataSource(selectGoodsNumberPram);
                if (ddata == null || ddata.Count == 0)
                {
                    continue;
                }
                var ddatas = new HashObjectList();
                ddatas.Add(ddata);
                CarpaClient.Vch.GoodsNumberRunner.AfterGoodsNumberSelected(this.Pack, this.Pack.Grid, item, ddatas, item.GetValue<int>("__rowIndex"), 0, false);
            }
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // Once a draft has been bound, the delivery-bill controls are set read-only.
            this.InvokeDeliveryBillControlReadOnly(true);
        }
    }
}
