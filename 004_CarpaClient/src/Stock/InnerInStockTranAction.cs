/*
 * Drives the client form for a stock transfer bill that has an out warehouse and an in warehouse.
 * It loads the GAML layout, wires row-deletion guards and a price handler, decides which controls
 * are editable, validates detail rows before saving and imports rows from other bills. Editing is
 * locked when FromBillnumberId is non-zero unless LIMIT_STYPE_ALLOTIN_VCHTYPE_ALLOWEDIT is
 * granted; both _refreshUI and RefreshAuditBill apply that rule. Import, warehouse changes and
 * currency changes rewrite grid rows through the inherited GridCalcRunner and Service proxy, then
 * push them back into Form.Grid. Several shortcut handlers only forward to a button or method when
 * that control is visible or enabled.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
using System.Collections;
using System.ComponentModel;
using System;
using CarpaClient.Vch.PriceRules;
using Carpa.Collections;
using CarpaClient.QP.Stat;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using Carpa.Net;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Stock
{
    public partial class InnerInStockTranAction : GoodsBillAction<InnerInStockTranForm,InnerInStockTranServiceProxy>
    {

        public InnerInStockTranAction(InnerInStockTranForm form)
            : base(form)
        {
        }

        public InnerInStockTranAction()
            : base()
        {
        }

        protected override InnerInStockTranForm CreateForm()
        {
            return GamlReader.LoadForm<InnerInStockTranForm>("Stock/InnerInStockTran.gaml");
        }

        public override void Initialize()
        {
            // Both handlers attached below cancel a row deletion whenever canDeleteColumn is
            // false. One covers the grid's SelectedRowDeleting event and the other covers a click
            // on the rowdelete column.
            base.Initialize();
            //还不想实现IDispose，以保持尽可能的结构完整，只好在这监听事件了
            Form.Grid.SelectedRowDeleting += Grid_SelectedRowDeleting;
            (Form.Grid.FindColumn("rowdelete") as RowDeleteColumn).Click += SaleOrderBillAction_Click;
            // The price handler comes from the BuyPriceHandlerFacotry default factory and is bound
            // to this bill's Pack and GridCalcRunner.
            this.PriceHandler = BuyPriceHandlerFacotry.Default.Create(this.Pack, this.GridCalcRunner);
        }

        protected override void doSetRelaceText(IHashObject iHashObject)
        {
            base.doSetRelaceText(iHashObject);
            // When nocostlimit is false, nothing more happens. When it is true, the price and
            // total footers show "****" instead of their values.
            if (!iHashObject.GetValue<bool>("nocostlimit")) return;
            DataGrid grid = Pack.Grid; ;
            grid.FindColumn("price").FooterReplaceText = "****";
            grid.FindColumn("total").FooterReplaceText = "****";
        }

        public override void _FillRowKinfo(IHashObject rowData)
        {
            // Row warehouse data is filled by FillKToTowGrid for this Pack rather than by the base
            // logic.
            FillKToTowGrid(Pack, rowData);
        }

        protected override void _initDetailData(IHashObject data)
        {
            IHashObject info = (HashObject)Form.DataSource;
            // Tax falls back to 0 and discount to 1 when the Pack has none, so a new row starts
            // with no tax and a discount factor of 1.
            data["tax"] = this.Pack.Tax == null ? 0 : this.Pack.Tax.Value;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
            data["discountprice"] = 0;
            data["discount"] = this.Pack.Discount == null ? 1 : this.Pack.Discount.Value;
        }
        protected override void RefreshAuditBill()
        {
            base.RefreshAuditBill();
            // Convert.ToInt32 turns a null value into 0, so an unset FromBillnumberId counts as
            // zero. When the id is non-zero and the edit limit is not granted, the grid becomes
            // read-only and the row-delete column is hidden.
            if (Convert.ToInt32(Form.FromBillnumberId.Value) != 0 && !Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_ALLOWEDIT)
            {
                Form.Grid.IsReadOnly = true;
                Form.Grid.Columns["__rowDelete"].IsVisible = false;
            }
        }

        public override void _refreshUI()
        {
            // This disabling can be undone below. For example, with FromBillnumberId 5, no
            // LIMIT_UPDATE_BILLDATE, the edit limit granted and hdnGridReadOnly "0", the else
            // branch runs with b true, and BatchEnabled re-enables BillDate.
            if (Convert.ToInt32(Form.FromBillnumberId.Value) != 0 && !Limit.LIMIT_UPDATE_BILLDATE)
            {
                Form.BillDate.IsEnabled = false;
            }
            //根据来源单据编号判断
            IControl[] info;
            // For a locked bill with a non-zero source id, only the search, import, entry and
            // deadline controls are disabled here; header fields such as StockIn are left as they
            // were. Close stays enabled and auditBill is shown.
            if (Convert.ToInt32(Form.FromBillnumberId.Value) != 0 && !Limit.LIMIT_STYPE_ALLOTIN_VCHTYPE_ALLOWEDIT)
            {
                info = new IControl[] { 
                Form.UserCodeOrFullName, 
                Form.QueryFilter,
                Form.QueryPtype,
                Form.ImportBill,
                Form.entryCode,
                Form.StockInDeadline
                
            };
                BatchEnabled(info, false);
                Form.btnClose.IsEnabled = true;
                Form.Grid.IsReadOnly = true;
                Form.auditBill.IsVisible = true;
                Form.Grid.Columns["__rowDelete"].IsVisible = false;
            }
            else
            {
                // Any hdnGridReadOnly value other than "1" enables the listed controls and the
                // grid and disables btnClose. A value of "1" gives the reverse: the controls are
                // disabled, the grid is read-only, btnClose is enabled and auditBill is shown.
                bool b = Form.hdnGridReadOnly.Value.ToString() != "1";
                info = new IControl[] { 
                Form.PriceType,
                Form.BillDate,
                Form.BillCode,
                Form.Employee,
                Form.Department,
                Form.StockOut,
                Form.StockIn,
                Form.Explain, 
                Form.Comment, 
                Form.ShowHeadDetail, 
                Form.UserCodeOrFullName, 
                Form.QueryFilter,
                Form.QueryPtype,
                Form.btnSendMessage,
                Form.LoadAuditBill,
                Form.LoadDraft,
                Form.VaildataDraft,
                Form.VaildataSave,
                Form.ImportBill,
                Form.Subsite,
                Form.entryCode,
                Form.StockInDeadline
            };
                BatchEnabled(info, b);
                Form.btnClose.IsEnabled = !b;
                Form.Grid.IsReadOnly = !b;
                Form.auditBill.IsVisible = !b;
            }
        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The base checks run first, and && skips the detail checks once the base checks fail.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            for (int i = 0; i < data.details.Count; i++)
            {
                CarpaClient.Vch.BillDetail detail = data.details[i];
                // Rows are checked in order, and the first missing value stops validation: an
                // alert is shown and the result of focusing the offending cell is returned.
                // Messages use __rowIndex + 1, so index 0 is reported as row 1.
                string errorMsg = "第{0}行商品没有填写{1}！";
                string errorInfo = string.Format(errorMsg, detail.__rowIndex + 1, "数量");
                if (UIUtils.CheckAlert(!detail.qty.HasValue, errorInfo)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, detail.__rowIndex);
                if (UIUtils.CheckAlert(!detail.price.HasValue, string.Format(errorMsg, detail.__rowIndex + 1, "基本单位调拨价格"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, detail.__rowIndex);
                // A missing total moves focus to the Price column.
                if (UIUtils.CheckAlert(!detail.total.HasValue, string.Format(errorMsg, detail.__rowIndex + 1, "调入金额"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, detail.__rowIndex);
                // A true result from CheckGridNunitRate counts as a failure and moves focus to the
                // Unitrate column.
                if (ClientBillUtils.CheckGridNunitRate(detail, 0)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, detail.__rowIndex);
            }
            // Reached only when no row failed, which includes an empty details list.
            return true;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // ComputePtypePrice runs after the base selector fill, on the row as the base left it.
            ComputePtypePrice(rowData, selectedData);
        }

        public override IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return Service.GetStockPrintInfo(stockIn);
        }

        public void doImportBill(object sender, EventArgs e)
        {
            // Starts from a clone of the form's saved data. The Ok handler extends its details
            // list in place and then assigns the result back as the form's DataSource.
            IHashObject bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<ImportBillAction>(typeof(ImportBillAction));
            // billtypes lists the bill type codes offered for import, and billcount passes the
            // number of detail rows already present.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["issale"] = "2";
            action.ExecuteModal();

            // The import is applied only when the import form raises Ok.
            action.Form.Ok += (sender1, e1) =>
            {

                // The header warehouse fields are blanked. When isMulKtype is false,
                // ClearAccountQty also clears the account quantities of the existing details.
                bill["ktypeidin"] = "";
                bill["kfullnamein"] = "";
                bill["ktypeidout"] = "";
                bill["kfullnameout"] = "";
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }

                var saveData = (IHashObject)action.Form.SaveData();
                IList srcFullList = (IList)saveData["SelectedItems1"];

                //添加全单信息行在此处才是有效的行，不然导入的数据就不会设置该参数
                for (int i = 0; i < srcFullList.Count; i++)
                {
                    // Each whole-bill item overwrites explain, so when several items are selected
                    // the last one wins; AllowCurrenyTrac is applied to each of them.
                    var src = (HashObject)srcFullList[i];
                    bill["explain"] = src["explain"];
                    AllowCurrenyTrac(src);

                }

                IList srcrowList = (IList)saveData["SelectedItems"];
                for (int i = 0, count = srcrowList.Count; i < count; i++)
                {
                    IHashObject src = (HashObject)srcrowList[i];
                    // Each imported row is normalised by doImportBillRowData and combined with a
                    // fresh default row from _initDetailData. Currency and assistant unit are then
                    // applied, and discount and tax are forced to 1 and 0 before
                    // CurmSalePriceChange runs.
                    src = new StatUtils().doImportBillRowData(src);
                    var dest = new HashObject();
                    this._initDetailData(dest);
                    var d2 = StringHelper.CombineHash(dest, src);
                    this.GridCalcRunner.CurrencyChange(d2);
                    this.GridCalcRunner.SetAssistantUnit(d2);
                    d2["discount"] = 1;
                    d2["tax"] = 0;
                    this.GridCalcRunner.CurmSalePriceChange(d2);
                    // Example: munit "box", munitrate 12 and unit "pcs" give "1 box = 12 pcs". The
                    // format 0.######## drops trailing zeros, so 12.50 prints as 12.5; a missing
                    // munitrate defaults to 1.
                    d2["conversionrelationship"] = string.Format("1 {0} = {1} {2}", d2.GetValue<string>("munit", ""), d2.GetValue<decimal>("munitrate", 1m).ToString("0.########"), d2.GetValue<string>("unit", ""));
                    // Rows are flagged nocostlimit when the user lacks LIMIT_CHECKCOSTPRICE and
                    // the import form did not report noprice.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !saveData.GetValue<bool>("noprice", false))
                    {
                        d2["nocostlimit"] = true;
                    }
                    billDetails.Add(d2);
                }

                // Outside multi-warehouse mode, every row, old or imported, loses its per-row
                // warehouse and cargo fields. Only keys that already exist are set to null.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        IHashObject item = (IHashObject)billDetails[i];
                        if (item.ContainsKey("ktypeid")) item["ktypeid"] = null;
                        if (item.ContainsKey("kfullname")) item["kfullname"] = null;
                        if (item.ContainsKey("ktypeid2")) item["ktypeid2"] = null;
                        if (item.ContainsKey("kfullname2")) item["kfullname2"] = null;
                        if (item.ContainsKey("outcargoid")) item["outcargoid"] = null;
                        if (item.ContainsKey("incargoid")) item["incargoid"] = null;
                        if (item.ContainsKey("cargofullnameout")) item["cargofullnameout"] = null;
                        if (item.ContainsKey("cargofullnamein")) item["cargofullnamein"] = null;
                        if (item.ContainsKey("cargoid")) item["cargoid"] = null;
                        if (item.ContainsKey("cargofullname")) item["cargofullname"] = null;
                    }
                }

                bill["details"] = billDetails;
                Form.DataSource = bill;
                // Rows are then refreshed by ChangeGridKtype with the StockOut selector. This
                // applies only if that selector's Name lowercases to "stockout"; the in side is
                // not refreshed here.
                this.ChangeGridKtype(Form.StockOut);
                Service.IfReGetBillCode((int)this.Pack.BillType, "仓库编号", (result) =>
                {
                    // A new bill code is requested only when the service callback reports true.
                    if (result) ButtonClickRunner.doGetNewBillCode("GET");
                });
                doChangeAccountQty(Form.StockOut);
                // Account quantities and prices are recalculated only after the new data source
                // and warehouse values are in place.
                this.RefreshPrice(Form.Grid);
                _modified = true;
            };
        }


        public void doBtnExplain(object sender, EventArgs e)
        {
            if (!Form.btnExplain.IsVisible || !Form.btnExplain.IsEnabled)
                return;
            new StatUtils().doBtnExplain();
        }

        public void doPjtm(object sender, EventArgs e)
        {

        }


        public void doAuditBill(object sender, EventArgs e)
        {
            if (Form.VaildataSave.IsEnabled && Form.VaildataSave.IsVisible)
            {
                Form.VaildataSave.DoClick();
            }
        }

        public void doTmdh(object sender, EventArgs e)
        {
        }


        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        public void doSaveDraft(object sender, EventArgs e)
        {
            // Only IsEnabled is checked here, not IsVisible.
            if (Form.VaildataDraft.IsEnabled)
            {
                Form.VaildataDraft.DoClick();
            }
        }

        public void doSsFocus(object sender, EventArgs e)
        {
        }

        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Only visibility is checked before the quantity lookup runs.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }
        }

        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (Form.LoadDraft.IsVisible)
            {
                Form.LoadDraft.DoClick();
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
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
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
            if (Form.PriceType.IsVisible && Form.PriceType.IsEnabled)
            {
                Form.PriceType.Focus();
            }
        }

        public void doDrdjmx(object sender, EventArgs e)
        {
            // _refreshUI disables ImportBill on locked sourced bills, so this shortcut does
            // nothing for them.
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }


        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            // After the base clearing, the source-bill links are dropped only when both objects
            // exist and their typeid values differ. A missing typeid compares as an empty string,
            // so two missing ids count as equal.
            if (newData == null || fullData == null) return;
            //单据类型变更后，清空单据类型无关的字段
            if (newData.GetValue<string>("typeid", string.Empty) ==
                    fullData.GetValue<string>("typeid", string.Empty))
                return;
            fullData["frombillnumberid"] = null;
            fullData["frombillid"] = null;
        }

        #region 新增仓库改变事件
        public void doKtypeOutChange(object sender, EventArgs e)
        {
            string ktypeid = ((SelectorEdit)sender).Value.ToString();
            ChangeGridKtype((SelectorEdit)sender);
            // With UserConfig.mngcargospace set, only the rows' own warehouse fields are
            // rewritten. Otherwise, if the grid has rows, their cargo spaces are re-queried for
            // the new warehouse.
            if (UserConfig.mngcargospace) return;
            var grid = Pack.Grid;
            IList cargo = grid.SaveData();
            if (cargo.Count <= 0) return;
            Service.StockOutChangeQueryCargoSpace(cargo, ktypeid, (result) =>
            {
                // The service result replaces the grid's DataSource as a whole.
                grid.DataSource = result;
            });
        }

        /// <summary>
        /// 单据改变仓库
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="e"></param>
        public override void doGridStockChangeToCargo(DataGrid grid, IHashObject row, ColumnChangeEventArgs e)
        {
            string field = e.Column.DataField;
            // Any column other than ktypeid reads the in-side ktypeid2 value, but cargo fields are
            // written only for ktypeid or ktypeid2.
            string ktypeid = field == "ktypeid" ? row.GetValue<string>("ktypeid", "") : row.GetValue<string>("ktypeid2", "");


            // stockEdit is preferred over stockOutEdit; when neither exists, the row is left
            // unchanged.
            XWSelectorEdit stock = (Pack.stockEdit == null) ? Pack.stockOutEdit : Pack.stockEdit;
            if (stock == null) return;
            // In single-warehouse mode, an empty row warehouse falls back to the header selector's
            // value. In multi-warehouse mode it stays empty, and the row's cargo is reset to id 0
            // with an empty name.
            if (string.IsNullOrEmpty(ktypeid) && !isMulKtype)
            {
                ktypeid = stock.Value == null ? "" : stock.Value.ToString();
            }

            if (string.IsNullOrEmpty(ktypeid))
            {
                if (field == "ktypeid")
                {
                    row["outcargoid"] = 0;
                    row["cargofullnameout"] = "";
                }
                else if (field == "ktypeid2")
                {
                    row["incargoid"] = 0;
                    row["cargofullnamein"] = "";
                }

            }
            else
            {
                // Uses the first cargo record returned for the warehouse; missing cargoid or
                // fullname keys default to 0 and an empty string.
                IHashObject info = (Service.GetKtypeCargo(ktypeid)[0] as IHashObject);
                if (field == "ktypeid")
                {
                    row["outcargoid"] = info.GetValue<int>("cargoid", 0);
                    row["cargofullnameout"] = info.GetValue<string>("fullname", string.Empty);
                }
                else if (field == "ktypeid2")
                {
                    row["incargoid"] = info.GetValue<int>("cargoid", 0);
                    row["cargofullnamein"] = info.GetValue<string>("fullname", string.Empty);
                }
            }
        }
        #endregion

        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject data = new HashObject();
            // The modal upload action receives the read-only flag, bill type, bill number id and
            // the bill's GUID through PageParams; billindextype is always 0.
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
                // On Ok, the include-file popup is cleared first. It is recreated in Update state
                // only when the upload reports a count above 0, after base.doFormChange has run.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject result = upAction.GetUpData;
                if (result.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Update);
                }
            };
        }


        public void CurrencyChange(object sender, EventArgs e)
        {
            SetCurrencyIsSelect();
            // The old rate text is captured before the currency's trimmed rate overwrites it. Rows
            // are recalculated only when both the old and new rate texts are non-empty.
            string oldExchangeRate = ((EditBase)Form.ExchangeRate).Text;

            IHashObject info = (IHashObject)Form.Currency.SelectedItem;
            if (info != null)
            {
                ((EditBase)Form.ExchangeRate).Text = info["rate"].ToString().Trim();
            }
            // Only rows with a curmsaleprice are recalculated. Each one is written back and
            // selected, so the last recalculated row ends up selected.
            IList gridDataArray = Form.Grid.SaveData();
            for (int i = 0; i < gridDataArray.Count; i++)
            {
                IHashObject row = (HashObject)gridDataArray[i];
                if (row == null)
                    continue;

                if (!string.IsNullOrEmpty(row.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(oldExchangeRate) && !string.IsNullOrEmpty(((EditBase)Form.ExchangeRate).Text))
                {
                    GridCalcRunner.CurmSalePriceChange(row);
                    Form.Grid.ModifyRowData(i, row, true);
                    Form.Grid.SetSelectedRowIndex(i, false);
                }
            }
        }

        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Skipped when mngcargospace is on; otherwise the selected row's in-side cargo follows
            // the edited warehouse value.
            if (UserConfig.mngcargospace) return;
            var info = Form.Grid.SelectedRowData;
            // A null or empty value resets the in cargo to id 0 with an empty name. A lookup that
            // returns null is replaced by an empty HashObject, which yields the same 0 and empty
            // values.
            if (e.Value == null || string.IsNullOrEmpty(((object)e.Value).ToString()))
            {
                info["incargoid"] = 0;
                info["cargofullnamein"] = "";
            }
            else
            {
                IHashObject cargoRow = Service.GetRowInCargoSpace(((object)e.Value).ToString()) ?? new HashObject();
                info["incargoid"] = cargoRow.GetValue<int>("cargoid", 0);
                info["cargofullnamein"] = cargoRow.GetValue<string>("fullname", "");
            }
            Form.Grid.ModifySelectedRowData(info);
        }

        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] styles = { };
            foreach (string str in styles)
            {
                if (e.GetStyleIndex(str) > 0)
                {
                    continue;
                }
                if (e.AppendStyle(str) != -1)
                {
                    e.SetStyleIndex(str);
                }
            }
        }
        /// <summary>
        /// The grid's SelectedRowDeleting path and the rowdelete column click path share the same
        /// canDeleteColumn flag.
        /// </summary>
        public void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            if (!canDeleteColumn)
                e.Cancel = true;
        }

        public void SaleOrderBillAction_Click(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (!canDeleteColumn)
                e.Cancel = true;
        }
    }
}
