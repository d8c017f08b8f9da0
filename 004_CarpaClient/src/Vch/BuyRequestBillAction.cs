/*
 * Drives a purchase-request bill page on top of the generic goods-bill action, which supplies the
 * shared grid calculations, saving and service access. Initialize and _refreshUI enable or disable
 * header controls based on page parameters and the hidden grid-read-only value. The "feeback"
 * parameter also limits cell editing and blocks detail deletion. Grid column handlers clear
 * dependent amounts when a source value is emptied and otherwise defer to the base calculations.
 * Draft loading, file upload and bill import open modal actions and act only in their Ok
 * callbacks, while stop and unstop call the service first and then patch the selected row, which
 * doRendering colors and disables.
 */
using System;
using SelneFen.Vch;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using Carpa;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using System.Collections;
using Galbenia.Windows;
using CarpaServer.Common.Proxy;

using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using CarpaClient.Stock;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Vch
{
    public class BuyRequestBillAction : GoodsBillAction<BuyRequestBillForm,BuyRequestBillServiceProxy>
    {
        public BuyRequestBillAction(BuyRequestBillForm form)
            : base(form)
        {
        }

        public BuyRequestBillAction()
        {
        }

        protected override BuyRequestBillForm CreateForm()
        {
            // Builds the form from the gaml markup at this relative path; the generic form type
            // must match what the markup declares.
            return GamlReader.LoadForm<BuyRequestBillForm>("Vch/BuyRequestBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Unless the page is a read-only draft view, the solved-state popup is built from the
            // "billsolved" entry of ServerContext, cast straight to BillState. Otherwise the
            // draft-loading control is hidden.
            if (!PageParams.ContainsKey("DraftReadOnly"))
                FloatingControlImplement.CreatePopupSolved(Pack.Form, (BillState)ServerContext["billsolved"]);
            else
                Form.LoadDraft.IsVisible = false;
            // In "feeback" mode the header fields and query inputs are disabled in one
            // BatchEnabled call. The same key also restricts cell editing in doGridCellBeginEdit
            // and row deletion in dodelectrow and DoSelectedRowDeleting.
            if (PageParams.ContainsKey("feeback"))
            {
                // The local copy shadows the property only to keep the control list short.
                var Form = this.Form;
                BatchEnabled(new IControl[] { Form.Tax
                , Form.Discount
                , Form.BillDate
                , Form.BillCode
                , Form.Employee
                 , Form.Subsite
                , Form.Department
                , Form.Explain
                , Form.Comment
                , Form.QueryPtype
                , Form.QueryFilter
                , Form.UserCodeOrFullName
         }, false);
            }
        }

        /// <summary>
        /// Hooks the btypeid selector column of every non-null grid to this action, so that
        /// choosing a unit writes into the currently selected row.
        /// </summary>
        protected override void InitlizeDataGrid(DataGrid[] grids)
        {
            base.InitlizeDataGrid(grids);
            foreach (var item in grids)
            {
                if (item == null)
                {
                    continue;
                }
                var btypeid = item.Columns["btypeid"] as XWSelectorColumn;
                // The array holds only the btypeid column. A selector that is not a
                // BtypeColumnSelector is skipped without wiring.
                foreach (var col in new XWSelectorColumn[] { btypeid })
                {
                    var selector = col.Selector as BtypeColumnSelector;
                    if (selector == null)
                    {
                        continue;
                    }
                    selector.Pack = Pack;
                    selector.grid = Pack.Grid;
                    // Both callbacks write the chosen unit's typeid and fullname into the selected
                    // row of Form.Grid, not into the grid passed in.
                    selector.AfterRunner = AfterBTypeSelector;
                    selector.ToRowData = BtypeToRowData;
                }
            }
        }

        /// <summary>
        /// Refreshes the btype cache entry for the chosen id, then writes btypeid and bfullname
        /// into the selected row in place and returns a new HashObject holding that row's entries.
        /// For example, choosing a unit with typeid 12 sets btypeid=12 on the selected row, and the
        /// returned object carries every key of that row.
        /// </summary>
        public HashObject BtypeToRowData(IHashObject selectedData)
        {
            Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("btype", "typeid", selectedData["typeid"]);
            HashObject rowdata = new HashObject();
            IHashObject o = Form.Grid.SelectedRowData;
            o["btypeid"] = selectedData["typeid"];
            o["bfullname"] = selectedData["fullname"];
            o.CopyTo(rowdata);
            return rowdata;
        }

        /// <summary>
        /// Seeds a new detail row with the header's tax and discount, either of which may be null.
        /// It then sets orderid to -1, ifserial to 0 and serial to empty. doImportBill calls it
        /// before merging the imported fields.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            HashObject dataSource = (HashObject)Form.DataSource;
            data["tax"] = dataSource.GetValue<decimal?>("tax");
            data["discount"] = dataSource.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["ifserial"] = 0;
            data["serial"] = "";
        }

        /// <summary>
        /// Reads hdnGridReadOnly, where "1" locks the bill and any other value leaves it editable.
        /// Note that readOnlyFlag is true when the bill is editable. For example, a value of "1"
        /// gives readOnlyFlag=false: the header is disabled, btnClose becomes enabled, the grid
        /// turns read-only, auditBill is shown, and the orderqty and sendqty columns appear.
        /// </summary>
        public override void _refreshUI()
        {
            var Form = this.Form;
            string readOnly = Form.hdnGridReadOnly.Value.ToString();
            bool readOnlyFlag = readOnly != "1";

            BatchEnabled(new IControl[] { Form.Tax
                         , Form.Discount
                         , Form.ImportBill
                         , Form.BillDate
                         , Form.BillCode
                         , Form.Employee
                          , Form.Subsite
                         , Form.Department
                         , Form.Explain
                         , Form.Comment
                         , Form.ShowHeadDetail
                         , Form.UserCodeOrFullName
                         , Form.QueryFilter
                         , Form.QueryPtype
                        , Form.btnSendMessage
                        , Form.LoadDraft
                        , Form.VaildataDraft
                        , Form.RequestDate
                  }, readOnlyFlag);

            // These take the inverse flag, so close and audit are usable only on a locked bill.
            Form.btnClose.IsEnabled = !readOnlyFlag;
            Form.Grid.IsReadOnly = !readOnlyFlag;

            Form.Subsite.IsReadOnly = !readOnlyFlag;
            Form.auditBill.IsVisible = !readOnlyFlag;
            // The ordered and sent quantity columns are shown only while the grid is read-only and
            // are hidden during editing.
            if (Form.Grid.IsReadOnly)
            {
                Form.Grid.FindColumn("orderqty").IsVisible = true;
                Form.Grid.FindColumn("sendqty").IsVisible = true;
            }
            else
            {
                Form.Grid.FindColumn("orderqty").IsVisible = false;
                Form.Grid.FindColumn("sendqty").IsVisible = false;
            }
            // The stop and unstop detail commands follow the user's limits, independent of the
            // read-only state.
            Form.stopdetails.IsEnabled = Limit.LIMIT_QGD_STOP;
            Form.freestopdetails.IsEnabled = Limit.LIMIT_QGD_REUSE;
        }
        /// <summary>
        /// Runs stock distribution only when its control is both visible and enabled, so a hidden
        /// or disabled button cannot be triggered through this handler.
        /// </summary>
        public void doKcfb(object sender, EventArgs e)
        {
            if (Form.StockDistribute.IsVisible && Form.StockDistribute.IsEnabled)
            {
                doStockDistribute(sender, e);
            }
        }
        protected override bool doSaveCheck(Bill data)
        {
            // The && short-circuits, so the per-row checks run only after the base save checks
            // pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        /// <summary>
        /// Walks the details in order and stops at the first row that breaks a rule, showing an
        /// alert and focusing the offending cell; in that case the result is whatever FocusColumn
        /// returns. The rules are: qty non-zero, requestdate set, discount non-zero and strictly
        /// between 0 and 10, then the unit-rate check. For example, a discount of 10 on __rowIndex
        /// 2 alerts for row 3 and focuses the discount column.
        /// </summary>
        private bool CheckDetailsData(Bill data)
        {
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail o = data.details[i];
                // The message uses a one-based row number, so __rowIndex 0 is shown as row 1.
                string hint = string.Format("第{0}行商品没有填写", o.__rowIndex + 1);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(o.qty), hint + "数量！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, o.__rowIndex);
                // DateTime.MinValue is treated as an unfilled request date.
                if (UIUtils.CheckAlert(o.requestdate == DateTime.MinValue, hint + "需求日期！"))
                    return CursorControl.FocusColumn(Form.Grid, "requestdate", o.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(o.discount), hint + "扣率！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, o.__rowIndex);
                // Both ends are excluded: 9.5 passes, while 10 and 0 fail.
                if (UIUtils.CheckAlert(o.discount >= 10 || o.discount <= 0, hint + "扣率，且系统要求大于0小于10！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, o.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(o.tax) && o.tax != 0, hint + "税率！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, o.__rowIndex);
                // A true result from CheckGridNunitRate counts as a failure and focuses the
                // unit-rate column.
                if (ClientBillUtils.CheckGridNunitRate(o,0))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, o.__rowIndex);
            }

            // Reached only when every row passes, including when details is empty.
            return true;
        }
        public void doBtnExplain(object sender, EventArgs e)
        {
            // The explanation opens only when its button is visible and enabled.
            if (Form.btnExplain.IsVisible && Form.btnExplain.IsEnabled)
                new CarpaClient.QP.Stat.StatUtils().doBtnExplain();

        }
        /// <summary>
        /// Reads only data[0], so with multiple selection the other items are ignored.
        /// ModifySelectedRowData pushes the patched row back so the grid shows the new unit.
        /// </summary>
        public void AfterBTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            IHashObject see = Form.Grid.SelectedRowData;
            see["btypeid"] = ((IHashObject)data[0])["typeid"];
            see["bfullname"] = ((IHashObject)data[0])["fullname"];
            Form.Grid.ModifySelectedRowData(see);
        }
        /// <summary>
        /// Opens the draft picker modally with the bill type, subsite and currency context. Only
        /// when the user confirms with Ok is the audit flag set and the chosen draft loaded.
        /// </summary>
        public void doLoadDraft(object sender, EventArgs e)
        {
            IHashObject dataSource = (HashObject)Form.DataSource;
            var action = ObjectFactory.Create<SelectDraftBillAction>(typeof(SelectDraftBillAction));
            HashObject tjdata = new HashObject();
            tjdata.Add("billType", Form.BillType.Value);
            string v = Form.Subsite.Value.ToString();
            tjdata.Add("stypeid", v);
            if (Pack.Currency != null)
            {
                // The flag is true when the bill is editable or when hdnGridReadOnly or its value
                // is missing. The currency is then sent as read-only ("1") if it is locked on an
                // editable bill, or whenever foreign currency is off.
                bool readOnlyFlag = Pack.hdnGridReadOnly != null && Pack.hdnGridReadOnly.Value != null ? Pack.hdnGridReadOnly.Value.ToString() != "1" : true;
                tjdata.Add("cid", Pack.Currency.Value);
                tjdata.Add("fullname", Pack.Currency.Text);
                tjdata.Add("cidisreadonly", ((Pack.Currency.IsReadOnly && readOnlyFlag) || !SysData.IsForeignCurrency) ? "1" : "0");
            }
            else
            {
                // Without a currency control, the picker is told through cidnotexist instead of
                // receiving a currency.
                tjdata.Add("cidnotexist", "1");
            }

            // Parameters are copied before ExecuteModal so the picker sees them, and the Ok
            // handler is attached after it returns.
            tjdata.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, CancelEventArgs e_)
            {
                SetAuditingFlag(action.ReturnRowData);
                LoadDraftSelectedData(action.ReturnRowData);
            };
        }

        /// <summary>
        /// Loads the chosen bill through two nested async callbacks. The first sets the audit flag
        /// and hidden read-only value from GridReadOnly, binds the bill and applies the draft print
        /// limit. The second runs once the print count arrives and rebuilds the UI and popups.
        /// hdnGridReadOnly is set before _refreshUI so the refresh reflects the draft's lock state,
        /// and RefreshAuditBill runs after _refreshUI so its audit settings win.
        /// </summary>
        private void LoadDraftSelectedData(IHashObject returndata)
        {
            object o = returndata["billnumberid"];
            Service.LoadBill(Convert.ToInt32(o), delegate(IHashObject result)
            {
                BillState state = (BillState)result["billstate"];
                // The audit flag is true only when GridReadOnly is "1".
                Pack._auditFlag = result["GridReadOnly"].ToString() == "1";
                Form.hdnGridReadOnly.Value = result["GridReadOnly"];
                var PrintService = new PrintService();
                // The print service reuses the bill service's request id.
                PrintService.Service.RequestId = Service.RequestId;
                BindBillInfo(result);
                BillPrintLimitUtils.SetBillPrintLimit(Pack, UserConfig.BillPrintDraft(BillType.BuyRequest));
                // A missing billnumberid is sent as "-1".
                PrintService.Service.GetBillPrintCount(result.GetValue<string>("billnumberid", "-1"), Pack.BillTypeEdit.Value.ToString(), delegate(int printCount)
                {
                    ClientBillUtils.CreatePrintCountControl(Pack, printCount);
                    _refreshUI();
                    RefreshAuditBill();
                    ClearGridSortFlag(Pack);
                    doSetRelaceText(result);
                    // An updated bill that carries a billstaterq entry hides the audit command.
                    if ((BillState)result["billstate"] == BillState.Updated)
                        if (result.ContainsKey("billstaterq")) Form.auditBill.IsVisible = false;
                    if (UserInfo.UserID != "00001" && UserConfig.BillFullPrintCount(BillType.BuyRequest) > 0 && Limit.LIMIT_BILL_ADDPRINTCOUNT) Form.btnAddPrintCount.IsVisible = true;
                    FloatingControlImplement.CreatePopup(Pack.Form, (BillState)result["billstate"]);
                    // The solved popup uses billstaterq when present and NoChange otherwise.
                    if (result.ContainsKey("billstaterq"))
                        FloatingControlImplement.CreatePopupSolved(Pack.Form, (BillState)result["billstaterq"]);
                    else
                        FloatingControlImplement.CreatePopupSolved(Pack.Form, BillState.NoChange);

                    // billincludefile must be present and castable to BillState.
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, (BillState)result["billincludefile"]);
                    CostomFieldUtils.UpdataDisplayData(Form);
                });
            });
        }

        /// <summary>
        /// On an audited bill, the grid is disabled, LoadDraft and both send-message items are
        /// enabled, and btnClose is disabled, overriding what _refreshUI set. The `??` throwaway
        /// controls let absent controls be skipped without null checks. On a non-audited bill, the
        /// grid is only re-enabled. AppBillUtils.refreshAudit runs in both cases.
        /// </summary>
        protected override void RefreshAuditBill()
        {
            if (Pack._auditFlag)
            {
                doSetGridEnabled(Pack.Grid, false);
                (Pack.LoadDraft ?? new Galbenia.Windows.Controls.Button()).IsEnabled = Pack._auditFlag;
                (Pack.btnSendMessage ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = Pack._auditFlag;
                (Pack.btnSendMessage1 ?? new Galbenia.Windows.Controls.MenuItem()).IsEnabled = Pack._auditFlag;
                (Pack.btnClose ?? new Galbenia.Windows.Controls.Button()).IsEnabled = !Pack._auditFlag;
            }

            if (!Pack._auditFlag)
            {
                doSetGridEnabled(Pack.Grid, true);
            }
            AppBillUtils.refreshAudit(Pack);
        }

        /// <summary>
        /// Masks the footer totals of twelve price and amount columns with "****". This happens
        /// only when the loaded bill has nocostlimit true and the page is not an init page (isini
        /// "1"). A null bill, a false flag or an init page leaves the footers as they are.
        /// </summary>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            if (loadBill == null)
                return;
            if (!loadBill.GetValue<bool>("nocostlimit"))
                return;
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
                return;
            var grid = Form.Grid;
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

        /// <summary>
        /// Despite its name, columnIndex holds the selected row index. When price is emptied, the
        /// amounts derived from it are cleared and the row is written back. For example, clearing a
        /// price of 5 removes total, discountprice, discounttotal, taxprice and taxtotal. Any other
        /// price goes to the base calculation.
        /// </summary>
        public void doPriceChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int columnIndex = grid.SelectedRowIndex;
            IHashObject o = grid.GetRowData(columnIndex);
            if (string.IsNullOrEmpty(o.GetValue<string>("price")))
            {
                o["total"] = null;
                o["discountprice"] = null;
                o["discounttotal"] = null;
                o["taxprice"] = null;
                o["taxtotal"] = null;
                grid.ModifyRowData(columnIndex, o, true);
            }
            else
                base.doPriceChange(sender, e);
        }

        /// <summary>
        /// After the base fill, the product's buydefaultrate replaces the row tax when it is a
        /// non-empty string. For example, "13" sets tax to 13, while a missing or empty rate keeps
        /// the tax the base fill set.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            if (selectedData.GetValue<string>("buydefaultrate", "") != "" && selectedData.GetValue<string>("buydefaultrate", "") != null)
                rowData["tax"] = selectedData.GetValue<decimal>("buydefaultrate");
        }

        /// <summary>
        /// Emptying total clears price and the discount and tax amounts, mirroring doPriceChange in
        /// the other direction.
        /// </summary>
        public void doTotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject o = grid.GetRowData(rowIndex);
            if (string.IsNullOrEmpty(o.GetValue<string>("total")))
            {
                o["price"] = null;
                o["discountprice"] = null;
                o["discounttotal"] = null;
                o["taxprice"] = null;
                o["taxtotal"] = null;
                grid.ModifyRowData(rowIndex, o, true);
            }
            else
                base.doTotalChange(sender, e);
        }
        /// <summary>
        /// Emptying discounttotal clears only discount and discountprice; price, total and tax
        /// fields keep their values.
        /// </summary>
        public void doDiscountTotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject o = grid.GetRowData(rowIndex);
            if (string.IsNullOrEmpty(o.GetValue<string>("discounttotal")))
            {
                o["discount"] = null;
                o["discountprice"] = null;
                grid.ModifyRowData(rowIndex, o, true);
            }
            else
                base.doDiscountTotalChange(sender, e);
        }

        /// <summary>
        /// Emptying taxtotal clears every amount it is computed from except tax itself.
        /// </summary>
        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject o = grid.GetRowData(rowIndex);
            if (string.IsNullOrEmpty(o.GetValue<string>("taxtotal")))
            {
                o["price"] = null;
                o["discountprice"] = null;
                o["discounttotal"] = null;
                o["total"] = null;
                o["taxprice"] = null;
                grid.ModifyRowData(rowIndex, o, true);
            }
            else
                base.doTaxTotalChange(sender, e);
        }

        /// <summary>
        /// In "feeback" mode, editing is cancelled when the row is null or its state is neither 0
        /// nor 3 (&amp;&amp; binds tighter than ||). The usercode and fullname columns are never
        /// editable in this mode. Cells that pass these checks go on to the base handler.
        /// </summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (PageParams.ContainsKey("feeback"))
            {
                IHashObject row = (HashObject)e.RowData;
                string colName = e.Column.DataField;
                if (row == null || row.GetValue<int>("state", 0) != 0 && row.GetValue<int>("state", 0) != 3)
                {
                    e.Cancel = true;
                    return;
                }
                else if (colName == "usercode" || colName == "fullname")
                {
                    e.Cancel = true;
                    return;
                }
            }
            base.doGridCellBeginEdit(sender, e);
        }

        /// <summary>
        /// Handles the delete-column click on a row. In "feeback" mode the deletion is cancelled
        /// with the repair message, and a row whose billover or isstop is 1 is cancelled with the
        /// stopped-detail message. A click on a row with no data cancels the event and removes the
        /// selected row directly through the grid.
        /// </summary>
        public void dodelectrow(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject rowdata = (HashObject)e.RowData;
            if (rowdata != null)
            {
                if (PageParams.ContainsKey("feeback"))
                    e.Cancel = true;
                if (e.Cancel)
                    Galbenia.Windows.Common.MessageBox.Show("修复时不能删除单据明细！");
                if (rowdata.GetValue<int>("billover") == 1 || rowdata.GetValue<int>("isstop") == 1)
                    e.Cancel = true;
                if (e.Cancel)
                    Galbenia.Windows.Common.MessageBox.Show("已经被中止的明细不能删除！");
            }
            else
            {
                e.Cancel = true;
                (sender as RowDeleteColumn).OwningGrid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Applies the same deletion rules as dodelectrow to the grid's own row-deleting event.
        /// </summary>
        public void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            IHashObject rowdata = (sender as DataGrid).SelectedRowData;
            if (rowdata != null)
            {
                if (PageParams.ContainsKey("feeback"))
                    e.Cancel = true;
                if (e.Cancel)
                    Galbenia.Windows.Common.MessageBox.Show("修复时不能删除单据明细！");
                if (rowdata.GetValue<int>("billover") == 1 || rowdata.GetValue<int>("isstop") == 1)
                    e.Cancel = true;
                if (e.Cancel)
                    Galbenia.Windows.Common.MessageBox.Show("已经被中止的明细不能删除！");
            }
            else
            {
                e.Cancel = true;
                (sender as DataGrid).DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Again, columnIndex holds the selected row index. orderdate is cleared only when it is
        /// non-null and its first ten characters equal the literal below; any other value returns
        /// unchanged.
        /// </summary>
        public void dodatechange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            int columnIndex = grid.SelectedRowIndex;
            IHashObject o = grid.GetRowData(columnIndex);
            if (o["orderdate"] == null || o.GetValue<string>("orderdate").Substring(0, 10) != "9999-12-31")
                return;
            o["orderdate"] = null;
            grid.ModifyRowData(columnIndex, o, true);
        }
        /// <summary>
        /// The upload dialog opens only when its button is visible and enabled; IsEnabled is
        /// compared with true, so a null value also blocks it. The bill's read-only state, type, id
        /// and guid are passed along. On Ok, the include-file popup is rebuilt, and when at least
        /// one file was uploaded the form is marked changed.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || Form.btnUpFile.IsEnabled != true) return;
            var data = new HashObject();
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP.Vch.QP_BillUpFileAction>(typeof(QP.Vch.QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var dataUP = upAction.GetUpData;
                if (dataUP.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.IncludeFile);
                }
            };
        }

        /// <summary>
        /// Saves the old rate text, copies the selected currency's rate into ExchangeRate, then
        /// recalculates each non-null row that has curmsaleprice. Rows are recalculated only when
        /// both the old and new rate texts are non-empty. For example, the first currency choice
        /// after an empty rate recalculates nothing. A null selection leaves the rate unchanged but
        /// still runs the loop.
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            var OldRate = Form.ExchangeRate.Text;
            IHashObject SelectedCurrency = (IHashObject)Form.Currency.SelectedItem;
            if (SelectedCurrency != null)
            {
                Form.ExchangeRate.Text = SelectedCurrency["rate"].ToString().Trim();
            }

            IList gridData = Form.Grid.SaveData();
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject rowdata = (HashObject)gridData[i];
                if (rowdata == null) { continue; }
                if (!string.IsNullOrEmpty(rowdata.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(OldRate) && !string.IsNullOrEmpty(Form.ExchangeRate.Text))
                {
                    GridCalcRunner.CurmSalePriceChange(rowdata);
                    Form.Grid.ModifyRowData(i, rowdata, true);
                    // Selecting each modified row in turn leaves the last recalculated row
                    // selected.
                    Form.Grid.SetSelectedRowIndex(i);
                }
            }
        }

        /// <summary>
        /// Packs the user id and configuration flags into one parameter string through
        /// ImportUtils.Add and sends it with the import template name.
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data.Add("UserID", UserInfo.UserID);
            data.Add("gridtype", UserConfig.Gridtype);
            data.Add("ifstype", SysData.IfSType);
            data.Add("isfreeitemenable", SysData.IsFreeItem);
            data.Add("ismutliunitenabled", UserConfig.DoubleUnit);
            data.Add("sendauditmessage", UserConfig.isAuditingMessage && Limit.LIMIT_ONLINE_INFO);

            string parameter = CarpaClient.ImportOCX.ImportUtils.Add(data);
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("请购单导入模板.xml", parameter);
        }

        public void doImportBill(object sender, EventArgs e)
        {
            // A cloned snapshot of the current bill receives the imported rows, so the form
            // changes only when DataSource is reassigned in the Ok callback.
            IHashObject bill = Form.SaveData(true).Clone();

            IList billDetails = (IList)bill["details"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.ImportBillAction));
            // The picker is restricted to these bill type ids and is told the current detail count
            // and subsite.
            action.PageParams["billtypes"] = "185,139,126,300";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["ispack"] = "1";
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                IList m1Data = (IList)data["SelectedItems1"];
                for (int i = 0, count = m1Data.Count; i < count; i++)
                {
                    IHashObject m1RowData = (HashObject)m1Data[i];                     
                    // Each header row overwrites explain, so when several are selected the last
                    // row's explain is kept.
                    bill["explain"] = m1RowData["explain"];
                    AllowCurrenyTrac(m1RowData);
                }
                IList m2Data = (IList)data["SelectedItems"];
                for (int i = 0, count = m2Data.Count; i < count; i++)
                {
                    IHashObject m2RowData = (HashObject)m2Data[i];
                    // Each selected detail is mapped through StatUtils, seeded by _initDetailData
                    // with header tax and discount, then merged with CombineHash.
                    m2RowData = new QP.Stat.StatUtils().doImportBillRowData(m2RowData);
                    HashObject rowData = new HashObject();
                    _initDetailData(rowData);
                    IHashObject newData = StringHelper.CombineHash(rowData, m2RowData);
                    // Rows are flagged nocostlimit when the user lacks the cost-price limit and
                    // the result is not marked noprice.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !data.GetValue<bool>("noprice", false))
                    {
                        newData["nocostlimit"] = true;
                    }
                    // Imported rows are appended after the existing details, not substituted for
                    // them.
                    billDetails.Add(newData);
                }
                bill["details"] = billDetails;
                // Reassigning DataSource rebinds the whole form with the merged details, and
                // _modified marks the bill as changed.
                Form.DataSource = bill;
                _modified = true;
            };
        }
        internal void doRequestDateChange(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// After confirmation, the service is first asked whether the detail is referenced, and a
        /// referenced detail is refused. Otherwise SetIsStop(…, 1) runs, and only then is billover
        /// set to 1 locally. doRendering then draws that row orange and disables it.
        /// </summary>
        internal void doStopDetails(object sender, EventArgs e)
        {
            IHashObject pdata = Form.Grid.SelectedRowData;
            if (pdata == null)
                return;
            MessageBoxConfirm.ConfirmOk("您确定中止该条明细？", delegate()
            {
                Service.CheckIsUseOrder(pdata, delegate(bool res)
                {
                    if (res)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("该条记录已经被引用不能被中止！");
                    }
                    else
                    {
                        Service.SetIsStop(pdata, 1, delegate()
                        {
                            Galbenia.Windows.Common.MessageBox.Show("中止成功！");
                            pdata["billover"] = 1;
                            Form.Grid.ModifySelectedRowData(pdata);
                        });
                    }
                });
            });

        }
        /// <summary>
        /// Runs only when isstop or billover is 1, and anything else gets the "not stopped"
        /// message. After confirmation and a successful SetIsStop(…, 0), both flags are cleared
        /// locally so the row renders as normal again.
        /// </summary>
        internal void doFreeStopDetails(object sender, EventArgs e)
        {
            IHashObject pdata = Form.Grid.SelectedRowData;
            if (pdata == null)
                return;
            IHashObject data = new HashObject();
            var bill = Form.SaveData();
            if (pdata.GetValue<int>("isstop") != 1 && pdata.GetValue<int>("billover") != 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("该明细未被中止无需解除中止！");
            }
            else
                MessageBoxConfirm.ConfirmOk("您确定解除中止该条明细？", delegate()
                {
                    Service.SetIsStop(pdata, 0, delegate()
                    {
                        Galbenia.Windows.Common.MessageBox.Show("解除中止成功！");
                        pdata["billover"] = 0;
                        pdata["isstop"] = 0;
                        Form.Grid.ModifySelectedRowData(pdata);
                    });
                });
        }

        /// <summary>
        /// Runs for each rendered cell and re-enables the row first, so a row whose flags were
        /// cleared by doFreeStopDetails becomes editable on the next render.
        /// </summary>
        public void doRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject rowdata = (IHashObject)e.RowData;
            if (rowdata == null) return;
            decimal qty = rowdata.GetValue<decimal>("qty");
            decimal reachqty = rowdata.GetValue<decimal>("reachqty");
            int isref = rowdata.GetValue<int>("isref");
            Form.Grid.SetRowEnabled(e.RowIndex, true);
            decimal billOver = rowdata.GetValue<decimal>("billover");
            int billStop = rowdata.GetValue<int>("isstop");
            // A billover or isstop of 1 turns the text orange and disables the row. Other rows get
            // black text only when no color was set earlier.
            if (billOver == 1 || billStop == 1)
            {
                e.TextColor = "#FF8000";
                Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else
            {
                if (e.TextColor == null)
                    e.TextColor = "#000000";
            }
        }

    }
}
