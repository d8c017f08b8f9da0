/*
 * Runs the client page for a purchase invoice bill on top of the shared goods-bill base: it sets
 * which header fields and grid columns can be edited, validates data before saving, and fills and
 * recalculates grid rows. Rows come in two ways: typed in by hand, or pulled from source bills
 * picked in an InvoiceSelectBillAction popup. Once rows are imported, the party, currency and
 * goods-identity columns are locked. _doRefresh undoes that lock, and it runs when the grid
 * becomes empty again. GridDelVisible is shared by Initialize and RowDeleteing, so the same test
 * both hides the row-delete column and blocks deletion.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Silverlight;
using CarpaClient.Common;
using ArrayList = System.Collections.ArrayList;
using Galbenia.Windows;
using CarpaClient.Utils;
using CarpaClient.Plug;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vch
{
    public partial class BuyInvoiceBillAction : GoodsBillAction<BuyInvoiceBillForm, BuyInvoiceBillServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            // The base class runs first, so the form values read below (isCSG, BillNumberId and
            // the selector values) are already loaded when these enable rules are applied.
            base.Initialize();

            // Each header selector is touched only when it already holds a value; it is then
            // enabled exactly when isCSG is true. Empty selectors keep whatever state the base
            // class gave them.
            if (!String.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)))
                Form.Btype.IsEnabled = (bool)Form.isCSG.Value;
            if (!String.IsNullOrEmpty(Convert.ToString(Form.Denominated.Value)))
                Form.Denominated.IsEnabled = (bool)Form.isCSG.Value;
            // BillNumberId is compared as text, so a null value becomes an empty string and passes
            // this test, just like any other id besides "-1". Currency also needs the system's
            // foreign-currency setting.
            if (Convert.ToString(Form.BillNumberId.Value) != "-1")
                Form.Currency.IsEnabled = (bool)Form.isCSG.Value && SysData.IsForeignCurrency;
            if (!String.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && Convert.ToString(Form.BillNumberId.Value) != "-1")//非外商已开票时启用往来单位
            {
                // The same isCSG flag drives both the Subsite selector and the six goods and
                // location columns; when isCSG is false these columns become read-only.
                Form.Subsite.IsEnabled = (bool)Form.isCSG.Value;
                Form.Grid.FindColumn("usercode").IsReadOnly = !(bool)Form.isCSG.Value;
                Form.Grid.FindColumn("fullname").IsReadOnly = !(bool)Form.isCSG.Value;
                Form.Grid.FindColumn("goodsnumber").IsReadOnly = !(bool)Form.isCSG.Value;
                Form.Grid.FindColumn("itemid").IsReadOnly = !(bool)Form.isCSG.Value;
                Form.Grid.FindColumn("ktypeid").IsReadOnly = !(bool)Form.isCSG.Value;
                Form.Grid.FindColumn("cargoid").IsReadOnly = !(bool)Form.isCSG.Value;

            }
            // The ridel column is hidden exactly when GridDelVisible returns true, which is the
            // same case in which RowDeleteing cancels a deletion.
            Form.Grid.FindColumn("ridel").IsVisible = !GridDelVisible();
        }
        /// <summary>
        /// Returns true only when the page was opened with an ifClose parameter that converts to
        /// true and the first detail of the server bill carries a positive recordeditemid or a
        /// positive mainbillnumberid. Only the first detail row is inspected.
        /// </summary>
        private bool GridDelVisible()
        {
            object ifClose = false;
            if (!Form.FormParams.TryGetValue("ifClose", out ifClose))
            {
                // Without the ifClose page parameter, deletion is never blocked.
                return false;
            }
            var bill = ServerContext["bill"] as IHashObject;
            // A missing details entry is replaced by an empty list, so a bill with no details
            // returns false on the next line instead of failing.
            var billdetails = (bill["details"] ?? new System.Collections.ArrayList()) as IList;
            if (billdetails.Count <= 0)
                return false;
            var billdetail = billdetails[0] as IHashObject;
            // Convert.ToBoolean accepts a bool or a text such as "True"; both source-id tests use
            // the helpers below, which treat missing keys as zero.
            return Convert.ToBoolean(ifClose) && (GetRecordeditemid(billdetail) > 0 || GetMainbillnumberid(billdetail));
        }
        /// <summary>
        /// 填充检品数据
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // After the base fill, the product's buydefaultrate overrides the row tax, but only
            // for grid types 1 and 4 and only outside the two bill types excluded here.
            base._doPtypeSelectorFillData(rowData, selectedData);
            if (selectedData.GetValue<string>("buydefaultrate", "") != "" && selectedData.GetValue<string>("buydefaultrate", "") != null && (UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4) && Pack.BillType != BillType.盘点单 && Pack.BillType != BillType.分割单)
                rowData["tax"] = selectedData.GetValue<decimal>("buydefaultrate");
            // This runs last, so a tax copied from the product is cleared again when the active
            // grid has no tax column.
            MakeNullTax(rowData);
        }
        /// <summary>
        /// Chooses the grid to inspect in a fixed order: Grid, then GridIn, and GridOut only when
        /// both of the others are null. It clears the row tax when that grid lacks a tax column.
        /// </summary>
        private void MakeNullTax(IHashObject _rowData)
        {
            if (Pack.Grid != null)
            {
                if (Pack.Grid.FindColumn("tax") == null)
                    _rowData["tax"] = null;
            }
            else if (Pack.GridIn != null)
            {
                if (Pack.GridIn.FindColumn("tax") == null)
                    _rowData["tax"] = null;
            }
            else
            {
                if (Pack.GridOut.FindColumn("tax") == null)
                    _rowData["tax"] = null;
            }
        }
        /// <summary>
        /// Both a missing key and a null value give 0, so callers can simply test for a positive
        /// value.
        /// </summary>
        private int GetRecordeditemid(IHashObject details)
        {
            if (!details.ContainsKey("recordeditemid"))
                return 0;
            return details.GetValue<int?>("recordeditemid", 0) ?? 0;
        }
        private bool GetMainbillnumberid(IHashObject details)
        {
            if (!details.ContainsKey("mainbillnumberid"))
                return false;
            // For example, a mainbillnumberid of -1, which _initDetailData gives new rows, yields
            // false, the same as a missing key.
            return (details.GetValue<int?>("mainbillnumberid", 0) ?? 0) > 0;
        }
        /// <summary>
        /// 重写父类方法
        /// </summary>
        public override void _doRefresh()
        {
            // Undoes every lock set by Initialize and doLoadBill, making the four header selectors
            // and the six goods columns editable again. doRowDeleted calls this once the grid is
            // empty.
            Form.Btype.IsEnabled = true;           //结算单位只读属性复原
            Form.Subsite.IsEnabled = true;
            Form.Currency.IsEnabled = true;
            Form.Denominated.IsEnabled = true;
            Form.Grid.FindColumn("usercode").IsReadOnly = false;
            Form.Grid.FindColumn("fullname").IsReadOnly = false;
            Form.Grid.FindColumn("goodsnumber").IsReadOnly = false;
            Form.Grid.FindColumn("itemid").IsReadOnly = false;
            Form.Grid.FindColumn("ktypeid").IsReadOnly = false;
            Form.Grid.FindColumn("cargoid").IsReadOnly = false;
        }

        /// <summary>
        /// Sets the defaults for a new grid row. The tax is copied from the header tax (null if the
        /// header has none), the discount starts at 1 (no discount), and mainbillnumberid is -1, so
        /// GetMainbillnumberid treats the row as manual.
        /// </summary>
        protected override void _initDetailData(IHashObject data)//初始化表格税率
        {
            HashObject head = (HashObject)Form.DataSource;
            decimal? tax = head.GetValue<decimal?>("tax");
            data["tax"] = tax;

            data["discount"] = 1;

            data["mainbillnumberid"] = -1;
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        public override void _refreshUI()
        {
            BuyInvoiceBillForm form = Form;
            // The hidden field is compared with "1" as text: "1" locks the header controls and the
            // grid, and any other value leaves them editable.
            string gridReadOnly = form.hdnGridReadOnly.Value.ToString();//表格是否只读
            bool bInputType = gridReadOnly != "1"; //结算单位是否可编辑和明细信息是否可编辑
            IControl[] controls = { form.Tax, form.FaPiaoType, form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Etype, form.Explain, form.Comment, form.FaPiaoCode, form.btnSendMessage, form.LoadBill, form.VaildataDraft, form.Denominated, form.Currency };
            // All listed header controls get one shared enabled state. The close and show-source
            // buttons work the other way round and are active only while the page is locked.
            BatchEnabled(controls, bInputType);
            //表格
            form.btnClose.IsEnabled = !bInputType;
            form.Grid.IsReadOnly = !bInputType;
            form.showBill.IsVisible = !bInputType;
            // RateVisible runs only in editable mode.
            if (bInputType)
                RateVisible();
        }
        /// <summary>
        /// 重写父类保存验证
        /// </summary>
        /// <param name="data">保存数据</param>
        /// <returns>是否已经保存</returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The checks short-circuit from left to right. CheckDetailsData walks data.details,
            // and CheckHeadData tests that list for null or empty first.
            return base.doSaveCheck(data)
                && CheckHeadData(data)
                && CheckDetailsData(data);
        }
        /// <summary>
        /// Runs the base display text first, then masks any non-null cell value as "****" for rows
        /// flagged nocostlimit. doLoadBill sets that flag on imported rows when the user lacks the
        /// cost-price right.
        /// </summary>
        public void doNoCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            base.doNoCostDisplayText(sender, e);
            var row = (e.RowData as IHashObject);
            if (row != null && row.Count != 0)
            {
                if (row.GetValue<bool>("nocostlimit", false) && row.GetValue<string>(e.Column.DataField) != null)
                {
                    e.Text = "****";
                }
            }
        }
        /// <summary>
        /// Footer masking is applied only when the user lacks the cost-price right and the incoming
        /// data includes details.
        /// </summary>
        protected override void doSetRelaceText(IHashObject iHashObject)
        {
            if (!Limit.LIMIT_CHECKCOSTPRICE && iHashObject.ContainsKey("details"))
            {
                SetReplaceText(true);
            }
        }
        private void SetReplaceText(bool hide)
        {
            // Replaces the footer text of six amount columns with "****". FindColumn is used
            // without a null check, so each of these columns must exist in the grid.
            DataGrid grid = Form.Grid;
            string[] fileList = { "nsaletotal", "ntaxmoney", "ntaxtotal", "total", "taxmoney", "taxtotal" };
            foreach (string file in fileList)
            {
                grid.FindColumn(file).FooterReplaceText = "****";
            }
        }
        private bool CheckHeadData(Bill data)
        {
            // Fields are checked in order: trading party, then settlement party, then presence of
            // goods. The first gap stops the check, and the result comes from the CursorControl
            // call that moves focus to the offending control.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                return CursorControl.CheckControl(Form.Btype);

            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                return CursorControl.CheckControl(Form.Denominated);
            
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写商品！"))
                return CursorControl.CheckPtype(Form.Grid);

            return true;
        }
        private bool CheckDetailsData(Bill data)
        {
            // Walks the rows in order and stops at the first missing field, placing focus on that
            // cell. The row number in the message is __rowIndex + 1, so the row at index 0 is
            // reported as row 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail billDetail = data.details[i];
                string formatText = "第{0}行商品没有填写";

                if (UIUtils.CheckAlert(String.IsNullOrEmpty(billDetail.ktypeid), String.Format(formatText, billDetail.__rowIndex + 1) + "仓库！"))
                    return CursorControl.FocusColumn(Form.Grid, "ktypeid", billDetail.__rowIndex);

                // Quantity is the only field tested with IsNullOrZero, so a quantity of 0 fails
                // here. All later fields fail only when null, so a zero price or amount still
                // passes.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(billDetail.qty), String.Format(formatText, billDetail.__rowIndex + 1) + "数量！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.price == null, String.Format(formatText, billDetail.__rowIndex + 1) + "单价！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.taxprice == null, String.Format(formatText, billDetail.__rowIndex + 1) + "税后单价！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxPrice, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.tax == null, String.Format(formatText, billDetail.__rowIndex + 1) + "税率！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.nsaletotal == null, String.Format(formatText, billDetail.__rowIndex + 1) + "金额！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.taxtotal == null, String.Format(formatText, billDetail.__rowIndex + 1) + "含税金额！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxTotal, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.discount == null, String.Format(formatText, billDetail.__rowIndex + 1) + "扣率！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.discountprice == null, String.Format(formatText, billDetail.__rowIndex + 1) + "折后单价！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountPrice, billDetail.__rowIndex);

                if (UIUtils.CheckAlert(billDetail.discounttotal == null, String.Format(formatText, billDetail.__rowIndex + 1) + "折后金额！"))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountTotal, billDetail.__rowIndex);
            }
            return true;
        }
        /// <summary>
        /// 重写计算规格 如果开启库位属性则不能为空
        /// </summary>
        /// <param name="data">数据信息</param>
        /// <param name="flag">是否开启库位状态</param>
        /// <returns>ture|flase</returns>
        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // The flag passed in is ignored and recomputed. It is true when cargo space management
            // is off, or when it is on and the cargoid column is read-only, as it is after
            // doLoadBill.
            flag = Form.Grid.FindColumn("cargoid").IsReadOnly && UserConfig.mngcargospace || !UserConfig.mngcargospace;
            return base.CheckCargoIsEmpty(data, flag);
        }
        /// <summary>
        /// 调入来源单据
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doLoadBill(object sender, EventArgs e)
        {
            // SaveData can return null; in that case an empty list stands in, so the count test
            // below simply skips the check.
            var gridData = Form.Grid.SaveData() ?? new System.Collections.ArrayList();
            var rows = gridData as IList;
            if (((ICollection)rows).Count > 0)
            {
                // Only the first grid row is tested. The load goes ahead only when that row has
                // both keys, a positive mainbillnumberid and a positive recordeditemid; otherwise
                // the manual-invoice message is raised.
                UIUtils.CheckError(!(((IHashObject)rows[0]).ContainsKey("recordeditemid") && ((IHashObject)rows[0]).ContainsKey("mainbillnumberid") && (rows[0] as IHashObject).GetValue<int>("mainbillnumberid", 0) > 0)
                                                  || !((rows[0] as IHashObject).GetValue<int>("recordeditemid", 0) > 0),
                                    "当前存在手工开票信息，不允许调入!");
            }
            // The filter takes the current header values (bill type, trading party, branch,
            // settlement party, currency) and is copied into the popup's PageParams before the
            // popup opens.
            IHashObject _filterData = new HashObject();
            _filterData["ntype"] = Form.BillType.Value;
            _filterData["dealbname"] = Form.Btype.Text;
            _filterData["dealbtypeid"] = Form.Btype.Value;
            _filterData["sfullname"] = Form.Subsite.Text;
            _filterData["stypeid"] = Form.Subsite.Value;
            _filterData["btypeid"] = Form.Denominated.Value;
            _filterData["bfullname"] = Form.Denominated.Text;
            _filterData["cid"] = Form.Currency.Value;
            // A branch is required only when the system uses branches. A null Subsite value counts
            // as empty here.
            UIUtils.CheckError((string.IsNullOrEmpty(Convert.ToString(_filterData["stypeid"])) && SysData.IfSType), "请先选择分支机构！");
            // A settlement party is always required before source bills can be listed.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(_filterData["btypeid"])), "请先选择结算单位！");
            var popup = ObjectFactory.Create<InvoiceSelectBillAction>(typeof(InvoiceSelectBillAction));
            // The Ok handler is attached before ExecuteModal, so it runs when the user confirms in
            // the popup. Only rows with chk set are imported; with none checked, nothing changes.
            popup.Form.Ok += delegate(object source, CancelEventArgs args)
            {
                var data = popup.Form.gridptype.SaveData();
                if (data == null || data.Count == 0)
                    return;
                var details = data.Cast<IHashObject>().Where(item => ((item != null) && item.GetValue<bool>("chk", false))).ToList();
                if (!details.Any())
                {
                    return;
                }
                // Only the first checked row decides which source bill fills the header.
                // IsTriggerControlChange stays true only while that load runs.
                var detail = details.FirstOrDefault();
                if (detail != null)
                {
                    Pack.IsTriggerControlChange = true;
                    ImportBillLoadCustomData(detail.GetValue<BillType>("billtype"), detail.GetValue<int>("billnumberid", -1));
                    Pack.IsTriggerControlChange = false;
                    // The exchange rate comes from the first checked row and defaults to 1 when
                    // that row has no rate.
                    Form.ExchangeRate.Value = detail.GetValue<decimal>("rate", 1);
                }
                var pType = new List<object>();
                foreach (var detailData in details)
                {
                    AllowCurrenyTrac(detailData);
                    detailData["nocostlimit"] = !Limit.LIMIT_CHECKCOSTPRICE;
                    // Each sale price field takes the matching discounted price from the source
                    // row. A missing value becomes 0.
                    detailData["saleprice"] = detailData.GetValue<decimal>("discountprice", 0);
                    detailData["msaleprice"] = detailData.GetValue<decimal>("mdiscountprice", 0);
                    detailData["curmsaleprice"] = detailData.GetValue<decimal>("curmdiscountprice", 0);
                    detailData["nsaleprice"] = detailData.GetValue<decimal>("ndiscountprice", 0);
                    // Unit conversion runs only when invoiceqty is not zero. For example, qty 5
                    // and discountprice 2.4 give a discounttotal of 12 before MQtyChange
                    // recalculates.
                    if (detailData.GetValue<decimal>("invoiceqty", 0) != 0)//当可开票数量不为0时在进行单位转换
                    {
                        CalAllMQTY(detailData);
                        CalAllNQTY(detailData, detailData.GetValue<string>("unitrate"));
                        detailData["discounttotal"] = detailData.GetValue<decimal>("qty", 0) * detailData.GetValue<decimal>("discountprice", 0);
                        GridCalcRunner.MQtyChange(detailData);
                    }

                    GridCalcRunner.SetAssistantUnit(detailData);

                    // Each row is appended separately after CheckCanAppend. The header and goods
                    // columns are locked again on every pass; the final state is the same as
                    // locking them once.
                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(detailData);

                    Form.Grid.FindColumn("usercode").IsReadOnly = true;
                    Form.Grid.FindColumn("fullname").IsReadOnly = true;
                    Form.Grid.FindColumn("goodsnumber").IsReadOnly = true;
                    Form.Grid.FindColumn("itemid").IsReadOnly = true;
                    Form.Currency.IsEnabled = false;
                    Form.Btype.IsEnabled = false;
                    Form.Denominated.IsEnabled = false;
                    Form.Subsite.IsEnabled = false;
                    pType.Add(detailData["typeid"]);
                }
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                {
                    SetReplaceText(true);
                }
                // The collected product typeids refresh the client cache for the ptype table. The
                // warehouse and cargo columns are locked only after all rows are in.
                XWClientBaseInfoCache.UpdateCache("ptype", "typeid", pType.ToArray());
                Form.Grid.FindColumn("ktypeid").IsReadOnly = true;
                Form.Grid.FindColumn("cargoid").IsReadOnly = true;
            };
            _filterData.CopyTo(popup.PageParams);
            popup.ExecuteModal();
        }
        /// <summary>
        /// 发票类型变更时设置表头和表格税率
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doSetTax(object sender, EventArgs e)
        {
            // Maps the invoice-type value to a tax percentage: 1 gives 16, 2 gives 4, 3 gives 0,
            // and any other number gives 16. For example, choosing 2 sets the header tax to 4.
            IHashObject head = (IHashObject)Form.DataSource;
            string TaxType = ((DropDownEdit)sender).Value.ToString();
            decimal Tax = 16;
            switch (Convert.ToInt32(TaxType))
            {
                case 1:     //普票 16 专票 16 
                    Tax = 16;
                    break;
                case 2:     //普票 4 专票 4 
                    Tax = 4;
                    break;
                case 3:     //普票 0 专票 0 
                    Tax = 0;
                    break;
                default:    //默认 16
                    Tax = 16;
                    break;
            }

            // The new rate goes to the header data, the hidden and visible tax fields and then
            // every grid row through _doChangeBillTax, so all four stay in step.
            head["tax"] = Tax;      //表头税率变更
            Form.hdTax.Value = Tax;
            Form.Tax.Value = Tax;
            GridCalcRunner._doChangeBillTax(Tax);   //表格税率变更后计算税额、总价，含税总价

        }
        /// <summary>
        /// 表格含税金额修改事件，计算表格
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            // Works back from a new tax-inclusive total on the selected row. The tax is a
            // percentage, so tax 13 divides by 1.13.
            var grid = ((Column)sender).OwningGrid;
            var selected = grid.SelectedRowIndex;
            var rowData = grid.GetRowData(selected);
            if (!rowData.ContainsKey("qty")) return;
            // Rows with no qty key or a zero quantity are left unchanged, so the division below
            // never divides by zero.
            if (Convert.ToDecimal(rowData["qty"]) == 0) return;
            var _taxDiscRowData = new GridCalcRunner._TaxDiscountRowData();
            _taxDiscRowData.FromHash(rowData);
            if (_taxDiscRowData.taxtotal == null)
                return;
            // Worked example: taxtotal 113, qty 10, tax 13, discount 1 gives taxprice 11.3,
            // discountprice 11.3 / 1.13 = 10, price 10, discounttotal and total 100, and totaltax
            // 113 - 100 = 13.
            _taxDiscRowData.taxprice = _taxDiscRowData.qty.Equals(0m) ? 0 : (_taxDiscRowData.taxtotal / _taxDiscRowData.qty).roundTo(4);
            _taxDiscRowData.discountprice = (_taxDiscRowData.taxprice / (_taxDiscRowData.tax / 100 + 1)).roundTo(4);
            // A missing or zero discount is treated as 1, which also keeps the price division on
            // the next step from dividing by zero.
            if (_taxDiscRowData.discount == 0 || _taxDiscRowData.discount == null)
                _taxDiscRowData.discount = (decimal?)1;
            // List price is the discounted price divided by the discount, so it equals the
            // discounted price for rows with a discount of 1.
            _taxDiscRowData.price = (_taxDiscRowData.discountprice / _taxDiscRowData.discount).roundTo(4);
            // The price values are written into the row before the two total helpers run, because
            // those helpers read the row itself. The row is then read back so totaltax uses the
            // rounded totals.
            _taxDiscRowData.FillHash(rowData);
            _calcDiscountTotal(rowData);
            _calcTotal(rowData);
            _taxDiscRowData.FromHash(rowData);
            _taxDiscRowData.totaltax = (_taxDiscRowData.taxtotal - _taxDiscRowData.total).roundTo(2);
            _taxDiscRowData.FillHash(rowData);
            // The recalculated row is written back to the selected index.
            grid.ModifyRowData(selected, rowData, true);
        }


        /// <summary>
        /// Sets discounttotal to qty times discountprice, rounded to 2 places, only when both keys
        /// exist. A null qty always leaves discounttotal null, even after rounding.
        /// </summary>
        public void _calcDiscountTotal(IHashObject _data)
        {
            var _taxDiscRowData = new GridCalcRunner._TaxDiscountRowData();
            _taxDiscRowData.FromHash(_data);
            if (_data.ContainsKey("discountprice") && _data.ContainsKey("qty"))
                _taxDiscRowData.discounttotal = _taxDiscRowData.qty * _taxDiscRowData.discountprice;
            _taxDiscRowData.FillHash(_data);
            Math._round(_data, "discounttotal", 2);

            if (_data["qty"] == null)
            {
                _data["discounttotal"] = null;
            }
        }

        /// <summary>
        /// Same pattern as _calcDiscountTotal, using the list price instead. For example, qty 3 and
        /// price 2.335 give a total of 7.005 before rounding to 2 places.
        /// </summary>
        public void _calcTotal(IHashObject _data)
        {
            var _taxDiscRowData = new GridCalcRunner._TaxDiscountRowData();
            _taxDiscRowData.FromHash(_data);
            if (_data.ContainsKey("price") && _data.ContainsKey("qty"))
                _taxDiscRowData.total = _taxDiscRowData.qty * _taxDiscRowData.price;
            _taxDiscRowData.FillHash(_data);
            Math._round(_data, "total", 2);

            if (_data["qty"] == null)
            {
                _data["total"] = null;
            }
        }

        /// <summary>
        /// 重写父类事件 发票左侧下拉事件处理
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doChangeBillTax(object sender, EventArgs e)
        {
            // The visible tax text is copied into the hidden tax field before the base handler
            // runs, so both hold the new value.
            Form.hdTax.Value = Form.Tax.Text;
            base.doChangeBillTax(sender, e);
        }

        /// <summary>
        /// 行删除
        /// </summary>
        public void doRowDeleted(object sender, EventArgs e)
        {

            // Once the last row is removed, _doRefresh unlocks the columns and header selectors
            // that an import had locked.
            if (Form.Grid.SaveData().Count == 0)//如果删除了所有行刷新一次,页面相当于新建。或者有一个新行
                _doRefresh();
        }
        /// <summary>
        /// Deletion is cancelled in exactly the case where Initialize hid the ridel column.
        /// </summary>
        public void RowDeleteing(object sender, CancelEventArgs e)
        {
            if (GridDelVisible())
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 重写父类方法计算m辅单位数量
        /// </summary>
        /// <param name="re"></param>
        public void CalAllMQTY(IHashObject re)
        {
            // Secondary quantity is qty divided by munitrate: qty 12 with munitrate 3 gives mqty
            // 4. A rate of 0 gives 0, and an empty rate leaves mqty unchanged.
            if (!String.IsNullOrEmpty(re.GetValue<string>("munitrate")))
                re["mqty"] = (Convert.ToDecimal(re["munitrate"]) == 0 ? 0 : Convert.ToDecimal(re.GetValue<string>("qty", "0")) / Convert.ToDecimal(re["munitrate"]));
        }
        /// <summary>
        /// 重写父类方法 计算n辅单位数量
        /// </summary>
        /// <param name="re"></param>
        public void CalAllNQTY(IHashObject re, string unitrate)
        {
            // A row without a unitid has both nqty and unitrate cleared. Otherwise the given
            // unitrate is stored, and nqty is qty divided by it (0 when the rate is 0). An empty
            // unitrate leaves both fields unchanged.
            if (String.IsNullOrEmpty(re.GetValue<string>("unitid", "")))
            {
                re["nqty"] = null;
                re["unitrate"] = null;
            }
            else if (!String.IsNullOrEmpty(unitrate))
            {
                re["unitrate"] = unitrate;
                re["nqty"] = (Convert.ToDecimal(unitrate) == 0 ? 0 : Convert.ToDecimal(re.GetValue<string>("qty", "0")) / Convert.ToDecimal(unitrate));
            }
        }


        /// <summary>
        /// 重写父类方法只可编辑客商名称，编号
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            DataGrid grid = (DataGrid)sender;
            string datafile = e.Column.DataField;
            IHashObject rowdata = e.RowData as IHashObject ?? new HashObject();
            // While a row has no typeid, only the usercode and fullname cells can be edited, so a
            // product must be chosen first. A null row counts as an empty row.
            if (datafile != "usercode"
                && datafile != "fullname"
                && !rowdata.ContainsKey("typeid"))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 重写父类方法 去掉三个相关开关属性
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doGridStockChangeNew(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            IHashObject rowData = grid.SelectedRowData ?? new HashObject();
            string ktypeid = rowData.GetValue("ktypeid", "");
            // An empty warehouse resets the cargo to id 0 with a blank name. Otherwise the service
            // is asked for that warehouse's cargo list, and the first entry fills the row.
            if (ktypeid == "")
            {
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = "";
            }
            else
            {
                var cargoData = (((BuyInvoiceBillServiceProxy)Service).GetKtypeCargo(ktypeid))[0] as IHashObject;
                rowData["cargoid"] = cargoData.GetValue<int>("cargoid", 0);
                rowData["cargofullname"] = cargoData.GetValue("fullname", string.Empty);
            }
            grid.ModifySelectedRowData(rowData);
        }

        /// <summary>
        /// 重写父类方法 计算客户信用金额
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        public void doSelectionBeforeChangedNew(object sender, EventArgs e)
        {
            ClientBillUtils.doSelectionBeforeChangedNew(sender, e);
        }
        
        public void doShowBill(object sender, EventArgs e)
        {
            DataGrid grid = Form.Grid;
            // Without a selected row the button does nothing. A row with no positive
            // mainbillnumberid is rejected before any URL lookup.
            IHashObject detail = grid.SelectedRowData;
             
            if (detail == null)
                return;
           
           UIUtils.CheckError((detail.GetValue<int>("mainbillnumberid", 0) < 1), "当前信息无来源单据");
            // The page URL and dialog size come from the source bill type. A missing or empty URL
            // is rejected before the dialog opens.
            IHashObject modle = CommonUtils.doReturnVchUrl(detail.GetValue<int>("mainbilltype"));
           UIUtils.CheckError(modle["url"] == null || string.IsNullOrEmpty(modle.GetValue("url", string.Empty)), "原单已不存在，请确认！");
            var dialogParma = new HashObject();
            dialogParma.Add("BillnumberId", detail["mainbillnumberid"]);
            dialogParma.Add("showsourcebill", "1");//进入来源单据查看状态
            dialogParma.Add("ischeck", "1");//传参审核
            dialogParma.Add("ifyearbill", detail.GetValue<string>("mainifyearbill", "0"));
            // The isini parameter is added only when the row's ifyearbill holds that exact text.
            // IsReadOnly is added only for billtype 192.
            if(detail.GetValue<string>("ifyearbill") == "期初单据")
                dialogParma.Add("isini", "1");//期初self处理
            if (detail.GetValue<int>("billtype") == 192)
                dialogParma.Add("IsReadOnly", 1);
            PageManager.ShowModal(modle["url"].ToString(), dialogParma, Convert.ToDouble(modle["width"]), Convert.ToDouble(modle["height"]));
        }
    }
}
