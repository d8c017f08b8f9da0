/*
 * Drives a warehouse transfer bill form: the header has an out warehouse (StockOut) and an in
 * warehouse (StockIn), and each grid row has an out side (ktypeid, outcargoid) and an in side
 * (ktypeid2, incargoid). Header warehouse edits and grid warehouse edits go through
 * ChangeGridKtype and the cargo lookups on the service proxy, which write those row fields. When
 * the IsUseCarGo box is checked, the in side is kept as a copy of the out side and StockIn is
 * locked. Imports, cost calculation and the cargo copy work on a clone of the form data and then
 * rebind it as the form's DataSource. Saving runs doSaveCheck, which checks the base rules, then
 * the header, then each row, and stops at the first failure. A hidden hdnGridReadOnly value of "1"
 * switches the form to a read-only view.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Print;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CommonAttribute;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 功能描述: 同价调拨单
    /// </summary>
    public class AllotBillAction : GoodsBillAction<AllotBillForm, AllotBillServiceProxy>
    {
        public AllotBillAction(AllotBillForm form)
            : base(form)
        {
        }

        public AllotBillAction()
        {
        }

        protected override AllotBillForm CreateForm()
        {
            return GamlReader.LoadForm<AllotBillForm>("Vch/AllotBill.gaml");
        }

        /// <summary>
        /// 窗体初始化时候触发事件
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup first, then hides the user-defined fields, matches the cost
            // button to the bill code box, and builds the price handler from
            // SalePriceHandlerFacotry with Pack and GridCalcRunner. StockIn is made read-only when
            // the cargo box is checked or hdnGridReadOnly is "1". In every other case StockIn is
            // made editable again.
            base.Initialize();
            this.SetImportLimit();

            SetPriceButtonUse();

            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, this.GridCalcRunner);
            if (Form.IsUseCarGo.IsChecked || Form.hdnGridReadOnly.Value.ToString() == "1")
            {
                this.Form.StockIn.IsReadOnly = true;
            }
            else
            {
                this.Form.StockIn.IsReadOnly = false;
            }
        }

        /// <summary>
        /// The CaclPrice button is enabled exactly when the BillCode box is, so anything that
        /// disables the bill code also disables cost calculation. doLoadDraft calls this again
        /// after a draft is loaded.
        /// </summary>
        private void SetPriceButtonUse()
        {
            this.Form.CaclPrice.IsEnabled = this.Form.BillCode.IsEnabled;
        }

        /// <summary>
        /// Fills the default values for a new detail row. doImportBill passes an empty row through
        /// here and then combines it with each imported row, so any key added here appears in every
        /// imported row.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["isunittwo"] = 0; //启用辅助单位
            data["unitrate"] = 1; //辅助单位换算单位率
            data["ifserial"] = 0; //是否序列号
            data["serial"] = ""; //序列号
            data["unitone"] = ""; //辅助单位一
            data["unittwo"] = ""; //辅助单位二
            data["inputcostprice"] = 0; //启用输入成本价 

            data["goodsnumberprice"] = -1; //批次成本价

            //预估0成本记录
            data["handzerocost"] = 0;
        }

        /// <summary>
        /// Switches the form between edit mode and read-only mode from the hidden hdnGridReadOnly
        /// flag. Only the exact text "1" means read-only, so an empty value or any other value
        /// keeps the form editable.
        /// </summary>
        public override void _refreshUI()
        {
            String readOnly = this.Form.hdnGridReadOnly.Value.ToString();

            Boolean enable = readOnly != "1";

            // Every control in this list gets the same enabled state. A new header control that
            // must lock together with the bill has to be added here.
            this.BatchEnabled(new IControl[] {
                this.Form.PriceType,
                this.Form.BillDate, 
                this.Form.BillCode, 
                this.Form.Employee, 
                this.Form.Subsite, 
                this.Form.Department, 
                this.Form.StockOut, 
                this.Form.StockIn,
                this.Form.Explain, 
                this.Form.Comment,
                this.Form.ShowHeadDetail,
                this.Form.CaclPrice,
                this.Form.UserCodeOrFullName,
                this.Form.QueryFilter,
                this.Form.QueryPtype,
                this.Form.btnSendMessage,
                this.Form.LoadAuditBill,
                this.Form.LoadDraft,
                this.Form.VaildataDraft,
                this.Form.VaildataSave,
                this.Form.ImportBill,
                this.Form.uf1,
                this.Form.uf2,
                this.Form.uf3,
                this.Form.uf4,
                this.Form.uf5,
                this.Form.IsUseCarGo,
                this.Form.btnImport,
                this.Form.RefreashAccountQty,
                this.Form.warehouseoutday,
                this.Form.linkAddr,
                this.Form.linkMan,
                this.Form.linkTel,
                this.Form.IsNeedTransport,
                this.Form.StockInDeadline,
                this.Form.entryCode
            }, enable);

            // These four settings run opposite to the list above: in read-only mode Close and
            // auditBill are offered, the grid is locked, and LoadAllotApplyBill is hidden.
            this.Form.btnClose.IsEnabled = !enable;
            this.Form.Grid.IsReadOnly = !enable;

            this.Form.auditBill.IsVisible = !enable;
            this.Form.LoadAllotApplyBill.IsVisible = enable;

            // The in-warehouse column follows the cargo checkbox, not the read-only flag, so it
            // stays locked whenever the in and out warehouses are forced to match.
            this.Form.Grid.FindColumn(GridColumnName.ktypeid2.ToString()).IsReadOnly = Form.IsUseCarGo.IsChecked;

            // btnQueryAtype is touched only when SysData.isuseacsystem is set. Otherwise its state
            // is left as it was.
            if (SysData.isuseacsystem)
            {
                this.Form.btnQueryAtype.IsEnabled = enable;
            }

            this.AllotApplyBillControl(enable);
        }


        /// <summary>
        /// 选择电子料盘回调函数
        /// </summary>
        /// <param name="e"></param>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="edit"></param>
        public override void AfterCargoSelector(SelectorSelectedEventArgs e, Galbenia.Windows.Controls.DataGrid grid, IList data, Galbenia.Windows.Controls.XWSelectorEdit edit)
        {
            // Only a pick in the outcargoid column is handled here; any other selector column goes
            // to the base handler. The field name is lowered before the comparison, so a DataField
            // of "OutCargoId" still matches.
            if (edit.DataField.ToLower().Equals(GridColumnName.outcargoid.ToString()))
            {
                if (null == data) return;

                // i counts the picked items. The first item replaces the selected row and each
                // later item becomes a new row, so picking three cargo slots gives the edited row
                // plus two appended rows.
                Int32 i = 0;
                var tdata = this.Form.Grid.SelectedRowData;
                // With no selected row an empty template is used, so the new rows hold only what
                // AfterCargoSelectFillK and the stock query write.
                if (tdata == null)
                {
                    tdata = new HashObject();
                }
                var template = tdata;
                foreach (IHashObject item in data)
                {
                    var newItem = new Carpa.Collections.HashObject();
                    // Each new row starts as a fresh copy of the selected row. Product, qty and
                    // the other columns are therefore repeated on every appended row, and mainly
                    // the cargo and stock fields differ.
                    template.CopyTo(newItem);

                    new BillCargoInfo().AfterCargoSelectFillK(grid, Pack, edit, newItem, item);

                    // The stock query runs only when the grid has an accountqty column. Without
                    // that column the rows get cargo data but no stock figures.
                    if (null != item && grid.FindColumn(GridColumnName.accountqty.ToString()) != null)
                    {
                        var paramObj = new HashObject();
                        paramObj.Add("PTypeID", newItem.GetValue<string>(GridColumnName.typeid.ToString(), ""));
                        paramObj.Add("KTypeID", newItem.GetValue<string>(GridColumnName.ktypeid.ToString(), ""));
                        paramObj.Add("GoodsNumber", newItem.GetValue<string>(GridColumnName.goodsnumber.ToString(), ""));
                        paramObj.Add("ItemID", newItem.GetValue<string>(GridColumnName.itemid.ToString(), "0"));
                        paramObj.Add("producedate", newItem.GetValue<string>("producedate", ""));
                        paramObj.Add("validdate", newItem.GetValue<string>("validdate", ""));

                        // CargoID is sent only when the grid has a cargoid column or an outcargoid
                        // column.
                        if (grid.FindColumn(GridColumnName.cargoid.ToString()) != null || grid.FindColumn(GridColumnName.outcargoid.ToString()) != null)
                        {
                            // For bill types 17 and 21 only outcargoid is used. For other bill
                            // types cargoid wins, then outcargoid, then 0 when neither key exists.
                            if ((int)Pack.BillType == 17 || (int)Pack.BillType == 21)
                            {
                                paramObj.Add("CargoID", newItem.ContainsKey("outcargoid") ? newItem["outcargoid"] : 0);
                            }
                            else
                            {
                                paramObj.Add("CargoID", newItem.ContainsKey("cargoid") ? newItem["cargoid"] : newItem.ContainsKey("outcargoid") ? newItem["outcargoid"] : 0);
                            }
                        }

                        // With SysData.Costing equal to 3 and a bill type outside the three
                        // listed, a cost price is also sent. It is goodsnumberprice when that is
                        // not empty, else goodscostprice, else an empty string.
                        if (SysData.Costing == 3 && !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,144,301"))
                        {
                            paramObj.Add("goodscostprice", newItem.GetValue<string>("goodsnumberprice", "") != "" ? newItem.GetValue<string>("goodsnumberprice") : (newItem.GetValue<string>("goodscostprice", "") != "" ? newItem.GetValue<string>("goodscostprice") : ""));
                        }

                        var ifWxCheck = new Galbenia.Windows.Controls.CheckBox();
                        // If FindControl returns null, the CheckBox created on the line above is
                        // used in its place.
                        ifWxCheck = this.Form.FindControl<Galbenia.Windows.Controls.CheckBox>("IfWx") ?? ifWxCheck;
                        // When IfWx is checked, the request carries ifwx 1 and CargoID is forced
                        // back to 0, which overrides any cargo chosen above.
                        if ((bool)ifWxCheck.Value)
                        {
                            paramObj.Add("ifwx", 1);
                            paramObj["CargoID"] = 0;
                        }

                        ClientBillUtils.GetStockQtyUnitIdParam(paramObj, newItem);

                        /* 判断是否是子母件 */
                        paramObj["isSelectedGoodsNo"] = newItem.GetValue<string>("isSelectedGoodsNo", "0");
                        // This is a synchronous service call for each picked item, so picking many
                        // cargo slots makes that many calls before the grid is updated.
                        Carpa.Collections.IHashObject stockQty = (this.Service as GoodsBillServiceProxy).GetGoodsStocksQTY(paramObj);
                        // A null or empty result leaves the accountqty and unit qty values copied
                        // from the template row. Those values may still describe the row that was
                        // originally selected.
                        if ((null != stockQty) && (stockQty.Count > 0))
                        {
                            newItem[GridColumnName.accountqty.ToString()] = stockQty.GetValue<decimal?>(GridColumnName.accountqty.ToString());

                            newItem[GridColumnName.saleunitqty.ToString()] = stockQty.GetValue<string>("saleunitqty");
                            newItem[GridColumnName.buyunitqty.ToString()] = stockQty.GetValue<string>("buyunitqty");
                            newItem[GridColumnName.stockunitqty.ToString()] = stockQty.GetValue<string>("stockunitqty");

                        }
                    }

                    if (0 == i)
                    {
                        this.Form.Grid.ModifySelectedRowData(newItem);
                    }
                    else
                    {
                        this.Form.Grid.CheckCanAppend();
                        this.Form.Grid.AppendRowData(newItem);
                    }
                    i++;
                }
            }
            else
            {
                base.AfterCargoSelector(e, grid, data, edit);
            }
        }

        /// <summary>
        /// 检查单据表
        /// </summary>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The && chain short-circuits. The header check runs only when the base checks pass,
            // and the row checks run only when the header check passes, so the user sees one
            // message at a time.
            var result = base.doSaveCheck(data)
                    && CheckHead()
                    && CheckDetailsData(data);
            return result;
        }

        /// <summary>
        /// Rejects equal in and out warehouses, compared as the text of the two header edits. The
        /// check applies only when the bill is not in multi-warehouse mode and the cargo box is
        /// unchecked, because in cargo mode equal warehouses are expected. When the alert fires,
        /// CursorControl.CheckControl on the out-warehouse edit decides the return value.
        /// </summary>
        private bool CheckHead()
        {
            var stockout = this.Pack.stockOutEdit;
            var stockin = this.Pack.stockInEdit;
            if (UIUtils.CheckAlert(!this.Pack._IfUseMulKtype && !this.Form.IsUseCarGo.IsChecked && stockin.Value.ToString() == stockout.Value.ToString(), "出货仓库和入货仓库不能相同！"))
            {
                return CursorControl.CheckControl(stockout);
            }
            return true;
        }

        /// <summary>
        /// Walks the rows in order and stops at the first missing value. It checks the product
        /// code, then qty, then the unit rate, and then price and total, but price and total only
        /// when IfUsePrice is on and SysData.Costing is not 3. Each failure reports the row as
        /// __rowIndex + 1, so index 0 shows as row 1, and focuses the matching column.
        /// </summary>
        private bool CheckDetailsData(Bill data)
        {
            var ifUsePrice = Convert.ToBoolean(Form.IfUsePrice.Value);
            for (Int32 i = 0; i < data.details.Count; i++)
            {
                BillDetail item = data.details[i];

                const String msg = "第{0}行商品没有填写{1}！";

                var qtyMsg = String.Format(msg, item.__rowIndex + 1, "数量");
                if (UIUtils.CheckAlert(item.usercode == null, String.Format(msg, item.__rowIndex + 1, "商品"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, item.__rowIndex);
                if (UIUtils.CheckAlert(item.qty == null, qtyMsg)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, item.__rowIndex);

                // A true result from CheckGridNunitRate counts as a failure and moves focus to the
                // Unitrate column of that row.
                if (ClientBillUtils.CheckGridNunitRate(item, 0)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, item.__rowIndex);

                if (ifUsePrice && SysData.Costing != 3)
                {
                    if (UIUtils.CheckAlert(item.price == null, String.Format(msg, item.__rowIndex + 1, "基本单位单价"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, item.__rowIndex);
                    if (UIUtils.CheckAlert(item.total == null, String.Format(msg, item.__rowIndex + 1, "金额"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, item.__rowIndex);

                }
            }
            return true;
        }

        /// <summary>
        /// 出货仓库改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // Handles an out-warehouse change. In cargo mode the in warehouse is first set to the
            // same value in three places: the bound data, its display field and the edit itself.
            // FillInCarGoInfo then copies each row's out side to its in side. Only after that do
            // ChangeGridKtype and the base doKtypeChange apply the new warehouse to the rows.
            // doImport also passes this method to ImportAllotDetails as its callback.
            if (Form.IsUseCarGo.IsChecked)
            {
                Form.DataController.SetValue(Form.StockIn.DataField, Form.StockOut.Value);
                Form.DataController.SetValue((Form.StockIn as SelectorEdit).DisplayField, Form.StockOut.Text);
                Form.StockIn.Value = Form.StockOut.Value;
                FillInCarGoInfo();
            }
            this.ChangeGridKtype((SelectorEdit)sender);
            this.doKtypeChange(sender, e);

        }

        /// <summary>
        /// Works on a clone of the form data and assigns it back as the DataSource, so the whole
        /// form is rebound rather than the grid rows being edited in place. Each row's in side
        /// becomes its out side. A missing outcargoid becomes 0 and missing names become empty
        /// strings.
        /// </summary>
        private void FillInCarGoInfo()
        {
            var billData = this.Form.SaveData().Clone();
            var details = billData["details"] as IList;
            foreach (IHashObject item in details)
            {
                item["ktypeid2"] = item.GetValue<string>("ktypeid", "");
                item["kfullname2"] = item.GetValue<string>("kfullname", "");
                item["incargoid"] = item.GetValue<int>("outcargoid", 0);
                item["cargofullnamein"] = item.GetValue<string>("cargofullnameout", "");
            }
            this.Form.DataSource = billData;
        }
        /// <summary>
        /// 计算成本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCaclPrice(object sender, EventArgs e)
        {
            // Asks the server for the cost prices of all rows at the out warehouse, recalculates
            // each row from its new price, and rebinds the form. It stops with an alert when no
            // out warehouse is chosen, or when the detail list is null or empty.
            var form = Form;

            var data = form.SaveData().Clone();

            // The text currently shown in Comment and Explain is stored under dispComment and
            // dispExplain in the clone that is rebound at the end.
            data["dispComment"] = this.Form.Comment.Text;
            data["dispExplain"] = this.Form.Explain.Text;

            if (UIUtils.CheckAlert(data.GetValue<string>("ktypeidout") == "", "请选择出库仓库！")) return;
            if (UIUtils.CheckAlert(data["details"] == null || (data["details"] as IList).Count == 0, "请选择商品！")) return;

            // The returned list replaces the whole detail list, so row order and content come from
            // the service. Each row then gets PriceChange from its own new GridCalcRunnerNew.
            IList details = (Service as AllotBillServiceProxy).GetCostPrice(data.GetValue<string>("ktypeidout"), data["details"] as IList);
            data["details"] = details;
            foreach (IHashObject item in (data["details"] as IList))
            {
                new GridCalcRunnerNew(Pack).PriceChange(item);
            }

            form.DataSource = data;
        }

        /// <summary>
        /// 选择商品调用物价计算方法
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fill runs first, so ComputePtypePrice receives rowData with the product
            // data already written into it.
            base._doPtypeSelectorFillData(rowData, selectedData);

            ComputePtypePrice(rowData, selectedData);
        }

        /// <summary>
        /// 返回打印数据
        /// </summary>
        /// <param name="stockIn"></param>
        /// <returns></returns>
        public override IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return this.Service.GetStockPrintInfo(stockIn);
        }

        /// <summary>
        /// 导入单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // Takes a clone of the form data and opens the import dialog. On Ok, the chosen rows
            // are added to the clone's details and the clone is rebound, so the form is left
            // unchanged if Ok never fires.
            var bill = this.Form.SaveData(true).Clone();
            IList billDetails = bill["details"] as IList;

            var action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            // billcount passes the number of rows already on the bill to the dialog.
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value; //分支机构专用
            action.PageParams["db"] = "1";
            action.PageParams["issale"] = "2";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                //清除出货仓库和入货仓库显示的名称，因为转入的数据仓库可能与显示的不一致
                bill["ktypeidin"] = null;
                bill["kfullnamein"] = null;
                bill["ktypeidout"] = null;
                bill["kfullnameout"] = null;

                // Both grid warehouse updates use the header edits as they are at this point. The
                // header warehouse fields are cleared only in the cloned bill.
                ChangeGridKtype(Form.StockIn);
                ChangeGridKtype(Form.StockOut);

                IHashObject parameter = action.Form.SaveData();
                var details = (IList)parameter["SelectedItems1"];
                
                // Every item in SelectedItems1 overwrites the bill's explain, so with several
                // items the explain of the last one is kept.
                for (int i = 0, count = details.Count; i < count; i++)
                {
                    var item = (Carpa.Collections.HashObject)details[i];
                    bill["explain"] = item["explain"];
                    /*导入控制外币开关，不控制则清空外币信息*/
                    AllowCurrenyTrac(item);
                }

                details = (IList)parameter["SelectedItems"];
                for (int i = 0, count = details.Count; i < count; i++)
                {
                    IHashObject item = (Carpa.Collections.HashObject)details[i];
                    // Each selected row is first converted by doImportBillRowData and then
                    // combined with a freshly defaulted row from _initDetailData.
                    item = new StatUtils().doImportBillRowData(item);

                    var rowData = new HashObject();
                    this._initDetailData(rowData);

                    var row = StringHelper.CombineHash(rowData, item);
                    // Unless IfUsePAllotCostPrice is "2", any imported price and total are set to
                    // null and PriceChange runs on the row. PriceChange then runs again below in
                    // every case, followed by SetAssistantUnit.
                    if (UserConfig.IfUsePAllotCostPrice != "2")
                    {
                        if (row.ContainsKey("price")) row["price"] = null;
                        if (row.ContainsKey("total")) row["total"] = null;
                        new GridCalcRunnerNew(this.Pack).PriceChange(row);
                    }
                    new GridCalcRunnerNew(this.Pack).PriceChange(row);
                    this.GridCalcRunner.SetAssistantUnit(row);

                    // Builds a readable unit relation: for example, munit box, munitrate 12 and
                    // unit pcs give "1 box = 12 pcs". The format drops trailing zeros, so 12.5000
                    // shows as 12.5, and a missing rate counts as 1.
                    row["conversionrelationship"] = string.Format(
                  "1 {0} = {1} {2}",
                  row.GetValue<string>("munit", ""),
                  row.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                  row.GetValue<string>("unit", ""));


                    // nocostlimit is set only when the cost price limit is off and the dialog did
                    // not report noprice. A missing noprice counts as false.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !parameter.GetValue<Boolean>("noprice", false))
                    {
                        row[GridColumnName.nocostlimit.ToString()] = true;
                    }
                    // Imported rows are appended after the rows that were already on the bill.
                    billDetails.Add(row);
                }
                // Outside multi-warehouse mode, every row, both existing and imported, has its
                // warehouse and cargo fields set to null. Only keys that already exist are
                // changed, and missing keys are not added.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        var item = (IHashObject)billDetails[i];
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

                // This test uses isMulKtype, not Pack._IfUseMulKtype as the block above does. When
                // it is false, the account qty values are cleared through StatUtils.
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }

                bill["details"] = billDetails;
                // Rebinding the clone makes the appended rows visible. In cargo mode the in
                // warehouse is then mirrored from the out warehouse in the same way
                // doKtypeChangeNew does it.
                Form.DataSource = bill;
                if (Form.IsUseCarGo.IsChecked)
                {

                    Form.DataController.SetValue(Form.StockIn.DataField, Form.StockOut.Value);
                    Form.DataController.SetValue((Form.StockIn as SelectorEdit).DisplayField, Form.StockOut.Text);
                    Form.StockIn.Value = Form.StockOut.Value;
                    FillInCarGoInfo();
                }
                //处理单据编号问题
                this.Service.IfReGetBillCode((int)this.Pack.BillType, "仓库编号", result =>
                {
                    // The bill code check reports through a callback. Only a true result asks
                    // ButtonClickRunner for a new code with "GET".
                    if (result)
                    {
                        this.ButtonClickRunner.doGetNewBillCode("GET");
                    }
                });
                // Account qty is then refreshed from the out-warehouse edit, prices are refreshed
                // on the grid, and the bill is marked as modified.
                this.doChangeAccountQty(Form.StockOut);
                this.RefreshPrice(Form.Grid);

                this._modified = true;
            };
        }

        /// <summary>
        /// 入货仓库改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAllotStockInChange(object sender, EventArgs e)
        {
            // Handles an in-warehouse change. ChangeGridKtype first writes the new warehouse and
            // its cargo into every row. When UserConfig.mngcargospace is set the method stops
            // there. Otherwise, if the grid has rows, the server is asked for cargo spaces for
            // those rows in the new warehouse, and the grid is rebuilt from the returned list in
            // the callback.
            var newktypeid = ((SelectorEdit)sender).Value.ToString();
            this.ChangeGridKtype((SelectorEdit)sender);
            if (UserConfig.mngcargospace) return;

            var grid = Pack.Grid;
            IList rows = grid.SaveData();
            if (rows.Count > 0)
            {
                this.Service.StockInChangeQueryCargoSpace(rows, newktypeid, resultList =>
                {
                    grid.DataSource = resultList;
                });
            }
        }

        public void doBtnExplain(object sender, EventArgs e)
        {
            // Acts only when btnExplain is both visible and enabled, so a hidden or disabled
            // button also blocks this shortcut.
            if (this.Form.btnExplain.IsVisible && this.Form.btnExplain.IsEnabled)
            {
                new StatUtils().doBtnExplain();
            }
        }

        public void doPjtm(object sender, EventArgs e)
        {
        }

        public void doAuditBill(object sender, EventArgs e)
        {
            // Forwards to VaildataSave only when that button is both enabled and visible, and
            // calls DoClick on it.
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
            // Only IsEnabled is checked here, unlike doAuditBill, which also needs the button to
            // be visible.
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
            // Runs the stock qty lookup only while StockQtyInTime is visible.
            if (this.Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }
        }

        public void doLoadDraftBill(object sender, EventArgs e)
        {
            // Only visibility is checked, so a LoadDraft button that is visible but disabled still
            // gets DoClick.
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
            // Opens the header detail only when ShowHeadDetail is both visible and enabled.
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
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
            if (this.Form.PriceType.IsVisible && this.Form.PriceType.IsEnabled)
            {
                this.Form.PriceType.Focus();
            }
        }

        public void doDrdjmx(object sender, EventArgs e)
        {
            // Applies the same rules as the ImportBill button, which must be visible and enabled,
            // before running doImportBill.
            if (this.Form.ImportBill.IsVisible && this.Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }

        /// <summary>
        /// 导入Excel明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            string priceField = string.Empty;
            // A price field is chosen only while PriceType is visible; otherwise an empty field
            // name is passed. doKtypeChangeNew is given as the callback.
            if (this.Form.PriceType.IsVisible)
            {
                priceField = GetPricetype(this.Form.PriceType.Value);
            }
            ImportAllotDetails("17", "同价调拨单模版.xml", priceField, doKtypeChangeNew);
        }

        public string GetPriceName(int id)
        {
            // Maps a price id to a field name. Any id below 11, including 0 and negative ids,
            // becomes presaleprice plus the id, so 3 gives presaleprice3. Ids 11 to 13 have fixed
            // names, and anything above 13, such as 14, gives curmsaleprice2.
            if (id < 11) return "presaleprice" + id.ToString();
            else if (id == 11) return "retailprice";
            else if (id == 12) return "topsaleprice";
            else if (id == 13) return "lowsaleprice";
            else return "curmsaleprice2";
        }

        public string GetPricetype(object d)
        {
            string priceField = "";
            // Convert.ToInt32 turns null into 0 and throws on text that is not a number. Values 1
            // to 5 give PreBuyPrice plus the number, so 3 gives PreBuyPrice3. Values 6 and 7 have
            // fixed names, and any other value, 0 included, returns an empty string.
            int priceType = Convert.ToInt32(d);
            if (priceType >= 1 && priceType <= 5)
            {
                priceField = "PreBuyPrice" + priceType;
            }
            else
            {
                switch (priceType)
                {
                    case 6:
                        priceField = "TopBuyPrice";
                        break;
                    case 7:
                        priceField = "retailprice";
                        break;
                }
            }
            return priceField;
        }

        private void SetImportLimit()
        {
            // Hides the five user-defined fields uf1 to uf5 when SysData.IfMoveBillUserDefined is
            // off. When it is on, their visibility is left unchanged.
            if (!SysData.IfMoveBillUserDefined)
            {
                this.Form.uf1.IsVisible = false;
                this.Form.uf2.IsVisible = false;
                this.Form.uf3.IsVisible = false;
                this.Form.uf4.IsVisible = false;
                this.Form.uf5.IsVisible = false;
            }
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Returns at once unless btnUpFile is visible and enabled. The dialog gets the
            // read-only flag, the bill type, the bill number id and the pack's BillGuid, and
            // billindextype is always 0 here.
            if (!this.Form.btnUpFile.IsVisible || !this.Form.btnUpFile.IsEnabled) return;

            IHashObject param = new HashObject();
            param["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = this.Form.BillType.Value;
            param["billindextype"] = 0;
            param["billnumberid"] = this.Form.BillNumberId.Value;
            param["guid"] = Pack.BillGuid;

            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // After Ok the attachment popup is cleared first. Only when the dialog reports a
                // count above 0 is the form marked as changed and the popup rebuilt.
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, (BillState)7);
                }
            };
        }

        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            // The base stock change runs first for every edit, and an empty or null new value
            // stops the method here. In cargo mode the selected row's in warehouse is then copied
            // from its out warehouse, and its cargo is refilled before the row is written back.
            doGridStockChange(sender, e);
            if ((e.Value ?? "").ToString() == "") return;
            if (this.Form.IsUseCarGo.IsChecked)
            {
                var rowData = this.Form.Grid.SelectedRowData;
                rowData["ktypeid2"] = rowData.GetValue<string>("ktypeid");
                rowData["kfullname2"] = rowData.GetValue<string>("kfullname");
                _InitFillCargoKidByChange(rowData, rowData);
                this.Form.Grid.ModifySelectedRowData(rowData);
            }
        }

        /// <summary>
        /// Writes one header warehouse into every grid row, chosen by the edit's name: stockin sets
        /// the in side, stockout sets the out side, and any other name changes neither side. Each
        /// side also gets the warehouse's cargo from GetRowInCargoSpace. A null result sets the
        /// cargo id and name to null, unlike doGridInStockChange, which writes 0 and an empty name.
        /// </summary>
        public override void ChangeGridKtype(SelectorEdit sender)
        {
            String newktypeid = sender.Value.ToString();
            String newktypename = ((String)(sender.Text)).ToString();
            var edit = sender.Name.ToLower();
            var grid = this.Pack.Grid;
            for (var i = 0; i < grid.RecordCount; i++)
            {
                var rowData = grid.GetRowData(i);
                if (null == rowData)
                {
                    continue;
                }
                if (edit == "stockin")//入仓库改变
                {
                    rowData[GridColumnName.ktypeid2.ToString()] = newktypeid;
                    rowData[GridColumnName.kfullname2.ToString()] = newktypename;
                    var paramObj = Service.GetRowInCargoSpace(newktypeid);
                    if (null != paramObj)
                    {
                        rowData[GridColumnName.incargoid.ToString()] = paramObj.GetValue<int>("cargoid", 0);
                        rowData[GridColumnName.cargofullnamein.ToString()] = paramObj.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        rowData[GridColumnName.incargoid.ToString()] = null;
                        rowData[GridColumnName.cargofullnamein.ToString()] = null;
                    }
                }
                if (edit == "stockout")//出仓库改变
                {
                    rowData[GridColumnName.ktypeid.ToString()] = newktypeid;
                    rowData[GridColumnName.kfullname.ToString()] = newktypename;
                    var paramObj = Service.GetRowInCargoSpace(newktypeid);
                    if (null != paramObj)
                    {
                        rowData[GridColumnName.outcargoid.ToString()] = paramObj.GetValue<int>("cargoid", 0);
                        rowData[GridColumnName.cargofullnameout.ToString()] = paramObj.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        rowData[GridColumnName.outcargoid.ToString()] = null;
                        rowData[GridColumnName.cargofullnameout.ToString()] = null;
                    }
                }
                // In cargo mode the in side is then overwritten from the row's out side, whichever
                // edit fired, while its cargo is still looked up with newktypeid. One row can
                // therefore cost up to two synchronous service calls.
                if (Form.IsUseCarGo.IsChecked)
                {
                    rowData[GridColumnName.ktypeid2.ToString()] = rowData.GetValue<string>(GridColumnName.ktypeid.ToString(), "");
                    rowData[GridColumnName.kfullname2.ToString()] = rowData.GetValue<string>(GridColumnName.kfullname.ToString(), "");
                    var paramObj = Service.GetRowInCargoSpace(newktypeid);
                    if (null != paramObj)
                    {
                        rowData[GridColumnName.incargoid.ToString()] = paramObj.GetValue<int>("cargoid", 0);
                        rowData[GridColumnName.cargofullnamein.ToString()] = paramObj.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        rowData[GridColumnName.incargoid.ToString()] = null;
                        rowData[GridColumnName.cargofullnamein.ToString()] = null;
                    }
                    _InitFillCargoKidByChange(rowData, rowData);
                }
                // Null rows are skipped above, and every other row is written back even when
                // neither side changed.
                grid.ModifyRowData(i, rowData, true);
            }
        }

        /// <summary>
        /// 货位信息改变时事件
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="e"></param>
        public override void doGridStockChangeToCargo(Galbenia.Windows.Controls.DataGrid grid, IHashObject row, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Fills the cargo for a row after a warehouse cell is edited. A change in the ktypeid
            // column reads the out warehouse, and a change in any other column reads ktypeid2.
            // When the pack has neither a stockEdit nor a stockOutEdit, nothing is changed.
            var dataField = e.Column.DataField; //列
            var ktypeId = dataField == GridColumnName.ktypeid.ToString() ? row.GetValue<string>(GridColumnName.ktypeid.ToString(), "") : row.GetValue<string>(GridColumnName.ktypeid2.ToString(), "");
            var inEdit = Pack.stockEdit ?? Pack.stockOutEdit;

            if (null == inEdit) return;

            // Outside multi-warehouse mode an empty cell falls back to the header value, which is
            // stockEdit's value or stockOutEdit's value when there is no stockEdit.
            if (string.IsNullOrEmpty(ktypeId) && !isMulKtype)
            {
                ktypeId = null == inEdit.Value ? "" : inEdit.Value.ToString(); //当前单据默认表头出入货仓库机构
            }
            // A value that is still empty means no warehouse. Only the cargo of the edited side is
            // then reset to 0 with an empty name.
            if (string.IsNullOrEmpty(ktypeId))
            {
                if (dataField == GridColumnName.ktypeid.ToString())
                {
                    row[GridColumnName.outcargoid.ToString()] = 0;
                    row[GridColumnName.cargofullnameout.ToString()] = "";
                }
                else if (dataField == GridColumnName.ktypeid2.ToString())
                {
                    row[GridColumnName.incargoid.ToString()] = 0;
                    row[GridColumnName.cargofullnamein.ToString()] = "";
                }
                return;
            }

            // Only the first entry returned by GetKtypeCargo is used.
            var ktypeObj = (Service.GetKtypeCargo(ktypeId)[0]) as Carpa.Collections.IHashObject;
            if (dataField == GridColumnName.ktypeid.ToString())
            {
                row[GridColumnName.outcargoid.ToString()] = ktypeObj.GetValue<int>("cargoid", 0);
                row[GridColumnName.cargofullnameout.ToString()] = ktypeObj.GetValue<string>("fullname", string.Empty);
            }
            else if (dataField == GridColumnName.ktypeid2.ToString())
            {
                row[GridColumnName.incargoid.ToString()] = ktypeObj.GetValue<int>("cargoid", 0);
                row[GridColumnName.cargofullnamein.ToString()] = ktypeObj.GetValue<string>("fullname", string.Empty);
            }

            // In cargo mode the in side is set from this warehouse and its cargo whichever column
            // changed, and kfullname2 is copied from kfullname.
            if (this.Form.IsUseCarGo.IsChecked)
            {
                row[GridColumnName.ktypeid2.ToString()] = ktypeId;
                row[GridColumnName.kfullname2.ToString()] = row.GetValue<string>("kfullname", "");
                row[GridColumnName.incargoid.ToString()] = ktypeObj.GetValue<int>("cargoid", 0);
                row[GridColumnName.cargofullnamein.ToString()] = ktypeObj.GetValue<string>("fullname", string.Empty);

            }
        }

        public override void _FillRowKinfo(IHashObject rowData)
        {
            FillKToTowGrid(Pack, rowData);
        }

        /// <summary>
        /// 是否同仓调货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doIsUseCarGo(object sender, EventArgs e)
        {
            // Checking the box locks StockIn, copies StockOut's text and value into it, and aligns
            // the rows through ModifyInKtype. Unchecking the box only unlocks StockIn and leaves
            // every row's in side as it is. In both cases the ktypeid2 column lock follows the
            // box.
            if (this.Form.IsUseCarGo.IsChecked)
            {
                this.Form.StockIn.IsReadOnly = true;
                this.Form.DataController.SetValue((this.Form.StockIn as SelectorEdit).DisplayField, this.Form.StockOut.Text);
                this.Form.StockIn.Value = this.Form.StockOut.Value;
                ModifyInKtype();
            }
            else
            {
                this.Form.StockIn.IsReadOnly = false;
            }
            this.Form.Grid.FindColumn(GridColumnName.ktypeid2.ToString()).IsReadOnly = this.Form.IsUseCarGo.IsChecked;
        }

        /// <summary>
        /// Rows with an empty ktypeid, or whose ktypeid2 already equals it, are left alone. Every
        /// other row takes ktypeid and kfullname as its in side and gets an empty in cargo. The
        /// grid is rebound only when it has rows.
        /// </summary>
        private void ModifyInKtype()
        {
            var grid = Pack.Grid;
            IList rows = grid.SaveData();
            if (rows.Count > 0)
            {
                foreach (IHashObject row in rows)
                {
                    if (!string.IsNullOrEmpty(row.GetValue<string>("ktypeid", "")))
                    {
                        if (row.GetValue<string>("ktypeid", "") == row.GetValue<string>("ktypeid2", ""))
                        {
                            continue;
                        }
                        row["ktypeid2"] = row["ktypeid"];
                        row["kfullname2"] = row["kfullname"];
                        row["incargoid"] = "";
                        row["cargofullnamein"] = "";
                    }
                }
                grid.DataSource = rows;
            }
        }

        /// <summary>
        /// 币种改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, EventArgs e)
        {
            // oldRate is read before the rate box is overwritten from the selected currency's
            // rate, and a null selection leaves the rate as it was. A row is recalculated only
            // when it has a curmsaleprice and both the old and the new rate are non-empty, so
            // switching away from an empty rate changes no prices. Each recalculated row is
            // written back and selected in turn, which leaves the last recalculated row selected.
            SetCurrencyIsSelect();
            string oldRate = this.Form.ExchangeRate.Text;
            IHashObject currency = (IHashObject)this.Form.Currency.SelectedItem;
            if (currency != null)
            {
                this.Form.ExchangeRate.Text = currency["rate"].ToString().Trim();
            }
            IList rows = this.Form.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject rowData = (HashObject)rows[i];
                if (rowData == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("curmsaleprice")) && !string.IsNullOrEmpty(oldRate) && !string.IsNullOrEmpty(this.Form.ExchangeRate.Text))
                {
                    this.GridCalcRunner.CurmSalePriceChange(rowData);
                    this.Form.Grid.ModifyRowData(i, rowData, true);
                    this.Form.Grid.SetSelectedRowIndex(i, false);
                }
            }
        }

        /// <summary>
        /// 表格入货仓库改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Works on the selected row rather than on e.RowIndex, and writes it back with
            // ModifySelectedRowData.
            var rowData = this.Form.Grid.SelectedRowData;
            // An empty or null warehouse, or one with no cargo returned, clears the in-cargo.
            if (string.IsNullOrEmpty((e.Value ?? "").ToString()))
            {
                rowData["incargoid"] = 0;
                rowData["cargofullnamein"] = "";
            }
            else
            {
                var cargo = Service.GetRowInCargoSpace(e.Value.ToString());
                rowData["incargoid"] = cargo == null ? 0 : cargo.GetValue<int>("cargoid", 0);
                rowData["cargofullnamein"] = cargo == null ? "" : cargo.GetValue<string>("fullname", "");
            }
            this.Form.Grid.ModifySelectedRowData(rowData);
        }

        public override void _doRefresh()
        {
            // Only reapplies the ktypeid2 column lock from the cargo checkbox, as _refreshUI and
            // doIsUseCarGo also do.
            this.Form.Grid.FindColumn(GridColumnName.ktypeid2.ToString()).IsReadOnly = this.Form.IsUseCarGo.IsChecked;
        }

        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            base.doQtyChange(sender, e);
        }

        /// <summary>
        /// 当数量改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {

            // Uses the selected row of the column's owning grid, and a null row stops the method
            // here. Each step uses its own new GridCalcRunnerNew, and the row is written back only
            // after both steps have run.
            var grid = ((Column)sender).OwningGrid;
            var index = grid.SelectedRowIndex;
            var dr = grid.GetRowData(index);
            if (null == dr) return;
            new CarpaClient.Vch.GridCalcRunnerNew(this.Pack)._calcQty(dr); //计算小数点
            new CarpaClient.Vch.GridCalcRunnerNew(this.Pack).QtyChange(dr);//计算一些关系列值
            grid.ModifyRowData(index, dr, true);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            this.Service.getLoadedData(() =>
            {
            });
        }

        /// <summary>
        /// 初始化报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInitReportDetailListSelf(object sender, ReportInitDetailListEventArgs e)
        {
            // The common print list setup always runs. The price rebuild below runs only when
            // SysData.Costing is 0, BillNumberId is not -1 and the bill is not a draft; a null
            // BillNumberId is treated the same as -1.
            this.PrintRunner.doInitReportDetailList(sender, e);

            if (SysData.Costing != 0) return;
            if ((Form.BillNumberId.Value ?? "-1").ToString() == "-1" || Convert.ToBoolean(Form.Draft.Value)) return;

            var lists = e.List;
            if (lists == null)
            {
                // A null list is replaced by an empty HashObjectList, so e.List is not null once
                // this method finishes.
                lists = new HashObjectList();
            }
            for (int i = 0; i < lists.Count; i++)
            {
                var item = lists[i] as IHashObject;
                // Print price is rebuilt from stored total and qty, rounded to 4 places, e.g.
                // total 10 over qty 3 gives 3.3333. A missing qty counts as 1; a row with a stored
                // qty of 0 keeps its price.
                if (item.GetValue<decimal>("qty", 1) != 0)
                    item["price"] = Math.roundTo(item.GetValue<decimal>("total", 0) / item.GetValue<decimal>("qty", 1), 4);
                lists[i] = item;
            }
            e.List = lists;
        }

        internal void doLoadDraft(object sender, EventArgs e)
        {
            // After the base draft load, the cost button is synced again with the bill code box.
            base.doLoadDraft(sender, e);
            SetPriceButtonUse();
        }
        /// <summary>
        /// 将单据绑定到界面
        /// </summary>
        /// <param name="billInfo">单据信息</param>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // After a draft is bound, the allot apply bill controls are set with true regardless
            // of hdnGridReadOnly, unlike _refreshUI, which passes its enable flag.
            base.BindDraftBillComplete(billInfo);
            this.AllotApplyBillControl(true);
        }

        /// <summary>
        /// 货位需要改变的字段
        /// </summary>
        /// <param name="e"></param>
        public void DoCargoInfoChange(object sender, ColumnChangeEventArgs e)
        {
            // After the base cargo update, the row at e.RowIndex copies its out cargo into cargoid
            // and cargofullname. A missing out value becomes null in those fields.
            doCargoInfoChange(sender, e);

            var rowData = Form.Grid.FindRowData(e.RowIndex);
            rowData[GridColumnName.cargoid.ToString()] = rowData.GetValue<string>(GridColumnName.outcargoid.ToString(), null);
            rowData[GridColumnName.cargofullname.ToString()] = rowData.GetValue<string>(GridColumnName.cargofullnameout.ToString(), null);
        }
    }
}
