/*
 * Runs the client form for a goods bill that moves stock from an outgoing warehouse (StockOut, row
 * fields ktypeid and outcargoid) to an incoming one (StockIn, row fields ktypeid2 and incargoid),
 * extending GoodsBillAction with its own grid rules. A "cost sale" checkbox runs through most of
 * the class: when it is ticked, each row's price, msaleprice and tax are zeroed and discount is
 * set to 1 before GridCalcRunner recomputes the row, and the price cells are locked against
 * editing. Its default can be loaded from and saved to the server. Cost figures are shown as
 * "****" when Limit.LIMIT_CHECKCOSTPRICE is off. Rows can be imported from other bills through a
 * modal ImportBillAction, and warehouse changes rewrite every grid row with the new warehouse and
 * the cargo space the service returns for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Vch;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Plug;
using System.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaServer.Stat.Proxy;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using Carpa.Silverlight;
using CarpaServer.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer.SMS.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Bill action bound to InnerStockTranForm and the InnerStockTranServiceProxy; Service, Pack,
    /// Form and GridCalcRunner come from the GoodsBillAction base.
    /// </summary>
    public class InnerStockTranAction : GoodsBillAction<InnerStockTranForm, InnerStockTranServiceProxy>
    {
        public InnerStockTranAction(InnerStockTranForm form)
            : base(form)
        {
        }

        public InnerStockTranAction()
        {
        }

        protected override InnerStockTranForm CreateForm()
        {
            // The form layout is read from the gaml resource rather than built in code.
            return GamlReader.LoadForm<InnerStockTranForm>("Stock/InnerStockTran.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // A "type" page parameter of "in" labels the price selector as the preset purchase
            // price choice; any other value, including a missing one, labels it as the preset sale
            // price choice.
            this.Form.PriceType.Label = this.PageParams.GetValue<string>("type") == "in" ? "预设进价选择：" : "预设售价选择：";
            // The refresh runs before PriceHandler is created, so it must not depend on the price
            // handler.
            _doRefresh();
            // The price handler is built from the same Pack and GridCalcRunner that the row
            // calculations below use.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        public override void _doRefresh()
        {
            int billID;
            // A missing or non-numeric bill number leaves billID at 0; for example, a null Value
            // becomes "" and fails to parse, so the bill is treated as new.
            int.TryParse((Form.BillNumberId.Value ?? string.Empty).ToString(), out billID);
            if (Form.costSaleCheck.IsVisible)
            {
                // The cost-sale default is applied only to new bills, so an existing bill keeps
                // the checkbox state it was loaded with.
                if (billID <= 0)
                {
                    if (UserConfig.SaveStypeMoveBillDefaultCostPriceStatus)
                    {
                        // The asynchronous result arrives later, so the checkbox may briefly show
                        // its old state until the callback runs.
                        this.Service.GetStypeMoveBillDefaultCostPriceStatus(new WebServiceSucceedEventHandler<int>(delegate(int result)
                        {
                            bool status = result == 1;
                            // The box is ticked only when the server returns 1 and the user holds
                            // LIMIT_SALECOST_MOVE; a result of 0 or any other value unticks it.
                            Form.costSaleCheck.IsChecked = status && Limit.LIMIT_SALECOST_MOVE;

                        }));
                    }
                    else
                    {
                        Form.costSaleCheck.IsChecked = Limit.LIMIT_SALECOST_MOVE;
                    }
                }
            }
        }

        public override void _FillRowKinfo(IHashObject rowData)
        {
            // Fills the warehouse data into both warehouse columns of the row through the base
            // helper.
            this.FillKToTowGrid(this.Pack, rowData);
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // The base handler always runs first; the extra lock applies only while the cost-sale
            // box is ticked.
            if (!Form.costSaleCheck.IsChecked) return;
            // Edits to the price, msaleprice and total columns are cancelled, because in cost-sale
            // mode those values are forced to zero and recomputed.
            if (AppUtils.CheckExists(e.Column.DataField, "price,msaleprice,total"))
            {
                e.Cancel = true;
            }
        }

        protected override void _initDetailData(IHashObject data)
        {
           
            Vch.Bill fullFromData = Form.DataSource as Vch.Bill;
            // A null bill-level tax becomes 0, so new rows never carry a null tax.
            data["tax"] = (Pack.Tax == null ? 0 : Pack.Tax.Value);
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
            // A null bill-level discount becomes 1, meaning the row price is not reduced.
            data["discount"] = Pack.Discount == null ? 1 : Pack.Discount.Value;
        }

        public override void _refreshUI()
        {
            string readOnly = Form.hdnGridReadOnly.Value.ToString();
            // Only the value "1" makes the bill read-only; any other text, including an empty one,
            // leaves it editable.
            bool edit = readOnly != "1";     //是否可编辑
            IControl[] elem = { Form.PriceType, Form.BillDate, Form.BillCode, Form.Employee, Form.Department, Form.StockOut,  Form.StockIn, Form.Explain, Form.Comment,
                                Form.ShowHeadDetail, Form.UserCodeOrFullName, Form.QueryFilter, Form.QueryPtype, Form.btnSendMessage,Form.LoadAuditBill,
                                Form.LoadDraft, Form.VaildataDraft, Form.VaildataSave, Form.ImportBill,Form.Subsite,Form.entryCode,Form.warehouseoutday,Form.linkAddr,Form.linkMan,Form.linkTel,Form.IsNeedTransport};

            BatchEnabled(elem, edit);
            // Close and audit are the reverse of the editing controls: they are offered only when
            // the bill is read-only.
            Form.btnClose.IsEnabled = !edit;
            Form.Grid.IsReadOnly = !edit;
            Form.auditBill.IsVisible = !edit;
            // The cost-sale checkbox can be changed only when the user holds LIMIT_SALECOST_MOVE
            // and the bill is editable; without the permission it stays disabled in every state.
            if (Limit.LIMIT_SALECOST_MOVE) Pack.costSaleCheck.IsEnabled = edit;
            else Pack.costSaleCheck.IsEnabled = false;


        }

        protected override void doSetRelaceText(IHashObject iHashObject)
        {
            base.doSetRelaceText(iHashObject);

            // The cost total footer is masked only when the passed data sets nocostlimit to true;
            // otherwise the base replacement text stands.
            if (!iHashObject.GetValue<bool>("nocostlimit")) return;
            var datagrid = Pack.Grid;
            datagrid.FindColumn("costtotal").FooterReplaceText = "****";

        }
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // Short-circuit order means the row checks run only after the base checks pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            // Stops at the first failing row and field, so only one message is shown per save
            // attempt.
            for (int i = 0; i < data.details.Count; i++)
            {
                var entry = data.details[i];
                // Row indexes are zero-based, so the message adds 1; a problem on __rowIndex 0 is
                // reported as row 1. Whatever FocusColumn returns becomes the save check result.
                if (UIUtils.CheckAlert(entry.qty == null, string.Format("第{0}行商品没有填写{1}！", entry.__rowIndex + 1, "数量"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, entry.__rowIndex);
                if (UIUtils.CheckAlert(entry.price == null, string.Format("第{0}行商品没有填写{1}！", entry.__rowIndex + 1, "调拨价格"))) return CursorControl.FocusColumn(Form.Grid,"msaleprice", entry.__rowIndex);
                if (UIUtils.CheckAlert(entry.total == null, string.Format("第{0}行商品没有填写{1}！", entry.__rowIndex + 1, "金额"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, entry.__rowIndex);
                // The message asks the user to choose a batch when SysData.Costing is 3 and to
                // calculate the cost price otherwise; focus goes to the quantity column in both
                // cases.
                if (UIUtils.CheckAlert(entry.costprice == null, string.Format("第{0}行商品没有{1}！", entry.__rowIndex + 1, SysData.Costing == 3 ? "选择批次" : "计算成本单价"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, entry.__rowIndex);
                if (UIUtils.CheckAlert(entry.costtotal == null, string.Format("第{0}行商品没有{1}！", entry.__rowIndex + 1, SysData.Costing == 3 ? "选择批次" : "计算成本金额"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, entry.__rowIndex);
                // CheckGridNunitRate is treated as reporting a problem when it returns true, and
                // focus then moves to the unit rate column.
                if (ClientBillUtils.CheckGridNunitRate(entry, 0)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, entry.__rowIndex);
            }
            // Reached only when every row passes all checks, including a bill with no detail rows.
            return true;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The order matters: the price is computed first, then the cost price is cleared, and
            // the cost-sale zeroing comes last so the computed price does not overwrite it.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
            ModfiyCostPrice(rowData, selectedData);
            Modfiyprice(rowData, selectedData);
        }

        private void Modfiyprice(IHashObject data, IHashObject selectedData)
        {
            // Only takes effect in cost-sale mode; otherwise the computed prices are left as they
            // are.
            if (!Pack.costSaleCheck.IsChecked) return;
            data["price"] = 0;
            data["msaleprice"] = 0;
        }

        private void ModfiyCostPrice(IHashObject data, IHashObject selectedData)
        {
            // When Costing is 3 the selected product keeps its cost price; in every other mode it
            // is cleared so that a cost price is calculated later.
            if (SysData.Costing == 3) return;
            data["costprice"] = null;
        }

        public override IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            // Print details for the incoming stock come straight from the service without local
            // changes.
            return this.Service.GetStockPrintInfo(stockIn);
        }

        #region 界面事件
        public void doImportBill(object sender, EventArgs e)
        {
            // Works on a clone of the saved form data, so the form is changed only when the Ok
            // handler assigns Form.DataSource.
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<ImportBillAction>(typeof(ImportBillAction));
            // The bill types listed here are the ones offered as import sources.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";      //可转移
            // Tells the import dialog how many rows the bill already has.
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
          
            // The issale value "2" is passed to the import dialog as is.
            action.PageParams["issale"] = "2";            
            action.ExecuteModal();
            // The handler runs when the import dialog confirms and merges the selection into the
            // cloned bill.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Header warehouses are cleared before the import and are filled again from
                // Form.StockOut below.
                bill["ktypeidin"] = null;
                bill["kfullnamein"] = null;
                bill["ktypeidout"] = null;
                bill["kfullnameout"] = null;
                // With a single warehouse, the account quantities of the existing rows are cleared
                // and recalculated afterwards by doChangeAccountQty.
                if (!isMulKtype)
                {
                    var stat_utils = new StatUtils();
                    stat_utils.ClearAccountQty(billDetails);
                }
                Carpa.Collections.IHashObject dataSource = action.Form.SaveData();
                IList itm1 = (IList)dataSource["SelectedItems1"];
                // Every header selection overwrites the bill explanation, so the last selected
                // item's explain wins.
                for (int i = 0, len = itm1.Count; i < len; i++)
                {
                    IHashObject itm = (HashObject)itm1[i];
                    bill["explain"] = itm["explain"];
                    AllowCurrenyTrac(itm);
                }

                IList itms = (IList)dataSource["SelectedItems"];
                for (int i = 0, len = itms.Count; i < len; i++)
                {
                    IHashObject itm = (HashObject)itms[i];
                    // Each imported row is first adjusted by StatUtils, then combined with the
                    // new-row defaults from _initDetailData.
                    itm = new StatUtils().doImportBillRowData(itm);
                    HashObject rowdata = new HashObject();   // form->grid
                    _initDetailData(rowdata);
                    var row = rowdata.CombineHash(itm);
                    // A null serial becomes an empty string, matching the default that
                    // _initDetailData sets.
                    row["serial"] = row["serial"] ?? "";
                    // In cost-sale mode imported rows get the same zero price, zero tax and
                    // discount 1 as rows edited by hand, and PriceChange recomputes them.
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        row["price"] = 0;
                        row["msaleprice"] = 0;
                        row["tax"] = 0;
                        row["discount"] = 1;
                        GridCalcRunner.PriceChange(row);
                    }
                    GridCalcRunner.CurrencyChange(row);
                    GridCalcRunner.SetAssistantUnit(row);
                    // Builds the unit text shown to the user; for example munit "box", munitrate
                    // 12.5000 and unit "pcs" give "1 box = 12.5 pcs", because the format drops
                    // trailing zeros. A missing munitrate is shown as 1.
                    row["conversionrelationship"] = string.Format("1 {0} = {1} {2}", row.GetValue<string>("munit", ""), row.GetValue<decimal>("munitrate", 1).ToString("0.########"), row.GetValue<string>("unit", ""));
                    // The row is flagged nocostlimit only when the user lacks LIMIT_CHECKCOSTPRICE
                    // and the import did not return noprice.
                    if (!(Limit.LIMIT_CHECKCOSTPRICE || dataSource.GetValue<bool>("noprice", false)))
                    {
                        row["nocostlimit"] = true;
                    }
                    billDetails.Add(row);
                }
                // With a single warehouse, all row-level warehouse and cargo fields from the
                // source bills are removed, so the rows take the header warehouse set by
                // ChangeGridKtype below.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        HashObject entry = (HashObject)billDetails[i];
                        // ContainsKey guards keep the code from adding keys that a row never had.
                        if (entry.ContainsKey("ktypeid")) entry["ktypeid"] = null;
                        if (entry.ContainsKey("kfullname")) entry["kfullname"] = null;
                        if (entry.ContainsKey("ktypeid2")) entry["ktypeid2"] = null;
                        if (entry.ContainsKey("kfullname2")) entry["kfullname2"] = null;
                        if (entry.ContainsKey("outcargoid")) entry["outcargoid"] = null;
                        if (entry.ContainsKey("incargoid")) entry["incargoid"] = null;
                        if (entry.ContainsKey("cargofullnameout")) entry["cargofullnameout"] = null;
                        if (entry.ContainsKey("cargofullnamein")) entry["cargofullnamein"] = null;
                        if (entry.ContainsKey("cargoid")) entry["cargoid"] = null;
                        if (entry.ContainsKey("cargofullname")) entry["cargofullname"] = null;
                    }
                }
                bill["details"] = billDetails;
                // Assigning the bill rebinds the form and grid before the warehouse and price
                // refresh steps that read from them.
                Form.DataSource = bill;
                ChangeGridKtype(Form.StockOut);
                // The server decides whether the bill code has to be fetched again after the
                // import; the new code is requested asynchronously only on a true result.
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", new WebServiceSucceedEventHandler<bool>(delegate(bool result)
                {
                    if (result) ButtonClickRunner.doGetNewBillCode("GET");
                }));
                // Applying the outgoing warehouse again makes the grid prices follow that
                // warehouse's uniform price.
                ChangeGridKtype(Form.StockOut);//切换仓库统一价重算明细价格
                doChangeAccountQty(Form.StockOut);
                RefreshPrice(Form.Grid);
                // Marks the bill as changed so it counts as unsaved.
                _modified = true;
            };
        }

        public void doBtnExplain(object sender, EventArgs e)
        {
            StatUtils myUtil = new StatUtils();
            myUtil.doBtnExplain();
        }

        public void doPjtm(object sender, EventArgs e)
        {

        }

        public void doAuditBill(object sender, EventArgs e)
        {
            // The audit request only clicks the save button when that button is both visible and
            // enabled, so all checks bound to the button still run.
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
            // Draft saving also goes through the draft button so its own checks apply.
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
            // The in-time stock query runs only while its control is visible.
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
            // Header details open only when that control is visible and enabled.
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
            // Moves focus to the price selector only when the user could use it.
            if (Form.PriceType.IsVisible && Form.PriceType.IsEnabled)
            {
                Form.PriceType.Focus();
            }
        }
        public void doDrdjmx(object sender, EventArgs e)
        {
            // Import goes through the same checks as the import button: visible and enabled.
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }
        #endregion

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            // When either hash is null there is nothing more to compare, and only the base
            // clearing applies.
            if (newData == null || fullData == null) return;
            // The link to the source bill is kept while the product stays the same; for example,
            // typeid "A" replaced by "B" clears frombillnumberid and frombillid.
            if (newData.GetValue<string>("typeid", string.Empty) == fullData.GetValue<string>("typeid", string.Empty)) return;

            fullData["frombillnumberid"] = null;
            fullData["frombillid"] = null;
        }

        public void DoCostSaleChange(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.CheckBox costSaleCheck = (Galbenia.Windows.Controls.CheckBox)sender;
            // The checkbox state is saved as 1 or 0 when that option is on; the server result is
            // ignored.
            if (UserConfig.SaveStypeMoveBillDefaultCostPriceStatus) this.Service.SaveStypeMoveBillDefaultCostPriceStatus(costSaleCheck.IsChecked ? 1 : 0, new WebServiceSucceedEventHandler<int>(delegate(int result)
            {
            }));
            // Unticking leaves the existing prices as they are; only ticking rewrites the rows.
            if (!costSaleCheck.IsChecked) return;
            var list = Pack.Grid.SaveData();
            // A null result from SaveData is treated as an empty grid, so the loop is skipped.
            if (list == null)
            {
                list = new ArrayList();
            }
            IList rows = list;
            if (rows.Count > 0)
            {
                // Empty grid rows are skipped; every other row is zeroed in place and written back
                // so the grid shows the new totals.
                for (int i = 0; i < Pack.Grid.RecordCount; i++)
                {
                    if (Pack.Grid.GetRowData(i) == null)
                    {
                    }
                    else
                    {
                        DataCalc(Pack.Grid.GetRowData(i));
                        Pack.Grid.ModifyRowData(i, Pack.Grid.GetRowData(i), true);
                    }
                }
                // After the rewrite the cost total footer is masked again for users without cost
                // permission.
                SummaryCheckLimit(Pack.Grid);
            }
        }

        private void SummaryCheckLimit(Galbenia.Windows.Controls.DataGrid grid)
        {
            // Without LIMIT_CHECKCOSTPRICE the footer of the cost total column shows "****"
            // instead of the sum.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                grid.FindColumn("costtotal").FooterReplaceText = "****";
            }
        }

        private void DataCalc(IHashObject data)
        {
            if (!Pack.costSaleCheck.IsChecked) return;
            // Rows with no fields are left untouched, so blank rows do not get price fields.
            if (data.Count > 0)
            {
                data["price"] = 0;
                data["msaleprice"] = 0;
                data["tax"] = 0;
                data["discount"] = 1;
                // PriceChange recomputes the amounts from the zeroed price, tax and discount.
                GridCalcRunner.PriceChange(data);
            }
        }

        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // The base handler runs first so the quantity is settled before the cost total is
            // recomputed.
            base.doQtyChange(sender, e);

            Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)((Galbenia.Windows.Controls.Column)sender).OwningGrid;
            int index = grid.SelectedRowIndex;
            Carpa.Collections.IHashObject rowData = grid.GetRowData(index);
            // Nullable multiplication gives null when either side is null; for example, qty 3 and
            // costprice 2.5 give 7.5, while qty 3 and no cost price leave costtotal null.
            rowData["costtotal"] = rowData.GetValue<decimal?>("qty") * rowData.GetValue<decimal?>("costprice");
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        }

        public void doQtyChangeCurr(object sender, ColumnChangeEventArgs e)
        {
            // Unlike doQtyChange, this handler computes the cost total through CostTotalBind,
            // which treats missing values as 0.
            base.doQtyChange(sender, e);
            CostTotalBind(sender, e);
            // In cost-sale mode the row's price and msaleprice are zeroed again, so a quantity
            // change cannot bring back a non-zero price.
            if (!Form.costSaleCheck.IsChecked) return;
            HashObject rowData = e.RowData as HashObject;
            if (rowData == null) return;
            rowData["price"] = 0;
            rowData["msaleprice"] = 0;
            GridCalcRunner.PriceChange(rowData);
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        }

        private void CostTotalBind(object sender, ColumnChangeEventArgs e)
        {
            Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)((Galbenia.Windows.Controls.Column)sender).OwningGrid;
            int index = grid.SelectedRowIndex;
            Carpa.Collections.IHashObject rowData = grid.GetRowData(index);
            if (rowData == null) return;
            // Missing values count as 0, so costtotal is never null here; for example, qty 4 and
            // no cost price give 0.
            rowData["costtotal"] = rowData.GetValue<decimal>("costprice", 0) * rowData.GetValue<decimal>("qty", 0);
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
            // Keeps the footer masked after each recalculation.
            SummaryCheckLimit(grid);
        }

        public override void LoadDrftTakeData(IHashObject data)
        {
            base.LoadDrftTakeData(data);
            // Drafts saved in cost-sale mode have their rows reset to zero price, zero tax and
            // discount 1 after the base load.
            if (!data.GetValue<bool>("costsale", false)) return;
            IHashObjectList details = data.GetValue<IHashObjectList>("details");
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject item = details[i];
                item["price"] = 0;
                item["tax"] = 0;
                item["discount"] = 1;
                // Total is computed first, then the discounted price, then the tax price, each
                // from the values set just above.
                GridCalcRunner._calcTotal(item);
                GridCalcRunner._calcDiscountPrice(item);
                GridCalcRunner._calcTaxPrice(item);
            }
        }

        public void doCostDisplayText(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            HashObject rowData = (HashObject)e.RowData;
            // Only rows that hold a product (a typeid key) are masked, so blank rows stay empty
            // for users without cost permission.
            if (rowData != null && !Limit.LIMIT_CHECKCOSTPRICE && rowData.ContainsKey("typeid"))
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
            string ktypeid = ((object)((EditControl)(SelectorEdit)sender).Value).ToString();
            // The grid rows take the new incoming warehouse before the cargo space lookup.
            ChangeGridKtype((SelectorEdit)sender);
            // With mngcargospace on, the server cargo lookup is skipped and the rows keep what
            // ChangeGridKtype set.
            if (UserConfig.mngcargospace) return;
            var grid = Pack.Grid;
            var rows = grid.SaveData();
            if (rows.Count <= 0)
            {
            }
            else
            {
                // The server returns the rows with their cargo space resolved for the new
                // warehouse, and the returned list replaces the grid data as a whole.
                Service.StockInChangeQueryCargoSpace(rows, ktypeid, new WebServiceSucceedEventHandler<IList>(delegate (IList resultList)
                {
                        grid.DataSource = resultList;
                }));
            }
        }

        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            doGridStockChange(sender, e);
            if (((e.Value ?? "").ToString()) == "") return;
            Galbenia.Windows.Controls.DataGrid grid = ((Column)sender).OwningGrid;
        }

        public void doCaclPrice(object sender, EventArgs e)
        {
            IHashObject originData = Form.SaveData().Clone();
            // Every row must name an outgoing warehouse before costs are requested.
            Containsktype(originData);
            // Stops with a prompt to choose goods when the bill has no detail rows.
            if (UIUtils.CheckAlert(originData["details"] == null || ((IList)originData["details"]).Count == 0, "请选择商品！")) return;
            // The service returns the detail rows with their costs filled in, and they replace the
            // rows in the cloned bill.
            IList listdetails = Service.GetCost((IList)originData["details"]);
            originData["details"] = listdetails;
            Form.DataSource = originData;
            // Cost masking is applied again because rebinding the data source resets the grid.
            doSetRelaceText((IHashObject)Form.DataSource);
            SummaryCheckLimit(Form.Grid);
            // A non-empty display explanation is preferred; otherwise the stored explanation is
            // shown, and the comment below follows the same rule.
            Form.Explain.Text = string.IsNullOrEmpty(originData.GetValue<string>("dispExplain", string.Empty)) ? originData.GetValue<string>("explain", string.Empty) : originData.GetValue<string>("dispExplain", string.Empty);
            Form.Comment.Text = string.IsNullOrEmpty(originData.GetValue<string>("dispComment", string.Empty)) ? originData.GetValue<string>("comment", string.Empty) : originData.GetValue<string>("dispComment", string.Empty);
        }

        private void Containsktype(IHashObject bill)
        {
            Vch.Bill vchBill = new Vch.Bill();
            // Converts the hash into a typed bill so the rows can be read as BillDetail entries.
            vchBill.FromHash(bill);
            foreach (BillDetail entry in vchBill.details)
            {
                // A null ktypeid becomes "" and is reported with the row number counted from 1; a
                // row on __rowIndex 2 is reported as row 3.
                UIUtils.CheckError(((entry.ktypeid ?? "") + "") == "", string.Format("第【{0}】行没有填写出库仓库", entry.__rowIndex + 1));
            }
        }


      
        public void doInnerVaildata(object sender, EventArgs e)
        {
            base.doVaildata(sender, e);
        }

        #region 附件
        public void DoUpFile(object sender, EventArgs e)
        {
            // Attachments can be opened only while the upload button is visible and enabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            Carpa.Collections.IHashObject initData = new Carpa.Collections.HashObject();
            initData["readonly"] = ((object)Form.hdnGridReadOnly.Value).ToString();      //接受文件//参数：IsAccept:true;不能上传删除  false允许上传删除 
            initData["billtype"] = Form.BillType.Value;
            initData["billindextype"] = 0;
            initData["billnumberid"] = Form.BillNumberId.Value;    //单据号:开始时为0
            // The bill guid lets attachments be linked to a bill that has no saved number yet.
            initData["guid"] = Pack.BillGuid;                  //单据临时唯一标识:初始化并保存单据赋值
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            initData.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // When the dialog confirms, the attachment popup is rebuilt from scratch.
            upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject result = upAction.GetUpData;
                // The form is marked as changed and the popup recreated only when at least one
                // attachment exists.
                if (result.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.StockBill);
                }
            };
        }
        #endregion

        #region 外币
        public void CurrencyChange(object sender, EventArgs e)
        {
            SetCurrencyIsSelect();
            // The old rate text is captured before it is replaced, so rows are recomputed only
            // when a rate was already shown before this change.
            string exrate = Form.ExchangeRate.Text;
            Carpa.Collections.IHashObject Currency = (IHashObject)Form.Currency.SelectedItem;
            if (Currency != null)
            {
                // The new rate comes from the selected currency's rate field; when nothing is
                // selected the shown rate is kept.
                Form.ExchangeRate.Text = Currency["rate"].ToString().Trim();
            }
            IList rows = Form.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                HashObject row = (HashObject)rows[i];
                if (row == null)
                {
                    continue;
                }
                // Only rows with a sale price are converted; rows without one keep their values.
                if (!string.IsNullOrEmpty(row.GetValue<string>("msaleprice")) && !string.IsNullOrEmpty(exrate))
                {
                    GridCalcRunner.CurmSalePriceChange(row);
                    Form.Grid.ModifyRowData(i, row, true);
                    // Each converted row is selected in turn, so the last converted row ends up
                    // selected.
                    Form.Grid.SetSelectedRowIndex(i,false);
                }
            }

        }
        #endregion

        #region 多仓库

        public override void doGridStockChangeToCargo(Galbenia.Windows.Controls.DataGrid grid, Carpa.Collections.IHashObject row, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            string dataField = e.Column.DataField;
            // A change in the ktypeid column concerns the outgoing side; any other column reads
            // ktypeid2, the incoming side.
            string ktypeFieldValue = dataField == "ktypeid" ? row.GetValue<string>("ktypeid", "") : row.GetValue<string>("ktypeid2", "");
            // The stockEdit selector is preferred, with stockOutEdit as the fallback; without
            // either nothing changes.
            Galbenia.Windows.Controls.XWSelectorEdit stockEdit = Pack.stockEdit == null ? Pack.stockOutEdit : Pack.stockEdit;
            if (stockEdit == null) return;
            // With a single warehouse, an empty row warehouse falls back to the header selector's
            // value.
            if (string.IsNullOrEmpty(ktypeFieldValue) && !isMulKtype)
            {
                ktypeFieldValue = stockEdit.Value == null ? "" : stockEdit.Value.ToString();
            }
            if (string.IsNullOrEmpty(ktypeFieldValue))
            {
                // With no warehouse at all the matching cargo space is reset to 0 and an empty
                // name.
                if (dataField == "ktypeid")
                {
                    row["outcargoid"] = 0;
                    row["cargofullnameout"] = "";
                }
                else if (dataField == "ktypeid2")
                {
                    row["incargoid"] = 0;
                    row["cargofullnamein"] = "";
                }
            }
            else
            {
                // The first cargo record returned for the warehouse supplies the cargo id and
                // name.
                Carpa.Collections.IHashObject data = base.Service.GetKtypeCargo(ktypeFieldValue)[0] as Carpa.Collections.IHashObject;
                if (dataField == "ktypeid")
                {
                    row["outcargoid"] = data.GetValue<int>("cargoid", 0);
                    row["cargofullnameout"] = data.GetValue<string>("fullname", string.Empty);
                }
                else if (dataField == "ktypeid2")
                {
                    row["incargoid"] = data.GetValue<int>("cargoid", 0);
                    row["cargofullnamein"] = data.GetValue<string>("fullname", string.Empty);
                }
            }
        }

        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            // With mngcargospace on, the incoming cargo space is left for the user to set.
            if (UserConfig.mngcargospace) return;
           
            HashObject data = (HashObject)Form.Grid.SelectedRowData;
            // Clearing the incoming warehouse resets its cargo space to 0 and an empty name.
            if (string.IsNullOrEmpty((e.Value ?? "").ToString()))
            {
                data["incargoid"] = 0;
                data["cargofullnamein"] = "";
            }
            else
            {
                var kryps = base.Service.GetRowInCargoSpace(e.Value.ToString());

                // A null lookup result gives cargo id 0 and an empty name, the same values as for
                // a cleared warehouse.
                data["incargoid"] = kryps == null ? 0 : kryps.GetValue<int>("cargoid", 0);
                data["cargofullnamein"] = kryps == null ? "" : kryps.GetValue<string>("fullname", "");
            }

            // The changes are written to the selected row, which is also the row read above.
            Form.Grid.ModifySelectedRowData(data);
        }

        #endregion

        public void doMQtyChange(object sender, ColumnChangeEventArgs e) 
        {
            // Mirrors doQtyChange for the assistant unit quantity: the base recomputes qty, then
            // the cost total follows from it.
            base.doMQtyChange(sender, e);      
             
            Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)((Galbenia.Windows.Controls.Column)sender).OwningGrid;
            int index = grid.SelectedRowIndex;
            Carpa.Collections.IHashObject rowData = grid.GetRowData(index);
            // A null qty or costprice gives a null costtotal.
            rowData["costtotal"] = rowData.GetValue<decimal?>("qty") * rowData.GetValue<decimal?>("costprice");
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            this.Service.getLoadedData(delegate()
            {
            });
        }

        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] reportStyle = new string[] { }; ;

            foreach (string style in reportStyle)
            {
                if (e.GetStyleIndex(style) > 0) continue;
                if (e.AppendStyle(style) == -1) continue;
                e.SetStyleIndex(style);
            }
        }

        internal void doKtypeChangeNew(object sender, EventArgs e)
        {
            // The grid rows are updated before the base warehouse change handler runs.
            ChangeGridKtype((SelectorEdit)sender);
            doKtypeChange(sender, e);
        }

        public override void ChangeGridKtype(SelectorEdit sender)
        {
            // A null selector value becomes an empty warehouse id and is written into every row.
            string ktypeid = sender.Value == null ? "" : (sender.Value).ToString();
            string ktypeName = (sender.Text).ToString();
            // The lower-cased control name decides the side: "stockin" sets the incoming fields,
            // "stockout" the outgoing ones, and any other name only writes the rows back
            // unchanged.
            string controlName = ((System.Windows.FrameworkElement)sender).Name.ToLower();
            Galbenia.Windows.Controls.DataGrid grid = Pack.Grid;
            for (int i = 0; i < grid.RecordCount; i++)
            {
                var row = (HashObject)grid.GetRowData(i);
                if (row == null) continue;
                if (controlName == "stockin")
                {
                    row["ktypeid2"] = ktypeid;
                    row["kfullname2"] = ktypeName;
                    // The cargo space is looked up once per row, so a grid with n rows makes n
                    // service calls.
                    var kryps = Service.GetRowInCargoSpace(ktypeid);
                    if (kryps != null)
                    {
                        row["incargoid"] = kryps.GetValue<int>("cargoid", 0);
                        row["cargofullnamein"] = kryps.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        // Without a cargo record the incoming cargo fields are set to null, not 0.
                        row["incargoid"] = null;
                        row["cargofullnamein"] = null;
                    }
                    _InitFillCargoKidByChange(row, row);
                }
                if (controlName == "stockout")
                {
                    row["ktypeid"] = ktypeid;
                    row["kfullname"] = ktypeName;

                    var kryps = Service.GetRowInCargoSpace(ktypeid);
                    if (kryps != null)
                    {
                        row["outcargoid"] = kryps.GetValue<int>("cargoid", 0);
                        row["cargofullnameout"] = kryps.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        row["outcargoid"] = null;
                        row["cargofullnameout"] = null;
                    }
                    _InitFillCargoKidByChange(row, row);
                }
                // Every row, changed or not, is written back to the grid so the display refreshes.
                grid.ModifyRowData(i, row, true);
            }
        }
    }
}
