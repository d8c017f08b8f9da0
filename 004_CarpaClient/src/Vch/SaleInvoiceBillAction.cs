/*
 * Drives a sale-invoice bill form. It decides which header controls and grid columns can be
 * edited, fills detail rows when goods are picked, checks the bill before saving, and imports rows
 * from other bills through a modal selection popup. Initialize and _refreshUI lock fields based on
 * the form's isCSG flag and a hidden read-only marker. _doRefresh unlocks the same controls again
 * once a row deletion leaves the grid empty. doLoadBill copies the header into the popup, and the
 * popup's Ok handler loads the chosen bill's header, recalculates each returned row, appends
 * checked rows and locks the party, branch, currency and product columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class SaleInvoiceBillAction : GoodsBillAction<SaleInvoiceBillForm, SaleInvoiceBillServiceProxy>
    {
        public SaleInvoiceBillAction(SaleInvoiceBillForm form)
            : base(form)
        {

        }

        public SaleInvoiceBillAction()
        {

        }

        protected override SaleInvoiceBillForm CreateForm()
        {
            // Builds the form from its GAML layout file rather than constructing controls in code.
            return GamlReader.LoadForm<SaleInvoiceBillForm>("Vch/SaleInvoiceBill.gaml");
        }


        public override void Initialize()
        {
            // The base initialisation runs first, and the assignments below are written after it,
            // so they decide the final enabled state of these controls.
            base.Initialize();

            // Party and settlement controls are locked only when they already hold a value, so an
            // empty field keeps the state the base left. isCSG is unboxed with (bool), so a null
            // value throws a NullReferenceException.
            if (!string.IsNullOrEmpty(Convert.ToString(this.Form.Btype.Value)))
            {
                this.Form.Btype.IsEnabled = (bool)this.Form.isCSG.Value;
            }
            if (!string.IsNullOrEmpty(Convert.ToString(this.Form.Denominated.Value)))
            {
                this.Form.Denominated.IsEnabled = (bool)this.Form.isCSG.Value;
            }
            // When BillNumberId is "-1", Currency keeps its current state. Otherwise it is
            // editable only when isCSG is true and foreign currency is enabled in SysData.
            if (Convert.ToString(this.Form.BillNumberId.Value) != "-1")
            {
                this.Form.Currency.IsEnabled = (bool)this.Form.isCSG.Value && SysData.IsForeignCurrency;
            }
            // When a branch is chosen and BillNumberId is not "-1", the branch control and these
            // six columns move together: each column becomes read-only exactly when isCSG is
            // false.
            if (!string.IsNullOrEmpty(Convert.ToString(this.Form.Subsite.Value)) && Convert.ToString(this.Form.BillNumberId.Value) != "-1")
            {
                this.Form.Subsite.IsEnabled = (bool)this.Form.isCSG.Value;
                this.Form.Grid.FindColumn("ktypeid").IsReadOnly = !((bool)this.Form.isCSG.Value);
                this.Form.Grid.FindColumn("cargoid").IsReadOnly = !((bool)this.Form.isCSG.Value);
                this.Form.Grid.FindColumn("usercode").IsReadOnly = !((bool)this.Form.isCSG.Value);
                this.Form.Grid.FindColumn("fullname").IsReadOnly = !((bool)this.Form.isCSG.Value);
                this.Form.Grid.FindColumn("goodsnumber").IsReadOnly = !((bool)this.Form.isCSG.Value);
                this.Form.Grid.FindColumn("itemid").IsReadOnly = !((bool)this.Form.isCSG.Value);
            }

            // A true result from GridDelVisible means rows may not be deleted, so the "ridel"
            // column is hidden. RowDeleteing uses the same result to cancel deletions.
            this.Form.Grid.FindColumn("ridel").IsVisible = !GridDelVisible();
        }
        /// <summary>
        /// Returns true only when FormParams holds an "ifClose" entry that converts to true and the
        /// first detail row of the server-side bill has a positive recordeditemid or a positive
        /// mainbillnumberid. Only the first row is examined. Example: ifClose "True" and the first
        /// row has recordeditemid 0 and mainbillnumberid 12, so the result is true.
        /// </summary>
        private bool GridDelVisible()
        {
            object ifClose=false;
            // TryGetValue overwrites ifClose, so its initial false only satisfies the out
            // argument. A missing key returns false straight away.
            if (!this.Form.FormParams.TryGetValue("ifClose",out ifClose)) return false;
            var data = this.ServerContext["bill"] as IHashObject;
            // A missing details entry becomes an empty list, so the count check returns false.
            var details = (data["details"] ?? new ArrayList()) as IList;
            if (details.Count <= 0) return false;
            var g = details[0] as IHashObject;
            return Convert.ToBoolean(ifClose) && (this.GetRecordeditemid(g) > 0 || this.GetMainbillnumberid(g));

        }
        #region Methods

        /// <summary>
        /// After the base fills the row from the chosen product, the product's saledefaultrate
        /// becomes the row tax. This happens only for grid types 1 or 4, and not on the two return
        /// bill types. A blank rate leaves whatever tax the base set. MakeNullTax runs in every
        /// case.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);

            if (selectedData.GetValue<string>("saledefaultrate", "") != ""
                && selectedData.GetValue<string>("saledefaultrate", "") != null
                && (UserConfig.Gridtype == 1
                || UserConfig.Gridtype == 4)
                && Pack.BillType != BillType.销售退货
                && Pack.BillType != BillType.零售退货)
                rowData["tax"] = selectedData.GetValue<decimal>("saledefaultrate");
            MakeNullTax(rowData);
        }

        /// <summary>
        /// Looks only at the first grid that exists, in the order Grid, GridIn, GridOut. The row's
        /// tax is cleared when that grid has no "tax" column, so a rate set by the base or by
        /// saledefaultrate is dropped when no column shows it.
        /// </summary>
        private void MakeNullTax(IHashObject _rowData)
        {
            if (Pack.Grid != null)
            {
                if (Pack.Grid.FindColumn("tax") == null) _rowData["tax"] = null;
            }
            else if (Pack.GridIn != null)
            {
                if (Pack.GridIn.FindColumn("tax") == null) _rowData["tax"] = null;
            }
            else
            {
                if (Pack.GridOut.FindColumn("tax") == null) _rowData["tax"] = null;
            }
        }

        /// <summary>
        /// A missing key or a null value gives 0. Example: recordeditemid 7 returns 7.
        /// </summary>
        private int GetRecordeditemid(IHashObject details)
        {
            if (!details.ContainsKey("recordeditemid")) return 0;
            return details.GetValue<int?>("recordeditemid", 0) ?? 0;
        }

        /// <summary>
        /// True only for a positive value. The -1 that _initDetailData writes yields false.
        /// </summary>
        private bool GetMainbillnumberid(IHashObject details)
        {
            if (!details.ContainsKey("mainbillnumberid")) return false;
            return (details.GetValue<int?>("mainbillnumberid", 0) ?? 0) > 0;
        }

        /// <summary>
        /// Unlocks everything that Initialize and the import handler lock: the four header controls
        /// and six columns, without reading isCSG. doRowDeleted calls this when the last row is
        /// removed, so an emptied bill can be pointed at another party, branch or currency.
        /// </summary>
        public override void _doRefresh()
        {
            this.Form.Btype.IsEnabled = true;
            this.Form.Subsite.IsEnabled = true;
            this.Form.Currency.IsEnabled = true;
            this.Form.Denominated.IsEnabled = true;

            this.Form.Grid.FindColumn("usercode").IsReadOnly = false;
            this.Form.Grid.FindColumn("fullname").IsReadOnly = false;
            this.Form.Grid.FindColumn("goodsnumber").IsReadOnly = false;
            this.Form.Grid.FindColumn("ktypeid").IsReadOnly = false;
            this.Form.Grid.FindColumn("cargoid").IsReadOnly = false;
            this.Form.Grid.FindColumn("itemid").IsReadOnly = false;
        }

        protected override void _initDetailData(IHashObject data)
        {
            // New rows take the header tax from the form's data source, read as nullable so a
            // missing tax stays null. They start with discount 1 and mainbillnumberid -1, which
            // GetMainbillnumberid and doShowBill treat as having no source bill.
            HashObject detailEdit = (HashObject)Form.DataSource;
            data["tax"] = detailEdit.GetValue<decimal?>("tax");
            data["discount"] = 1;
            data["mainbillnumberid"] = -1;
        }

        public override void _refreshUI()
        {
            SaleInvoiceBillForm form = Form;
            // "1" in the hidden field means read-only. Any other text keeps the form editable.
            var rg = form.hdnGridReadOnly.Value.ToString();
            bool isEdit = rg != "1";
            // These header controls and action buttons are switched together. btnClose and
            // showBill take the opposite state, so in read-only mode those two stay usable while
            // the rest are disabled.
            IControl[] _controls = new IControl[]
                {
                    form.Tax, form.FaPiaoType, form.BillDate, 
                    form.BillCode, form.Employee, form.Subsite,
                    form.Department, form.Btype, form.Explain, 
                    form.Etype, form.Comment,form.FaPiaoCode,
                    form.btnSendMessage, form.LoadBill, form.VaildataDraft,
                    form.Denominated, form.Currency,
                };
            BatchEnabled(_controls, isEdit);
            form.btnClose.IsEnabled = !isEdit;
            form.Grid.IsReadOnly = !isEdit;
            form.showBill.IsVisible = !isEdit;
            if (isEdit) RateVisible();
        }

        protected override bool doSaveCheck(Bill data)
        {
            Bill d0 = data;
            // The && chain short-circuits in this order: base checks, header, then details. The
            // first check that fails stops the ones after it.
            return base.doSaveCheck(data) && CheckHeadData(d0) && CheckDetailsData(d0);
        }

        /// <summary>
        /// 检查单据头输入
        /// </summary>
        /// <param name="data">单据</param>
        /// <returns>通过校验标记</returns>
        private bool CheckHeadData(Bill data)
        {
            // Checks run in order: dealing party, settlement party, then at least one detail row.
            // The first failing check shows its alert and returns the result of moving the cursor
            // to the matching control.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！")) return CursorControl.CheckControl(this.Form.Btype);
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！")) return CursorControl.CheckControl(this.Form.Denominated);
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写商品！")) return CursorControl.CheckPtype(Form.Grid);
            return true;
        }

        /// <summary>
        /// 检查单据体输入
        /// </summary>
        /// <param name="data">单据</param>
        /// <returns>通过校验标记</returns>
        private bool CheckDetailsData(Bill data)
        {
            // Rows are checked in list order and fields in column order, stopping at the first
            // gap. The message and focus use __rowIndex, shown as __rowIndex + 1, so index 0 is
            // reported as row 1. Quantity must be non-zero, while the other fields only need a
            // value, so a price of 0 passes.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail bd = data.details[i];
                var tmpMsg = string.Format("第{0}行商品没有填写", bd.__rowIndex + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(bd.ktypeid), tmpMsg + "仓库！")) return CursorControl.FocusColumn(Form.Grid, "ktypeid", bd.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(bd.qty), tmpMsg + "数量！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.price.HasValue, tmpMsg + "单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.taxprice.HasValue, tmpMsg + "税后单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxPrice, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.tax.HasValue, tmpMsg + "税率！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.nsaletotal.HasValue, tmpMsg + "金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.taxtotal.HasValue, tmpMsg + "含税金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxTotal, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.discount.HasValue, tmpMsg + "扣率！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.discountprice.HasValue, tmpMsg + "折后单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountPrice, bd.__rowIndex);
                if (UIUtils.CheckAlert(!bd.discounttotal.HasValue, tmpMsg + "折后金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountTotal, bd.__rowIndex);
            }
            return true;
        }

        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // The incoming flag is always replaced. Because && binds tighter than ||, the result
            // is true when cargo-space management is off, or when it is on and the cargoid column
            // is locked. Example: management on and the column editable gives false.
            flag = Form.Grid.FindColumn("cargoid").IsReadOnly && UserConfig.mngcargospace || !UserConfig.mngcargospace;
            return base.CheckCargoIsEmpty(data, flag);
        }
        #endregion
        #region Events
        public void doLoadBill(object sender, EventArgs e)
        {
            var data1 = Form.Grid.SaveData() ?? new ArrayList();
            IList details = data1;
            // Only the first current row is inspected. The import is refused unless that row has
            // both recordeditemid and mainbillnumberid with positive values. An empty grid skips
            // the check.
            if (details.Count > 0) UIUtils.CheckError(!(details[0] as IHashObject).ContainsKey("recordeditemid") || !(details[0] as IHashObject).ContainsKey("mainbillnumberid") || (details[0] as IHashObject).GetValue<int>("mainbillnumberid", 0) <= 0 || (details[0] as IHashObject).GetValue<int>("recordeditemid", 0) <= 0, "当前存在手工开票信息，不允许调入!");

            IHashObject param = new HashObject();
            param["ntype"] = Form.BillType.Value;
            param["dealbname"] = Form.Btype.Text;
            param["dealbtypeid"] = Form.Btype.Value;
            param["sfullname"] = Form.Subsite.Text;
            param["stypeid"] = Form.Subsite.Value;
            param["btypeid"] = Form.Denominated.Value;
            param["bfullname"] = Form.Denominated.Text;
            param["cid"] = Form.Currency.Value;
            // A branch is required only when SysData.IfSType is set. A settlement party is always
            // required.
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(param["stypeid"])) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(param["btypeid"])), "请先选择结算单位！");

            // The Ok handler is attached before parameters are copied and the dialog runs modally,
            // so it is in place when the user confirms.
            InvoiceSelectBillAction popup = ObjectFactory.Create<InvoiceSelectBillAction>(typeof(InvoiceSelectBillAction));
            popup.Form.Ok += (sender1, e1) =>
            {
                //调入单据头载入结束事件
                IList billdata = popup.Form.gridptype.SaveData() ?? new ArrayList();
                if (billdata != null && billdata.Count > 0)
                {
                    // IsTriggerControlChange is true only while the header of the first returned
                    // bill loads, and it is reset right after.
                    Pack.IsTriggerControlChange = true;
                    ImportBillLoadCustomData(((IHashObject)billdata[0]).GetValue<BillType>("billtype"), ((IHashObject)billdata[0]).GetValue<int>("billnumberid", -1), null);
                    Pack.IsTriggerControlChange = false;

                }
                //调入单据体载入结束事件
                var typeids = new object[billdata.Count];
                // Each returned row is recalculated the same way. The exchange rate comes from the
                // first row. ntaxtotal is taken from the unrecorded tax-inclusive amount, mqty is
                // recomputed, then the row is driven either by the amount or by the quantity.
                for (int i = 0; i < billdata.Count; i++)
                {
                    IHashObject rowData = (IHashObject)billdata[i];
                    //先设置汇率
                    if (i == 0 && rowData != null && rowData.ContainsKey("rate")) Form.ExchangeRate.Value = rowData.GetValue<decimal>("rate");
                    // Read before the calculation calls so that CalAllNQTY works from the imported
                    // value.
                    var unitrate = rowData.GetValue<string>("unitrate");

                    rowData["ntaxtotal"] = rowData["unrecordedmoneywithtax"];//把单据体上的金额指定给含税金额
                    CalAllMQTY(rowData);

                    // A non-zero tax total drives the row from the amount. A missing, null or zero
                    // total falls back to quantity. Example: unrecordedmoneywithtax 0 goes through
                    // MQtyChange.
                    if (((IDictionary<string, object>)rowData).ContainsKey("ntaxtotal") && rowData["ntaxtotal"] != null && rowData.GetValue<decimal>("ntaxtotal") != 0)
                        GridCalcRunner.NTaxTotalChange(rowData);
                    else GridCalcRunner.MQtyChange(rowData);
                    AllowCurrenyTrac(rowData);
                    GridCalcRunner.SetAssistantUnit(rowData);
                    // Type ids are collected for every returned row, including unchecked ones, and
                    // all are passed to the ptype cache update after the loop.
                    typeids[i] = rowData["typeid"];
                    CalAllNQTY(rowData, unitrate);
                    // Only rows with chk true are appended, and CheckCanAppend is called before
                    // each one.
                    if (rowData.GetValue<bool>("chk"))
                    {
                        Form.Grid.CheckCanAppend();
                        Form.Grid.AppendRowData(rowData);
                    }
                    // These locks sit inside the loop, so they apply only when at least one row
                    // came back, even if none was checked.
                    Form.Grid.FindColumn("usercode").IsReadOnly = true;
                    Form.Grid.FindColumn("fullname").IsReadOnly = true;
                    Form.Grid.FindColumn("goodsnumber").IsReadOnly = true;
                    Form.Currency.IsEnabled = false;
                    Form.Btype.IsEnabled = false;
                    Form.Denominated.IsEnabled = false;
                    Form.Subsite.IsEnabled = false;//我已经载入了，分支机构不能修改
                }
                XWClientBaseInfoCache.UpdateCache("ptype", "typeid", typeids);
                // These three columns are locked after the loop, so they become read-only even
                // when the popup returned no rows.
                Form.Grid.FindColumn("ktypeid").IsReadOnly = true;
                Form.Grid.FindColumn("cargoid").IsReadOnly = true;
                Form.Grid.FindColumn("itemid").IsReadOnly = true;//仓库也设置与分支机构保持一致
            };
            // Copies the header values gathered above into the popup's page parameters.
            param.CopyTo(popup.PageParams);
            popup.ExecuteModal();//调入销售单

        }

        /// <summary>
        /// 设置税率影响表体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetTax(object sender, EventArgs e)
        {
            // Maps the dropdown value to a rate: 1 gives 16, 2 gives 4, 3 gives 0, and any other
            // integer keeps the default 16. Text that is not a number makes Convert.ToInt32 throw.
            // The rate is written to the data source, the hidden field and the Tax control before
            // the runner applies it to the rows.
            GridCalcRunnerNew runner = new GridCalcRunnerNew(this.Pack);
            IHashObject _data = Form.DataSource as IHashObject;
            string selectValue = ((DropDownEdit)sender).Value.ToString();
            decimal tax = 16;
            switch (Convert.ToInt32(selectValue))
            {
                case 1:
                    tax = 16;
                    break;
                case 2:
                    tax = 4;
                    break;
                case 3:
                    tax = 0;
                    break;
            }
            _data["tax"] = tax;
            Form.hdTax.Value = tax;
            Form.Tax.Value = tax;
            runner._doChangeBillTax(tax);
        }

        /// <summary>
        /// 修改单据税率影响表体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeBillTax(object sender, EventArgs e)
        {
            // The hidden tax copy takes the control's text before the base handler applies the new
            // rate.
            Form.hdTax.Value = Form.Tax.Text;
            base.doChangeBillTax(sender, e);
        }

        public void doRowDeleted(object sender, EventArgs e)
        {
            if ((Form.Grid.SaveData() ?? new ArrayList()).Count == 0) _doRefresh();
        }

        /// <summary>
        /// Cancels deletion under the same rule that hides the "ridel" column.
        /// </summary>
        public void RowDeleteing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (GridDelVisible()) {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Sets mqty = qty / munitrate, or 0 when the rate is 0, and does nothing when munitrate is
        /// blank. A missing qty counts as "0". Example: qty 12 with munitrate 6 gives mqty 2.
        /// </summary>
        public void CalAllMQTY(IHashObject re)
        {
            if (!string.IsNullOrEmpty(re.GetValue<string>("munitrate"))) re["mqty"] = Convert.ToDecimal(re["munitrate"]) == 0 ? 0 : Convert.ToDecimal(re.GetValue<string>("qty", "0")) / Convert.ToDecimal(re["munitrate"]);
        }
        /// <summary>
        /// With no unitid, clears nqty and unitrate. Otherwise, with a non-blank unitrate, restores
        /// it and sets nqty = qty / unitrate, or 0 for a zero rate. Example: qty 10 with unitrate
        /// 2.5 gives 4. A unit with a blank rate leaves the row unchanged.
        /// </summary>
        public void CalAllNQTY(IHashObject re, string unitrate)
        {
            if (string.IsNullOrEmpty(re.GetValue<string>("unitid", "")))
            {
                re["nqty"] = null;
                re["unitrate"] = null;
            }
            else if (!string.IsNullOrEmpty(unitrate))
            {
                re["unitrate"] = unitrate;
                re["nqty"] = Convert.ToDecimal(unitrate) == 0 ? 0 : Convert.ToDecimal(re.GetValue<string>("qty", "0")) / Convert.ToDecimal(unitrate);
            }
        }
        /// <summary>
        /// When the warehouse changes, the row's cargo is set from the first entry the service
        /// returns for that warehouse. A blank warehouse resets it to 0 and an empty name. With no
        /// selected row, a fresh HashObject is filled and written back.
        /// </summary>
        public void doGridStockChangeNew(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((Column)sender).OwningGrid;
            IHashObject _rowData = grid.SelectedRowData ?? new HashObject();
            string ktypeid = _rowData.GetValue<string>("ktypeid", "");
            if (ktypeid == "")
            {
                _rowData["cargoid"] = 0;
                _rowData["cargofullname"] = "";
            }
            else
            {
                var data = Service.GetKtypeCargo(ktypeid)[0] as IHashObject;
                _rowData["cargoid"] = data.GetValue<int>("cargoid", 0);
                _rowData["cargofullname"] = data.GetValue<string>("fullname", string.Empty);
            }
            grid.ModifySelectedRowData(_rowData);
        }

        /// <summary>
        /// After the base handler runs, editing any column other than usercode or fullname is
        /// cancelled until the row has a typeid, so a product must be chosen first.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            DataGrid grid = (DataGrid)sender;
            string field = e.Column.DataField;
            IHashObject rowData = (HashObject)e.RowData ?? new HashObject();
            if (field != "usercode" && field != "fullname" && !rowData.ContainsKey("typeid"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 小数位数问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectionBeforeChangedNew(object sender, System.EventArgs e)
        {
            //使数量和仓库之类的编辑的能够及时进行单位量的计算
            ClientBillUtils.doSelectionBeforeChangedNew(sender, e);
        }

        /// <summary>
        /// Opens the selected row's source bill in a modal page, using the URL, width and height
        /// returned for its mainbilltype. A mainbillnumberid below 1, including the -1 default,
        /// stops with an error. Flags are added only for the yearly-bill text match and for
        /// billtype 192.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            DataGrid grid = Form.Grid;
            IHashObject _rowData = grid.SelectedRowData;
            if (_rowData == null) return;
            UIUtils.CheckError(_rowData.GetValue<int>("mainbillnumberid", 0) < 1, "当前信息无来源单据");
            IHashObject data = CarpaClient.Common.CommonUtils.doReturnVchUrl(_rowData.GetValue<int>("mainbilltype"));
            UIUtils.CheckError(data["url"] == null || string.IsNullOrEmpty(data.GetValue<string>("url",string.Empty)), "原单已不存在，请确认！");
            HashObject dic = new HashObject();
            dic.Add("BillnumberId", _rowData["mainbillnumberid"]);
            dic.Add("showsourcebill", "1");
            dic.Add("ischeck", "1");
            // mainifyearbill defaults to "0" when the row lacks it.
            dic.Add("ifyearbill", _rowData.GetValue<string>("mainifyearbill", "0"));
            if (_rowData.GetValue<string>("ifyearbill") == "期初单据") dic.Add("isini", "1");
            if (_rowData.GetValue<int>("billtype") == 192) dic.Add("IsReadOnly", 1);
            PageManager.ShowModal(data["url"].ToString(), dic,
                Convert.ToDouble(data["width"]), Convert.ToDouble(data["height"]));
        }
        #endregion
    }
}
