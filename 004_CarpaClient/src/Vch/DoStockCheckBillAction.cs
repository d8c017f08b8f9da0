/*
 * Drives the stock-count bill form: it builds the form, sets the default subsite and warehouse,
 * fills grid rows from the product and serial pickers, recomputes count differences as cells
 * change, fetches book quantities from the service, checks the bill before saving, imports rows,
 * and switches between product counting and serial counting. Almost every quantity lookup passes
 * the StockQtyEndDate cutoff and a serial-mode flag taken from the hidden stockCheckWay value.
 * That flag is true for any value other than null, empty or "0". The product-picker fill, the
 * refresh paths and the per-cell change handlers set isRefreshQty and store the cutoff in
 * oldStockEndDate. doStockEndDateChange clears the flag, and doVaildata restores the stored date
 * when no fetch followed the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CarpaClient.Common;
using CarpaServer.Vch.Proxy;

using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Utils;
using System.Linq;
using CarpaClient.ImportOCX;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch {
	/// <summary>
	/// 库存盘点单页面处理
	/// </summary>
    public class DoStockCheckBillAction : GoodsBillAction<DoStockCheckBillForm, DoStockCheckBillServiceProxy> {

        public DoStockCheckBillAction(DoStockCheckBillForm form) : base(form) {
        }

        public DoStockCheckBillAction() {
        }

        protected override DoStockCheckBillForm CreateForm() {
            // The form is built from the markup layout at the given relative path instead of being
            // constructed in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DoStockCheckBillForm>("Vch/DoStockCheckBill.gaml");
        }

        #region IQuility成员

        /// <summary>
        /// Runs the base set-up first. It then writes the default subsite and warehouse
        /// (SetStockDefaultValue raises Change on both editors, so their handlers fire here) and
        /// then settles cargo-column visibility, which reads the IfWx checkbox.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            SetStockDefaultValue();
            VisibleCargoId();//不启用货位时，实时盘点录入界面取消货位列显示
            //导入按钮
            Form.btnImport.IsVisible = Limit.LIMIT_STOCKCHECK_EXPORTIN;

            //序列号盘点
            XWSelectorColumn serialcheckcolumn = (XWSelectorColumn)Form.Grid.Columns["stockcheckserial"];
            ((SerialStockCheckColumnSelector)serialcheckcolumn.Selector).Pack = Pack;
            ((SerialStockCheckColumnSelector)serialcheckcolumn.Selector).grid = Form.Grid;
            ((SerialStockCheckColumnSelector)serialcheckcolumn.Selector).AfterSerialRunner = new AfterSerialRunner(AfterSerialRunner___);
            ((SerialStockCheckColumnSelector)serialcheckcolumn.Selector).ToRowData = new RowDataConverter(ToRowData);
            ((SerialStockCheckColumnSelector)serialcheckcolumn.Selector).refaccount = new Common.RefAccount(DoRefreashAccountQty);


            // The serial-count start-up needs an isSerialCheck page parameter that is present,
            // non-null, non-empty and converts to true. In that case SerialCheckControl(null)
            // relabels Form.StockCheckWay itself and hides MergeQty. Otherwise MergeQty follows
            // the same Costing rule that StockCheckWayClick uses when it returns to product
            // counting, so the two places must agree.
            if (PageParams.ContainsKey("isSerialCheck") && PageParams["isSerialCheck"] != null && PageParams["isSerialCheck"] != "" && Convert.ToBoolean(PageParams["isSerialCheck"]) == true)
            {
                SerialCheckControl(null);
            }
            else
            {
                // MergeQty is shown only when SysData.Costing is exactly 0. Any other costing
                // value hides it, and doImport then never merges, because it merges only when
                // MergeQty is visible and checked.
                if (SysData.Costing == 0)
                {
                    this.Form.MergeQty.IsVisible = true;
                }
                else {
                    this.Form.MergeQty.IsVisible = false;
                }
            }
        }

        //盘点退出编辑时,加载数据
        protected override void _ToRowDataEnd(ref HashObject rowData, IHashObject selectedData) {
            // The three auxiliary name and rate pairs are copied onto the row first. The
            // assistant-unit text for book, counted and difference quantities is then built from
            // the row just filled. A missing quantity counts as 0, so a row with no stockqty still
            // gets a stockcauqty string.
            rowData["auxfullname1"] = selectedData.GetValue<string>("auxfullname1");
            rowData["auxfullname2"] = selectedData.GetValue<string>("auxfullname2");
            rowData["auxfullname3"] = selectedData.GetValue<string>("auxfullname3");
            rowData["auxrate1"] = selectedData.GetValue<string>("auxrate1");
            rowData["auxrate2"] = selectedData.GetValue<string>("auxrate2");
            rowData["auxrate3"] = selectedData.GetValue<string>("auxrate3");
            rowData["stockcauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("stockqty", 0), rowData);
            rowData["cauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("qty", 0), rowData);
            rowData["countcauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("countqty", 0), rowData);
        }

        /// <summary>
        /// A new row starts with qty null rather than 0, so CheckDetails reports it as uncounted if
        /// it is left blank. goodsnumberprice -1 is below the "&gt;= 0" test used by
        /// SetGoodsNumberReadOnly and DoSelectGoodsNumberDouble, so the batch columns stay editable
        /// until a serial pick stores a real cost price there.
        /// </summary>
        protected override void _initDetailData(IHashObject rowData) {
            //初始化数量为空
            rowData["qty"] = null;
            rowData["goodsnumberprice"] = -1;
        }

        /// <summary>
        /// 商品选择器填充数据
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // This check runs only when the server context flag IfUseEntryCodeEXT converts to
            // true. A null flag converts to false. The check rejects a picked item that carries a
            // ktypeidentry and whose stid differs from its stockunitid, so an entry code of
            // another unit cannot be counted.
            if(Convert.ToBoolean(ServerContext["IfUseEntryCodeEXT"]))
                UIUtils.CheckError(!String.IsNullOrEmpty(selectedData.GetValue<string>("ktypeidentry")) && selectedData.GetValue<string>("stid", "") != selectedData.GetValue<string>("stockunitid", ""), "库存盘点单中的单位必须为商品默认库存单位！");
            // Cargo is cleared before the entry-code helpers run, so a cargo left by a previously
            // chosen product cannot survive. The helpers can then set warehouse and cargo from the
            // picked entry code.
            rowData["cargoid"] = "";
            rowData["cargofullname"] = "";
            BillCargoInfo.EntryCodeToK(this.Pack, selectedData, rowData);
            BillCargoInfo.EntryCodeToCargo(this.Pack, currentGrid, selectedData, rowData);
            rowData["validdays"] = selectedData.GetValue<int>("validdays");
            rowData["usefullifeday"] = selectedData.GetValue<int>("usefullifeday");
            rowData["unitstype"] = selectedData.GetValue<int>("unitstype", 0); //商品组单位类型
            // The floating unit is kept only when UserConfig.DoubleUnit is on. A null nunit later
            // blanks stocknqty, makes doCheckQtyChange skip the nqty columns and exempts the row
            // from the nqty checks in CheckDetails.
            rowData["nunit"] = UserConfig.DoubleUnit ? selectedData.GetValue<string>("nunit", string.Empty) : null;//账面浮动单位
            rowData["buyunitname"] = selectedData.GetValue<string>("buyunitname", string.Empty);
            rowData["unitrate"] = selectedData.GetValue<decimal>("unitrate", 0);
            rowData["unit"] = selectedData.GetValue<string>("unit", string.Empty);
            // rate and the three per-purpose unit rates default to 1 when the picked item lacks
            // them, so later multiplications and divisions by these rates keep the quantity
            // unchanged instead of zeroing it.
            rowData["rate"] = selectedData.GetValue<decimal>("rate", 1.0m);
            rowData["unitid"] = selectedData.GetValue<string>("unitid", string.Empty);
            rowData["nunitid"] = selectedData.GetValue<string>("nunitid", string.Empty);
            rowData["saleunitid"] = selectedData.GetValue<string>("saleunitid", string.Empty);
            rowData["saleunitname"] = selectedData.GetValue<string>("saleunitname", string.Empty);
            rowData["salemunitrate"] = selectedData.GetValue<decimal>("salemunitrate", 1);
            rowData["buyunitid"] = selectedData.GetValue<string>("buyunitid", string.Empty);
            rowData["buymunitrate"] = selectedData.GetValue<decimal>("buymunitrate", 1);
            rowData["stockunitid"] = selectedData.GetValue<string>("stockunitid", string.Empty);
            rowData["stockunitname"] = selectedData.GetValue<string>("stockunitname", string.Empty);
            rowData["stockmunitrate"] = selectedData.GetValue<decimal>("stockmunitrate", 1);
            rowData["ifusegoodsnum"] = selectedData.GetValue<int>("ifusegoodsnum", 0);
            rowData["typeid"] = selectedData["typeid"];
            rowData["fullname"] = selectedData["fullname"];
            rowData["usercode"] = selectedData["usercode"];
            rowData["customercode"] = selectedData["customercode"];
            rowData["entrycode"] = selectedData["entrycode"];
            rowData["stockmunitcode"] = selectedData.GetValue<string>("stockmunitcode", string.Empty);
            rowData["standard"] = selectedData["standard"];
            rowData["type"] = selectedData["type"];
            rowData["area"] = selectedData["area"];
            rowData["customitemid"] = selectedData.GetValue<string>("customitemid");
            rowData["customitemfrom"] = selectedData.GetValue<string>("customitemfrom");
            rowData["customitemname"] = selectedData.GetValue<string>("customitemname");
            rowData["customitemrefid"] = selectedData.GetValue<string>("customitemrefid");
            rowData["qtystockmunitrate"] = selectedData.GetValue<string>("qtystockmunitrate");
            rowData["ifserial"] = selectedData.GetValue<string>("ifserial");

            //使用货位且未带出货位时取默认货位
            if (string.IsNullOrEmpty(rowData.GetValue<string>("cargoid", "")) && !Form.IfWx.IsChecked && string.IsNullOrEmpty(selectedData.GetValue<string>("cargoid", "")))
            {
                // The default cargo is filled only when three things hold: the row still has no
                // cargo (the entry-code helpers set none), cargo is in use (IfWx unchecked), and
                // the picked item brings no cargo of its own.
                _InitFillCargoKid(rowData, selectedData);
            }
            else if (string.IsNullOrEmpty(rowData.GetValue<string>("cargoid", "")) || !string.IsNullOrEmpty(selectedData.GetValue<string>("cargoid", ""))) {
                // Otherwise the picked cargo is copied when the row has none or the item carries
                // one. A row cargo set from the entry code is kept only when the item has no
                // cargo. Example: row cargo "5" from the entry code and an item cargo of "" leave
                // "5" in place.
                rowData["cargoid"] = selectedData.GetValue<string>("cargoid", string.Empty);
                rowData["cargofullname"] = selectedData.GetValue<string>("cargofullname", string.Empty);
            }

            // munitrate mirrors the stock unit rate, so the qty↔mqty conversions in the change
            // handlers use the stock unit. Example: stockmunitrate 12 and qty 24 give mqty 2.
            rowData["munitrate"] = rowData["stockmunitrate"];

            // A cost price is copied onto the row only for serial products. goodscostprice always
            // receives the picked cost price, or 0 when it is absent.
            if (rowData.GetValue<bool>("ifserial", false)) {    //序列号商品带出成本价
                rowData["costprice"] = selectedData.GetValue<decimal>("costprice", 0);
            }
            rowData["goodscostprice"] = selectedData.GetValue<decimal>("costprice", 0);
            // When a cutoff date is set, the batch dimensions are copied and the row's book
            // quantity is fetched synchronously. isRefreshQty and oldStockEndDate are recorded so
            // that doVaildata will not roll the date back. With no cutoff the row keeps no book
            // quantity until a later refresh.
            if (Form.StockQtyEndDate.Value != null)
            {
                rowData["itemid"] = selectedData.GetValue<string>("itemid");
                rowData["itemname"] = selectedData.GetValue<string>("itemname");
                rowData["iscombined"] = selectedData.GetValue<string>("iscombined");
                rowData["producedate"] = selectedData.GetValue<string>("producedate");
                rowData["validdate"] = selectedData.GetValue<string>("validdate");
                rowData["goodsnumber"] = selectedData.GetValue<string>("goodsnumber");
                // The cargo from the picked item is used here only if every earlier step left the
                // row without one.
                if (rowData["cargoid"] == null || string.IsNullOrEmpty(rowData["cargoid"].ToString()))
                {
                    rowData["cargoid"] = selectedData.GetValue<string>("cargoid");
                    rowData["cargofullname"] = selectedData.GetValue<string>("cargofullname");
                }
                // The serial-mode flag: null, "" and "0" give false, and "1" (set by
                // SerialCheckControl) gives true.
                bool flag = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
                // The returned hash is copied over rowData, so any key that the service returns
                // replaces the picker's value for that key.
                Service.GetRowStockQty(rowData, Form.Stock.Value.ToString(), Form.IfWx.IsChecked, Form.StockQtyEndDate.Value.ToString(), flag).CopyTo(rowData);
                isRefreshQty = true;//已根据商品货位批次刷出库存数量
                oldStockEndDate = Form.StockQtyEndDate.Value.ToString();
            }

            // A row without a floating unit gets a null book floating quantity instead of a value
            // that nothing would use.
            if (rowData["nunit"] == null) rowData["stocknqty"] = null;
        }

        //重载了序列号选择窗口的回调函数，（加货位校验）
        public override void AfterSerialRunner___(IList multData, DataGrid grid,
                                                     SelectorSelectedEventArgs e)
        {
            // Keeps the grid as currentGrid for the base class. An empty selection does nothing at
            // all, so the StockCheckWay button and the serial panel are left as they were.
            currentGrid = grid;
            if (!(multData.Count > 0))
            {
                return;
            }
            HashObjectList list = new HashObjectList();
            int ind = 0;
            // firstrowindex stores the row that was selected when picking began. The
            // serial-relation branch selects it again after appending rows, so the user is not
            // left on the last appended row.
            firstrowindex = -1;
            // The selected row is captured once for the whole batch. In the serial-relation branch
            // every picked serial is compared with this same object, which is updated in place as
            // serials merge into it.
            IHashObject grdCurretentRowData = grid.SelectedRowData;
            int rowindex = grid.SelectedRowIndex;
            firstrowindex = rowindex;

            //盘点方式
            bool flag = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;

            // Without serial relations, each picked serial becomes its own row through ToRowData.
            // The rows are placed in one call to SerialRunner, and then all book quantities are
            // refreshed together.
            if (!UserConfig.serialRelation)
            {
                foreach (IHashObject data in multData)
                {
                    data["seniorbreak"] = ind;
                    IHashObject orgZechargeDetail = data.Clone();
                    IHashObject rowData = ToRowData(data);
                    rowData["ischangeserialsel"] = 1;
                    rowData["stockcheckserial"] = data["serial"];
                    // A book quantity is fetched per serial only when a cutoff exists, the built
                    // row has no stockqty and the mode flag is false. The whole-grid refresh below
                    // is done in either case.
                    if (Form.StockQtyEndDate.Value != null && rowData.GetValue<int>("stockqty", 0) == 0 && !flag)
                    {
                        Service.GetRowStockQty(rowData, Form.Stock.Value.ToString(), Form.IfWx.IsChecked, Form.StockQtyEndDate.Value.ToString(), flag)
                            .CopyTo(rowData);
                    }
                    // A cargo of null, "" or "0" counts as missing. GetRowInCargoSpace is then
                    // asked for a cargo that exists in the row's warehouse, and a null answer
                    // leaves the cargo blank.
                    if (rowData.GetValue<string>("cargoid") ==null || rowData.GetValue<string>("cargoid") == "" || rowData.GetValue<string>("cargoid") == "0")
                    {//取仓库下实际存在的货位
                        IHashObject cargoSpace = (this.Service as GoodsBillServiceProxy).GetRowInCargoSpace(rowData.GetValue<string>("ktypeid"));
                        if (cargoSpace != null)
                        {
                            rowData["cargoid"] = cargoSpace.GetValue<int>("cargoid", 0);
                            rowData["cargofullname"] = cargoSpace.GetValue<string>("fullname", "");
                        }
                    }
                    //构造行数据并赋值-----beg
                    if (Pack.IfWx != null) {//不使用货位时清空货位
                        // The IfWx clearing comes after the cargo lookup, so in no-cargo mode even
                        // a cargo just found is removed.
                        if (Pack.IfWx.IsChecked) {
                            rowData["cargoid"] = null;
                            rowData["cargofullname"] = null;
                        }
                    }
                    //构造行数据并赋值-----end
                    list.Add(rowData);
                }

                #region 批量处理
                // The whole list is placed into the grid in one call. The button check that
                // follows disables changing the count mode once rows exist, and onRowDelete
                // enables it again when the grid becomes empty.
                SerialRunner.doFillStockCheckGridSerial(grid, list, e);
                if (grid.SaveData().Count > 0)
                {
                    Form.StockCheckWay.IsEnabled = false;
                }

                new SerialPanelRunner(Pack).SerialPanelLoadData(grid.SelectedRowData, "stockcheckserial");

                #region 刷新账面数量
                // Book quantities are fetched for every grid row with an empty cutoff and IfWx
                // passed as false. Each result i is written back over grid row i, so the result
                // list is read in the same order as SaveData.
                IList resultRowData = (this.Pack.Form.Service as DoStockCheckBillServiceProxy).GetStockQtyForStockCheck(grid.SaveData(), Form.FindControl<XWSelectorEdit>("Stock").Value.ToString(), false, "", flag);
                for (int i = 0; i < resultRowData.Count; i++) {
                    grid.ModifyRowData(i, resultRowData[i], true);
                }
                #endregion

                if (grid.SaveData().Count > 0)
                {
                    Form.FindControl<Button>("StockCheckWay").IsEnabled = false;
                }
                grid.FocusSelectedRowColumn("stockcheckserial");
                #endregion
            }
            else 
            {
                // With serial relations, focus stays on the current cell. The picked serials are
                // first checked against the serials already in the grid, and nothing is added if
                // any serial repeats.
                e.FocusNext = false;
                SerialPanelRunner serialpanel = new SerialPanelRunner(Pack);
                IList griddata = grid.SaveData();
                ArrayList revser = new ArrayList();
                //校验选择的序列号是否与表格中的重复
                for (int i = 0; i < griddata.Count; i++)
                {
                    IHashObject row = (IHashObject)griddata[i];
                    // A row whose stockcheckserial key exists but is null is the blank first row
                    // and is skipped. A row without the key gets "" and so splits into no serials.
                    if (row.ContainsKey("stockcheckserial") && row["stockcheckserial"] == null) {//首行空数据
                        continue;
                    }
                    if (!row.ContainsKey("stockcheckserial")) row["stockcheckserial"] = "";
                    // A cell stores several serials joined by 'я'. Example: "A1яA2" splits into A1
                    // and A2, and empty pieces from a leading or doubled separator are dropped.
                    string[] strs = row.GetValue<string>("stockcheckserial").Split(new char[] { 'я' },
                        StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < strs.Length; j++)
                    {
                        for (int k = 0; k < multData.Count; k++)
                        {
                            IHashObject _rowdata = (IHashObject)multData[k];
                            // Every picked item gets its serial copied into stockcheckserial here.
                            // The comparison below and the later row building read that key.
                            _rowdata["stockcheckserial"] = _rowdata["serial"];
                            // Serials count as duplicates only within the same product. The same
                            // serial text under another typeid is not reported.
                            if (row.GetValue<string>("typeid", "") != _rowdata.GetValue<string>("typeid", ""))
                            {
                                continue;
                            }
                            if (strs[j] == _rowdata.GetValue<string>("stockcheckserial", ""))
                            {
                                revser.Add(_rowdata.GetValue<string>("stockcheckserial", ""));//选择面板中和表格中相同的序列号
                            } 
                        }
                    }
                }

                //校验是否有重复
                if (revser.Count > 0)
                {
                    // Each duplicate serial goes on its own line of the message. CheckAlert
                    // receives UserConfig.mngSerial as its condition, so the prompt depends on
                    // that setting, but no picked serial is added whether or not it is shown.
                    string revsermsg = string.Empty;
                    for (int i = 0; i < revser.Count; i++)
                    {
                        revsermsg = revsermsg + revser[i] + "\n";
                    }
                    revsermsg = "序列号" + "\n" + revsermsg + "\n" + "有重复，请确认后重新录入";
                    UIUtils.CheckAlert(UserConfig.mngSerial, revsermsg);
                }
                else
                {
                    foreach (IHashObject data in multData)
                    {

                        // The grid is read again on each iteration because earlier iterations may
                        // have merged into rows or appended new ones.
                        griddata = grid.SaveData();
                        data["seniorbreak"] = ind;
                        IHashObject orgZechargeDetail = data.Clone();
                        IHashObject rowData = ToRowData(data);
                        rowData["ischangeserialsel"] = 1;
                        rowData["itemid"] = orgZechargeDetail["itemid"];
                        rowData["itemname"] = orgZechargeDetail["itemname"];
                        rowData["iscombined"] = orgZechargeDetail["iscombined"];
                        rowData["stockcheckserial"] = orgZechargeDetail["serial"];
                        // The picked serial's cargo wins unless it is 0. In that case the cargo
                        // already built by ToRowData is kept.
                        rowData["cargoid"] = orgZechargeDetail.GetValue<int>("cargoid") == 0
                            ? rowData.GetValue<int>("cargoid")
                            : orgZechargeDetail["cargoid"];
                        rowData["producedate"] = orgZechargeDetail["producedate"];
                        rowData["validdate"] = orgZechargeDetail["validdate"];
                        rowData["cargofullname"] = orgZechargeDetail["cargofullname"];
                        rowData["goodsnumber"] = orgZechargeDetail["goodsnumber"];
                        rowData["costprice"] = orgZechargeDetail["costprice"];
                        rowData["recsaleprice"] = orgZechargeDetail.GetValue<decimal?>("recsaleprice");
                        rowData["goodsnumberprice"] = orgZechargeDetail["costprice"];
                        rowData["goodscostprice"] = orgZechargeDetail["costprice"];
                        rowData["beforeprice"] = orgZechargeDetail["costprice"];
                        if (SysData.Costing == 3)
                        {
                            rowData["isSelectedGoodsNo"] = "1";
                        }
                        rowData["ktypeid"] = orgZechargeDetail["ktypeid"];
                        // The warehouse name is fetched from the service for each picked serial
                        // and written both to the row and to the original picked data.
                        rowData["kfullname"] = orgZechargeDetail["kfullname"] = (Service as GoodsBillServiceProxy).GetStockName(orgZechargeDetail.GetValue<string>("ktypeid")).GetValue<string>("kfullname");
                        // costtotal is the picked cost price times the picked quantity, and it is
                        // null when the built row has no cost price.
                        if (rowData["costprice"] != null)
                            rowData["costtotal"] = orgZechargeDetail.GetValue<decimal>("costprice") * orgZechargeDetail.GetValue<decimal>("qty");
                        else
                            rowData["costtotal"] = null;
                        rowData["serial"] = data["serial"];

                        // The source-side cargo fields copy the picked cargo, so outcargoid holds
                        // the picked item's original cargo even if IfWx clears cargoid just below.
                        rowData["outcargoid"] = orgZechargeDetail["cargoid"];
                        rowData["cargofullnameout"] = orgZechargeDetail["cargofullname"];

                        //构造行数据并赋值-----beg
                        if (Pack.IfWx != null) {//不使用货位时清空货位
                            if (Pack.IfWx.IsChecked) {
                                rowData["cargoid"] = null;
                                rowData["cargofullname"] = null;
                            }
                        }
                        data.CopyTo(rowData, false);
                        //构造行数据并赋值-----end

                        //增加重复校验
                        IHashObject rowdt = rowData.Clone();
                        int issave = 0;

                        if (grdCurretentRowData != null && grdCurretentRowData.Count > 0)
                        {
                            string queryIfIsSame = CompareGoodsDimension(grdCurretentRowData, rowData);
                            // A selected row with no product yet is simply filled with the first
                            // serial and takes its quantity from SameDis. Because CopyTo fills it
                            // in place, later serials in the same batch meet a row that now has a
                            // typeid.
                            if (String.IsNullOrEmpty(grdCurretentRowData.GetValue<string>("typeid", "")))
                            {
                                rowData.CopyTo(grdCurretentRowData, false);
                                CoyData(grdCurretentRowData, rowData);
                                SameDis(grid, grdCurretentRowData, rowindex, flag, rowData, ref issave);
                                issave = 1;
                                continue;
                            }
                            // "Cover" (the row has no dimension data) and "Equal" (all dimensions
                            // match) both merge this serial into the selected row. SameDis joins
                            // the serial with 'я' and recounts qty from the number of serials.
                            if (queryIfIsSame == "Cover" || queryIfIsSame == "Equal")
                            {
                                rowData.CopyTo(grdCurretentRowData, false);
                                CoyData(grdCurretentRowData, rowData);
                                SameDis(grid, grdCurretentRowData, rowindex, flag, rowData, ref issave);
                                issave = 1;
                                continue;
                            }
                            // A mismatch against the selected row appends a new row with qty 1 for
                            // this serial and leaves the selected row unchanged.
                            if (issave == 0)
                            {
                                IHashObject org = rowdt.Clone();
                                rowdt["billtype"] = (int)Pack.BillType;
                                rowdt["itemid"] = org["itemid"];
                                rowdt["itemname"] = org["itemname"];
                                rowdt["iscombined"] = org["iscombined"];
                                rowdt["cargoid"] = org["cargoid"];
                                rowdt["producedate"] = org["producedate"];
                                rowdt["validdate"] = org["validdate"];
                                rowdt["cargofullname"] = org["cargofullname"];
                                rowdt["goodsnumber"] = org["goodsnumber"];
                                rowdt["costprice"] = org["costprice"];
                                rowdt["goodsnumberprice"] = org["costprice"];
                                rowdt["goodscostprice"] = org["costprice"];
                                if (org["costprice"] != null && SysData.Costing == 3)
                                {
                                    // costtotal is filled only when SysData.Costing is 3 and a
                                    // cost price exists. It uses the picked item's qty, and
                                    // QtyChange just below runs afterward.
                                    rowdt["costtotal"] = org.GetValue<decimal>("costprice", 0) * org.GetValue<decimal>("qty");
                                }
                                else
                                {
                                    rowdt["costtotal"] = null;
                                }
                                rowdt["serial"] = org["serial"];
                                rowdt["ischangeserialsel"] = 1;
                                rowdt["qty"] = 1;
                                rowdt["outcargoid"] = org["cargoid"];
                                rowdt["cargofullnameout"] = org["cargofullname"];
                                rowdt["tax"] = org["tax"];
                                new GridCalcRunnerNew(Pack).QtyChange(rowdt);
                                // Where the form has a stock-in edit and a warehouse is picked in it, its
                                // warehouse and default cargo become the row's target side.
                                if (Pack.stockInEdit != null && Pack.stockInEdit.Value != null)
                                {
                                    string stockNameIn = Pack.stockInEdit.Text;
                                    string ktypeid2 = Pack.stockInEdit.Value.ToString();
                                    rowdt["ktypeid2"] = ktypeid2;
                                    rowdt["kfullname2"] = stockNameIn;
                                    // GetDefaultCargo is called for the stock-in warehouse, and
                                    // its result is read without a null check.
                                    IHashObject defaultCargoIn = Service.GetDefaultCargo(ktypeid2);
                                    rowdt["incargoid"] = defaultCargoIn.GetValue<string>("cargoid");
                                    rowdt["cargofullnamein"] = defaultCargoIn.GetValue<string>("cargofullname");
                                }
                                // CheckCanAppend is called before AppendRowData, so the grid is
                                // ready to take another row.
                                grid.CheckCanAppend();
                                grid.AppendRowData(rowdt);
                                if (grid.SaveData().Count > 0)
                                {
                                    Form.FindControl<Button>("StockCheckWay").IsEnabled = false;
                                }
                                continue;
                            }
                        } 
                        // flag2 is set only when nothing was selected at pick time. Then the whole
                        // grid is searched for a row of the same product whose dimensions cover or
                        // equal this serial.
                        bool flag2 = false;
                        if (grdCurretentRowData == null)
                        {
                            flag2 = true;
                        }
                        else if (grdCurretentRowData.Count == 0)
                        {
                            flag2 = true;
                        }
                        //找出表格中相同的商品，存在则修改数量，不存在则新增行
                        if (flag2)
                        {
                            for (int i = 0; i < griddata.Count; i++)
                            {
                                IHashObject sendData = (IHashObject)griddata[i];
                                if (sendData != null)
                                {
                                    if (sendData.Count > 0)
                                    {
                                        // rowindex follows the loop, so SameDis updates the grid
                                        // row that was actually matched. Rows of other products
                                        // are skipped before any dimensions are compared.
                                        rowindex = i;
                                        if (sendData.GetValue<string>("typeid", "") != rowdt.GetValue<string>("typeid", ""))
                                        {
                                            continue;
                                        }
                                        string cargodimension = CompareGoodsDimension(sendData, rowData);
                                        if (cargodimension == "Cover" || cargodimension == "Equal")
                                        {
                                            rowdt.CopyTo(sendData, false);
                                            CoyData(sendData, rowdt);
                                            SameDis(grid, sendData, rowindex, flag, rowdt, ref issave);
                                            issave = 1;
                                            // Only the first matching row takes the serial, even
                                            // if later rows would also match.
                                            break;
                                        }
                                    }
                                }
                            }
                            if (issave == 0)
                            {
                                IHashObject org = rowdt.Clone();
                                rowdt["billtype"] = (int)Pack.BillType;
                                rowdt["itemid"] = org["itemid"];
                                rowdt["itemname"] = org["itemname"];
                                rowdt["iscombined"] = org["iscombined"];
                                rowdt["cargoid"] = org["cargoid"];
                                rowdt["producedate"] = org["producedate"];
                                rowdt["validdate"] = org["validdate"];
                                rowdt["cargofullname"] = org["cargofullname"];
                                rowdt["goodsnumber"] = org["goodsnumber"];
                                rowdt["costprice"] = org["costprice"];
                                rowdt["goodsnumberprice"] = org["costprice"];
                                rowdt["goodscostprice"] = org["costprice"];
                                if (org["costprice"] != null && SysData.Costing == 3)
                                {
                                    rowdt["costtotal"] = org.GetValue<decimal>("costprice", 0) * org.GetValue<decimal>("qty");
                                }
                                else
                                {
                                    rowdt["costtotal"] = null;
                                }
                                rowdt["serial"] = org["serial"];
                                rowdt["ischangeserialsel"] = 1;
                                rowdt["qty"] = 1;
                                rowdt["outcargoid"] = org["cargoid"];
                                rowdt["cargofullnameout"] = org["cargofullname"];
                                rowdt["tax"] = org["tax"];
                                new GridCalcRunnerNew(Pack).QtyChange(rowdt);
                                // costtotal is set again after QtyChange from rowdt's own
                                // quantity. With Costing 3 and a cost price of 8, the row ends
                                // with costtotal 8 × 1 = 8, and otherwise null.
                                if (org["costprice"] != null && SysData.Costing == 3)
                                {
                                    rowdt["costtotal"] = org.GetValue<decimal>("costprice", 0) * rowdt.GetValue<decimal>("qty");
                                }
                                else
                                {
                                    rowdt["costtotal"] = null;
                                }
                                if (Pack.stockInEdit != null && Pack.stockInEdit.Value != null)
                                {
                                    string stockNameIn = Pack.stockInEdit.Text;
                                    string ktypeid2 = Pack.stockInEdit.Value.ToString();
                                    rowdt["ktypeid2"] = ktypeid2;
                                    rowdt["kfullname2"] = stockNameIn;
                                    IHashObject defaultCargoIn = Service.GetDefaultCargo(ktypeid2);
                                    rowdt["incargoid"] = defaultCargoIn.GetValue<string>("cargoid");
                                    rowdt["cargofullnamein"] = defaultCargoIn.GetValue<string>("cargofullname");
                                }
                                grid.CheckCanAppend();
                                grid.AppendRowData(rowdt);
                                if (grid.SaveData().Count > 0)
                                {
                                    Form.FindControl<Button>("StockCheckWay").IsEnabled = false;
                                }
                                // Selection goes back to the row that was selected before the
                                // batch, and stays at -1 when nothing was selected.
                                grid.SelectedRowIndex = firstrowindex;//置成第一行
                            }
                        }
                    }
                    #region 批量数据处理
                    // After the batch, the serial panel reloads for the selected row, and book
                    // quantities are refreshed for the whole grid in the same way as in the
                    // non-relation branch.
                    new SerialPanelRunner(Pack).SerialPanelLoadData(grid.SelectedRowData, "stockcheckserial");
                    #region 刷新账面数量
                    IList resultRowData = (this.Pack.Form.Service as DoStockCheckBillServiceProxy).GetStockQtyForStockCheck(grid.SaveData(), Form.FindControl<XWSelectorEdit>("Stock").Value.ToString(), false, "", flag);
                    for (int i = 0; i < resultRowData.Count; i++)
                    {
                        grid.ModifyRowData(i, resultRowData[i], true);
                    }
                    #endregion
                    if (grid.SaveData().Count > 0)
                    {
                        Form.FindControl<Button>("StockCheckWay").IsEnabled = false;
                    }
                    #endregion
                }
            }
        }

        #endregion

        #region 覆盖基类方法

        /// <summary>
        /// 根据是否使用货位显示货位列
        /// </summary>
        private void VisibleCargoId() {
            // With cargo management off, the cargo column is left as the layout defines it.
            // Otherwise it is shown, in the grid and in the designer, only while IfWx is
            // unchecked.
            if (!UserConfig.mngcargospace) return;
            this.Form.Grid.FindColumn("cargoid").IsVisible = !Form.IfWx.IsChecked;
            this.Form.Grid.FindColumn("cargoid").DesignVisible = !Form.IfWx.IsChecked;
        }

        /// <summary>
        /// 设置分支机构和仓库的默认值
        /// </summary>
        private void SetStockDefaultValue()
        {
            // Defaults come from the DefauultStockAndStype entry of the server context. A missing
            // or empty entry leaves both editors as they are.
            IHashObject DefauultStockAndStype = this.ServerContext["DefauultStockAndStype"] as IHashObject;
            if (DefauultStockAndStype == null) return;
            if (DefauultStockAndStype.Count <= 0) return;

            XWSelectorEdit sutypeEdit = this.Form.Subsite;  //分支机构
            // Each editor receives its Value, its Text and both data-controller fields, and then
            // raises Change, so handlers that depend on it see the default. The subsite is set
            // before the warehouse.
            sutypeEdit.Value = DefauultStockAndStype["stypeid"];
            sutypeEdit.Text = DefauultStockAndStype.GetValue<string>("sfullname", "");
            if (sutypeEdit.DisplayField != null) sutypeEdit.Form.DataController.SetValue(sutypeEdit.DisplayField, DefauultStockAndStype["sfullname"]);
            if (sutypeEdit.DataField != null) sutypeEdit.Form.DataController.SetValue(sutypeEdit.DataField, DefauultStockAndStype["stypeid"]);
            this.Form.Subsite.RaiseChange();

            XWSelectorEdit ktype = this.Form.Stock;//仓库
            ktype.Value = DefauultStockAndStype["ktypeid"];
            ktype.Text = DefauultStockAndStype.GetValue<string>("kfullname", "");
            if (ktype.DisplayField != null) ktype.Form.DataController.SetValue(ktype.DisplayField, DefauultStockAndStype["kfullname"]);
            if (sutypeEdit.DataField != null) ktype.Form.DataController.SetValue(ktype.DataField, DefauultStockAndStype["ktypeid"]);
            this.Form.Stock.RaiseChange();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 比较商品字典中的各项，返回剩余未匹配的项数
        /// </summary>
        /// <param name="current">选中的已有数据</param>
		/// <param name="havecargo">是否忽略货位 1 忽略</param>		
        /// <param name="rowData">选择的商品</param>
        /// <param name="flag">需要匹配的项数</param>
        /// <param name="enumerator">商品字典</param>
        /// <returns></returns>
        private static int CheckKeyItems(IHashObject current, int havecargo, IHashObject rowData,
		                          int flag, IDictionaryEnumerator enumerator)
        {
            // Counts flag down once for each dictionary key that matches or is excused, and
            // returns what is left, so 0 means every key matched. Example: flag 3 with keys
            // ktypeid, cargoid and itemid, where only cargoid differs and havecargo is 1, returns
            // 0.
            while (enumerator.MoveNext())
            {
                //规避key为null---beg
                if (current.GetValue<string>(enumerator.Key.ToString(), "") == null) current[enumerator.Key.ToString()] = "";
                if (rowData.GetValue<string>(enumerator.Key.ToString(), "") == null) rowData[enumerator.Key.ToString()] = "";
                // The normalisation writes back into both hashes. A null value becomes "", and a
                // cargoid or itemid of "0" becomes "", so "0" and blank compare equal and the
                // callers' data is changed as a side effect.
                if (enumerator.Key.ToString() == "cargoid" && (current.GetValue<string>(enumerator.Key.ToString(), "") == "0")) current[enumerator.Key.ToString()] = "";                 
                if (enumerator.Key.ToString() == "cargoid" && (rowData.GetValue<string>(enumerator.Key.ToString(), "") == "0")) rowData[enumerator.Key.ToString()] = "";
                if (enumerator.Key.ToString() == "itemid" && (current.GetValue<string>(enumerator.Key.ToString(), "") == "0")) current[enumerator.Key.ToString()] = "";
                if (enumerator.Key.ToString() == "itemid" && (rowData.GetValue<string>(enumerator.Key.ToString(), "") == "0")) rowData[enumerator.Key.ToString()] = "";
                //规避key为null---end
                if (current.GetValue<string>(enumerator.Key.ToString(), "") == rowData.GetValue<string>(enumerator.Key.ToString(), ""))
                {
                    flag--;
                }
                else if (havecargo == 1 && enumerator.Key.ToString() == "cargoid")
                {
                    flag--;
                }
                else if (!UserConfig.mngcargospace && enumerator.Key.ToString() == "cargoid")
                {//没有启用货位时不比较货位
                    flag--;
                }
                else if (enumerator.Key.ToString() == "ktypeid" && rowData.GetValue<string>(enumerator.Key.ToString(), "") == "10000")
                {
                    flag--;
                }
                else if (enumerator.Key.ToString() == "costprice" && string.IsNullOrEmpty(rowData.GetValue<string>(enumerator.Key.ToString(), "")) && current.GetValue<int>(enumerator.Key.ToString(), 0) == 0)
                {
                    flag--;
                }
                else if (current != null)
                {
                    // A current row with data but an empty goodsnumber accepts any batch number
                    // from the picked row.
                    if (current.Count > 0 && enumerator.Key.ToString() == "goodsnumber" && string.IsNullOrEmpty(current.GetValue<string>(enumerator.Key.ToString(), "")))
                    {
                        flag--;
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// 相同商品，存储相同序列号,更新相应数量
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="current">正在选择的列数据</param>
        /// <param name="rowindex">行号</param>
        /// <param name="isSerialsel">盘点方式</param>
        /// <param name="rowData">表格中的列数据</param>
        /// <param name="get">  </param>
        private void SameDis(DataGrid grid,IHashObject current, int rowindex, bool isSerialsel, IHashObject rowData, ref int get)
        {
            // Adds the picked serial to the row's 'я'-joined list unless it equals the whole
            // existing value, or sets it when the row has none. Example: "A1" plus "A2" becomes
            // "A1яA2".
            if (current.ContainsKey("stockcheckserial") && !String.IsNullOrEmpty(System.Convert.ToString(current.GetValue<string>("stockcheckserial"))))
            {
                if (current.GetValue<string>("stockcheckserial") != rowData.GetValue<string>("stockcheckserial"))
                {
                    current["stockcheckserial"] = string.Format("{0}я{1}", current["stockcheckserial"], rowData["stockcheckserial"]);
                }
            }
            else
            {
                current["stockcheckserial"] = System.Convert.ToString(rowData["stockcheckserial"]);
            }
            string qty = current.GetValue<string>("stockcheckserial", string.Empty);
            // The quantity is recounted from the serial list unless the bill is being audited. The
            // isallchange page parameter set to 1 overrides the audit exception. Example:
            // "A1яA2яA3" trimmed and split on 'я' gives qty 3, after which QtyChange recalculates
            // the dependent amounts.
            if ((!Pack._auditFlag || PageParams.GetValue<int>("isallchange", 0) == 1) && !String.IsNullOrEmpty(System.Convert.ToString(qty)))
            { //审核的时候数量不重算
                current["qty"] = qty.Trim(new char[] { 'я' }).Split(new char[] { 'я' }).Length;
                new GridCalcRunnerNew(Pack).QtyChange(current);
                if (SysData.Costing == 3)//取序列号上的成本
                {
                    // With Costing 3, costtotal is recomputed as cost price times the new serial
                    // count.
                    current["costtotal"] = current.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty");
                }
            }
            current["ischangeserialsel"] = 1;
            // All price fields take the picked serial's cost price, so the merged row reflects the
            // latest serial's cost. The row is then written back at rowindex, and get is set to 1
            // to tell the caller that the row was saved.
            current["costprice"] = rowData["costprice"];
            current["goodsnumberprice"] = rowData["costprice"];
            current["goodscostprice"] = rowData["costprice"];
            current["beforeprice"] = rowData["costprice"];
            grid.ModifyRowData(rowindex, current, true);
            get = 1;
        }

        /// <summary>
        /// 拷贝数据
        /// </summary>
        /// <param name="current">需要被拷贝的数据</param>
        /// <param name="rowData">数据来源</param>
        private void CoyData(IHashObject current, IHashObject rowData)
        {
            // Copies the dimension fields onto the target row. The source-side cargo fields also
            // take the incoming cargo, so outcargoid stays equal to cargoid after a merge.
            current["itemid"] = rowData["itemid"];
            current["itemname"] = rowData["itemname"];
            current["iscombined"] = rowData["iscombined"];
            current["cargoid"] = rowData["cargoid"];
            current["producedate"] = rowData["producedate"];
            current["validdate"] = rowData["validdate"];
            current["cargofullname"] = rowData["cargofullname"];
            current["goodsnumber"] = rowData["goodsnumber"];
            current["outcargoid"] = rowData["cargoid"];
            current["cargofullnameout"] = rowData["cargofullname"];
            current["ktypeid"] = rowData["ktypeid"];
        }

        //检查序列号是否有重复
		private static void CheckSerialRepeat(IList multData, IList griddata, ArrayList revser) {
			// Same duplicate search as the inline loop in AfterSerialRunner___. It does not copy
			// serial into stockcheckserial, so the picked items must already carry
			// stockcheckserial for any match to be found.
			for (int i = 0; i < griddata.Count; i++) {
				IHashObject row = (IHashObject)griddata[i];
				if (row.ContainsKey("stockcheckserial") && row["stockcheckserial"] == null) {//首行空数据
					continue;
				}
				if (!row.ContainsKey("stockcheckserial")) row["stockcheckserial"] = "";
				string[] strs = row.GetValue<string>("stockcheckserial").Split(new char[] { 'я' },
					StringSplitOptions.RemoveEmptyEntries);
				for (int j = 0; j < strs.Length; j++) {
					for (int k = 0; k < multData.Count; k++) {
						IHashObject _rowdata = (IHashObject)multData[k];
                        if (row.GetValue<string>("typeid", "") != _rowdata.GetValue<string>("typeid", ""))
                        {
                            continue;
                        }
                        if (strs[j] == _rowdata.GetValue<string>("stockcheckserial", ""))
                        {
                            revser.Add(_rowdata.GetValue<string>("stockcheckserial", ""));
                        }
					}
				}
			}
		}

        //删除行后重置盘点方式按钮状态
		public void onRowDelete(object sender, EventArgs e) {
			DataGrid _grid = Form.Grid;
			// The count-mode button is enabled again only when the grid has no rows left, in line
			// with the rule that the mode cannot change while rows exist.
			if (_grid.SaveData().Count == 0) {
				Form.StockCheckWay.IsEnabled = true;//单据中没有商品信息时可修改盘点方式
			}
		}
		/// <summary>
		/// 刷新界面
		/// </summary>
		public override void _refreshUI() {
			DoStockCheckBillForm form = Form;
			// hdnGridReadOnly is converted to a bool. A null value converts to false, which leaves
			// the header controls and the grid editable.
			object @bool = form.hdnGridReadOnly.Value;
			bool isEdit = !Convert.ToBoolean(@bool);
			IControl[] controls = {
				form.BillDate,	//单据日期
				form.BillCode,	//单据编号
				form.Employee,	//业务员
				form.Subsite,	//分支机构
				form.Department, //部门
		        form.Stock,		//仓库
				form.Comment,	//备注
				form.UserCodeOrFullName,//用户编码全称
				form.QueryFilter, //自定义查询条件
				form.QueryPtype, //商品查询
				form.VaildataDraft,
		        form.RefreshStock, //刷新库存
				form.IfWx,
				form.StockQtyEndDate,	//库存截止时间
				form.MergeQty, //合并数量
				form.btnImport,
				form.StockCheckWay,//盘点方式
                form.entryCode//助记码
            };
			BatchEnabled(controls, isEdit);
			form.Grid.IsReadOnly = !isEdit;
            // The button shows "商品盘点" while serial counting is active (SerialCheckControl sets
            // it), so the hidden mode value is forced to "1" and later lookups pass the
            // serial-mode flag as true.
            if (form.StockCheckWay.Text == "商品盘点") { form.stockCheckWay.Value = "1"; }
            // The cargo column is visible only when cargo is in use (IfWx unchecked) and cargo
            // management is on.
            this.Form.Grid.FindColumn("cargoid").IsVisible =  !Form.IfWx.IsChecked && UserConfig.mngcargospace;
		}
        /// <summary>
        /// 检验盘点数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doVaildata(object sender, EventArgs e) {
            // If no book-quantity fetch followed the last cutoff change, the cutoff editor goes
            // back to the date the current book quantities were fetched for. The flag is then
            // cleared, so the next validation rolls back again unless a fetch sets it first.
            if (!isRefreshQty) {//未刷新过库存时还原截止时间
                this.Form.StockQtyEndDate.Value = oldStockEndDate;
            }
            isRefreshQty = false;
            base.doVaildata(sender, e);
        }
		#region DoSaveCheck重载
        protected override bool doSaveCheck(Bill data) {
            // The header is checked first. The && means row checks run only for a valid header,
            // and each check alerts and focuses the first problem it finds.
            return checkHead(data) && CheckDetails(data);
        }
        /// <summary>
        /// 校验表头数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
		private bool checkHead(Bill data) {
			// Checks stop at the first failure: that field gets focus and false is returned.
			// CheckAlert's result is used as the failure test, so each message is shown only when
			// its condition holds.
			if (UIUtils.CheckAlert(Pack.BillDate != null && data.billdate == DateTime.MinValue,
								   "单据日期不能为空！")) {
				Form.BillDate.Focus();
				return false;
			}
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.billcode), "单据编号不能为空！")) {
				Form.BillCode.Focus();
				return false;
			}
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.etypeid), "经手人不能为空！")) {
				Form.Employee.Focus();
				return false;
			}
			// A subsite is required only when SysData.IfSType is on.
			if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!")) {
				Form.Subsite.Focus();
				return false;
			}
			if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid), "盘点仓库不能为空！")) {
				Form.Stock.Focus();
				return false;
			}
            // The cutoff date is read from the editor, not from the bill data, and is required
            // because book quantities depend on it.
            if (UIUtils.CheckAlert(Form.StockQtyEndDate.Value == null || string.IsNullOrEmpty(Form.StockQtyEndDate.Value.ToString()), "账面数截止时间不能为空!"))
            {
                Form.StockQtyEndDate.Focus();
                return false;
            }
			// An empty bill focuses the grid on its first row's usercode column so the user can
			// start entering products.
			if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "单据数据不能为空！")) {
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                Form.Grid.FocusSelectedRowColumn("usercode");
                return false;
            }
			return true;
		}
		private bool CheckDetails(Bill data) {

		    // Rows are checked in order, and the first failing row stops the loop. Messages number
		    // rows from 1 by adding 1 to __rowIndex. Example: __rowIndex 0 is reported as row 1.
		    for (int i = 0; i < data.details.Count; i++) { 
		        BillDetail row = data.details[i];
				if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.fullname), "第" + (row.__rowIndex + 1) + "行没有填写商品信息！")) {
					return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, row.__rowIndex);
				}
		         
				else if (UIUtils.CheckAlert(!(row.qty != null), "第" + (row.__rowIndex + 1) + "行没有填写盘点基本数量！")) {
					return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, row.__rowIndex);
				} else if (UIUtils.CheckAlert(!(row.nqty != null) && row.unitrate != null && row.nunit != null, "第" + (row.__rowIndex + 1) + "行没有填写盘点浮动数量！")) {
					return CursorControl.FocusColumn(Form.Grid, "nqty", row.__rowIndex);
				} else if (UIUtils.CheckAlert(CheckCountNqty(row), "第" + (row.__rowIndex + 1) + "行的盈亏的基本单位数量与浮动数量正负不一致！")) {
					return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, row.__rowIndex);
				}
			}
			return true;
		}

		/// <summary>
		/// 盈亏的基本单位数量与浮动数量正负不一致时返回true
		/// </summary>
		private bool CheckCountNqty(BillDetail row) {

			// Reports a sign mismatch between the base-unit and floating-unit differences, and
			// only for rows with a floating unit. Example: countqty -3 with countnqty 0 passes,
			// while countqty 2 with countnqty -1, or -3 with 1, fails.
			if (row.unitrate == null || row.nunit == null) {
				return false;
			}
			if (row.countqty < 0 && row.countnqty <= 0) {
				return false;
			}
			if (row.countqty >= 0 && row.countnqty >= 0) {
				return false;
			}
			return true;
		}
        #endregion

        /// <summary>
        /// 无货位模式改为普通模式时，提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeWx(object sender, EventArgs e) {
            DoStockCheckBillForm form = Form;
            CarpaClient.Controls.FXGrid grid = form.Grid;
            // IfWx.Value is read after the toggle, so ifwx is the new state. If the user declines,
            // the checkbox is set back to !ifwx.
            bool ifwx = System.Convert.ToBoolean(form.IfWx.Value);

            IList gridData = grid.SaveData();
            if (gridData.Count > 0)
            {
                // Switching cargo mode with rows present asks first. Accepting removes the grid's
                // data source, which clears all rows, and enables the mode button again. Declining
                // leaves the rows untouched.
                MessageBox.Confirm("单据表体有数据，继续将清空表体数据！\n\n是否继续？",
                                       delegate(bool result)
                                       {
                                           if (!result)
                                           {
                                               form.IfWx.Value = !ifwx;
                                           }
                                           else
                                           {
                                               form.Grid.FindColumn("cargoid").IsVisible = UserConfig.mngcargospace && !ifwx;
                                               form.Grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace && !ifwx;
                                               grid.DataSource = null;
                                               Form.StockCheckWay.IsEnabled = true;
                                           }
                                       });
            }
            else
            {
                form.Grid.FindColumn("cargoid").IsVisible = UserConfig.mngcargospace && !ifwx;
                form.Grid.FindColumn("cargoid").DesignVisible = UserConfig.mngcargospace && !ifwx;
                Form.StockCheckWay.IsEnabled = true;
            }
        }
        /// <summary>
        /// Grid的CellBeginEdit事件
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The base rules run first, and the checks below can only cancel or re-enable editing.
            // Their order matters: stockcheckserialsel is re-enabled, but the later goodsnumber
            // and batch checks can still cancel for other columns.
            base.doGridCellBeginEdit(sender, e);
            if (e.Column.DataField == "cargoid" && Form.IfWx.IsChecked) { //无货位时取消选择货位
                e.Cancel = true;
            }
            if (e.Column.DataField == "stockcheckserialsel") //序列号盘点--序列号选择
            {
                e.Column.SetReplaceText("", false);
                e.Cancel = false; //可编辑
            } 
            // In no-cargo mode, production and expiry dates are also locked, together with the
            // cargo column above.
            if (AppUtils.CheckExists(e.Column.DataField, "producedate,validdate") && Form.IfWx.IsChecked)
            {
                e.Cancel = true;
            } 
            IHashObject rowData = (IHashObject)e.RowData;
            if (SetGoodsNumberReadOnly(rowData, e.Column.DataField) || IfUseGoodsnum(rowData, e.Column.DataField))
            {
                e.Cancel = true;
            }
            UnitrateReadonly(e);
        }
        /// <summary>
        /// 不使用商品条码的商品，商品条码栏位不可编辑
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataField"></param>
        /// <returns></returns>
        private bool IfUseGoodsnum(IHashObject data, string dataField)
        {
            // goodsnumber is locked only on rows that have a product and whose ifusegoodsnum is 0
            // or missing.
            return data != null && data.ContainsKey("typeid") && dataField == "goodsnumber" && data.GetValue<int>("ifusegoodsnum", 0) == 0;
        }
        /// <summary>
        /// 判断是设置商品条码只读
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool SetGoodsNumberReadOnly(IHashObject data, string dataField)
        {
            // Never locks in no-cargo mode. Otherwise it locks producedate, validdate and
            // goodsnumber when goodsnumberprice is a non-empty value of at least 0 and
            // SysData.Costing is 3. Example: the initial -1 stays editable, and a serial pick that
            // stored cost price 8 locks them.
            if (Form.IfWx.IsChecked) return false;
            if (data == null) { 
                return false; 
            } else if(data.GetValue<string>("goodsnumberprice", "") != null){
                return data.GetValue<string>("goodsnumberprice", "").Length <= 0 ? false : data != null
                    && data.GetValue<decimal>("goodsnumberprice", -1) >= 0 && SysData.Costing == 3 && AppUtils.CheckExists(dataField, "producedate,validdate,goodsnumber");
            } else{
                return false;
            }
        }
        /// <summary>
        /// 重置选中行
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowIndex"></param>
        private void ResetGridRow(DataGrid grid, int rowIndex)
        {
            // Selects the given row and then clears its data through the grid.
            grid.SelectedRowIndex = rowIndex;
            grid.ClearSelectedRowData();
        }

        /// <summary>
        /// 商品选择之后的处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="ifMult"></param>
        public override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            // Adds nothing to the base product-selection handling.
            base.AfterPTypeSelector(e, grid, data, ifMult);
        }

        /// <summary>
        /// With Costing 3, or with a product under cargo, batch-number or free-item settings, the
        /// answer is true straight away. A row with no product gives false, and an unchecked
        /// MergeQty gives true.
        /// </summary>
        private bool IsMergeQty(IHashObject rowData){
            bool flag = false;
            flag = Form.MergeQty.IsChecked;
            if (SysData.Costing == 3) return true;
	         
            string typeid = string.Empty;
            if (rowData != null) typeid = rowData.GetValue<string>("typeid", "");
            if (SysData.Costing != 3 && (UserConfig.mngcargospace || UserConfig.IfUseGoodsNumber || SysData.IsFreeItem) && typeid.Length != 0) return true;

            if (typeid.Length == 0) return false;
            if (!flag && typeid.Length != 0) return true;

            DataGrid grid = Form.Grid;
            string typeId = rowData.GetValue<string>("typeid");
            string munit = rowData.GetValue<string>("munit");
            string ktypeId = Form.Stock.Value.ToString();
            string curmsaleprice = rowData.GetValue<string>("curmsaleprice");
            string nsaleprice = rowData.GetValue<string>("nsaleprice");
            string entryCode = rowData.GetValue<string>("entrycode");
            string itemId = rowData.GetValue<string>("itemid");
            IHashObject multiTypeRow = null;
            int isSameType = 0;
            int count = grid.RecordCount;
            // Otherwise the grid is scanned for rows with the same typeid, munit and warehouse.
            // The first one that also has the same entry code is passed to
            // EntryCodeRunner.ChangeDetail and written back, and false is returned. If no row
            // matches, the result is true.
            for (int i = 0; i < count; i++) {
                IHashObject rowdata = grid.GetRowData(i); //主要的比较是typeid,munit,ktypeid
                if (rowdata == null || typeId != rowdata.GetValue<string>("typeid") || munit != rowdata.GetValue<string>("munit") || ktypeId != rowdata.GetValue<string>("ktypeid")) {
                    continue;
                }
                if (rowdata != null && typeId == rowdata.GetValue<string>("typeid") && munit == rowdata.GetValue<string>("munit") && ktypeId == rowdata.GetValue<string>("ktypeid") && entryCode != rowdata.GetValue<string>("entrycode")) {
                    multiTypeRow = rowdata;
                    isSameType = i;
                }

                if (rowdata != null && typeId == rowdata.GetValue<string>("typeid") && munit == rowdata.GetValue<string>("munit") && ktypeId == rowdata.GetValue<string>("ktypeid") && entryCode == rowdata.GetValue<string>("entrycode")) {
                    if (flag) {//有则合并数量
                        EntryCodeRunner.ChangeDetail(rowdata);
                        grid.ModifyRowData(i, rowdata, true);
                        return false;
                    }                                 
                } else {
                    if (multiTypeRow != null) continue;
                    EntryCodeRunner.ChangeDetail(rowdata);
                    grid.ModifyRowData(i, rowdata, true);
                    return false;
                }
            }
            return true;

        }
        /// <summary>
        /// 表体中是否已存在相同商品
        /// </summary>
        private bool IsTheSamePtype(IHashObject newData) {
            // True when any grid row has the new row's typeid. Null data, a row without a typeid
            // key, and an empty grid all give false.
            if (newData == null || !newData.ContainsKey("typeid")) return false;
            string typeid = newData.GetValue<string>("typeid", "");
            IList serialData = Form.Grid.SaveData();
            if (serialData == null || serialData.Count <= 0) return false;
            for (int i = 0; i < serialData.Count; i++)
            {
                IHashObject serialObject = serialData[i] as IHashObject;
                if (typeid.Equals(serialObject.GetValue<string>("typeid", ""))) return true;
            }
            return false;
        }
        /// <summary>
        /// 刷新库存数量
        /// </summary>
        /// <param name="ktypeid"></param>
        public override void DoRefreshStockQty(string ktypeid)
        {
            // A missing cutoff falls back to today's date as yyyy-MM-dd and is also stored in
            // PageParams for later use.
            string stockQtyEndDate = Form.StockQtyEndDate.Value == null ? DateTime.Now.ToString("yyyy-MM-dd") : Form.StockQtyEndDate.Value.ToString();
            PageParams["stockqtyenddate"] = stockQtyEndDate;

            bool ifWx = (bool)Pack.IfWx.Value;
            IList details = Pack.Grid.SaveData();
            int count = details.Count;
            // Nothing is fetched for an empty grid or an empty warehouse. Otherwise the
            // asynchronous result replaces the whole grid data source.
            if (count > 0 && !string.IsNullOrEmpty(ktypeid)){//仓库为空时不刷新
                bool flag = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
                Service.GetStockQty(details, ktypeid, ifWx, stockQtyEndDate, flag, delegate(IList ReturnList) {
                    isRefreshQty = true;
                    oldStockEndDate = Form.StockQtyEndDate.Value.ToString();
                    Pack.Grid.DataSource = ReturnList;
                });
            }
        }
        #endregion
        #region Grid的一些事件处理

        /// <summary>
        /// 刷新库存的按钮的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRefreshStock(object sender, EventArgs e)
        {
            // The button always passes a prompt, so RefreshStock asks for confirmation before
            // fetching.
            string _tipMessage = "将刷新表体的库存数量！\n\n是否继续？";
            RefreshStock(_tipMessage);
        }

        /// <summary>
        /// 刷新库存的方法
        /// </summary>
        /// <param name="tipMessage"></param>
        private void RefreshStock(string tipMessage) {
            // A missing cutoff falls back to today's date as yyyy-MM-dd, which is also stored in
            // PageParams.
            String StockQtyEndDate = Form.StockQtyEndDate.Value == null ? DateTime.Now.ToString("yyyy-MM-dd") : Form.StockQtyEndDate.Value.ToString();//截止时间为空时取当天
            PageParams["stockqtyenddate"] = StockQtyEndDate;
            DataGrid _grid = Form.Grid;
            string ktypeid = Form.Stock.Value.ToString();

            /* 只刷新表体的数据 */
            IList details = _grid.SaveData();
            if (!(details.Count > 0))
            { 
                return;
            }
            bool isCheck = false;
            // Every row without a product raises its own alert before the refresh is cancelled, so
            // two blank rows give two messages and no fetch.
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject rowData = details[i] as IHashObject;
                if (UIUtils.CheckAlert(String.IsNullOrEmpty(rowData.GetValue<string>("typeid")), "第" + (rowData.GetValue<int>("__rowIndex", 0) + 1) + "行没有填写商品信息！"))
                    isCheck = true;
            }
            if (isCheck) { return; }
            bool isSerialsel = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式

            // An empty prompt fetches at once. Otherwise the fetch waits for the user's OK. In
            // both cases the assistant-unit text is rebuilt on the returned rows before they
            // replace the grid data.
            if (string.IsNullOrEmpty(tipMessage))
            {
                Service.GetStockQty(details, ktypeid, (bool)Form.IfWx.Value, StockQtyEndDate, isSerialsel, delegate(IList ReturnList)
                {
                    isRefreshQty = true;
                    oldStockEndDate = this.Form.StockQtyEndDate.Value.ToString();
                    foreach (IHashObject item in ReturnList)
                    {
                        item["stockcauqty"] = GetAssistantUnitSpecial(item.GetValue<decimal>("stockqty", 0), item);
                        item["countcauqty"] = GetAssistantUnitSpecial(item.GetValue<decimal>("countqty", 0), item);
                    }
                    Form.Grid.DataSource = ReturnList;
                });
            }
            else
            {
                MessageBox.ConfirmOk(tipMessage, delegate
                {
                    Service.GetStockQty(details, ktypeid, (bool)Form.IfWx.Value, StockQtyEndDate, isSerialsel, delegate(IList ReturnList)
                    {
                        isRefreshQty = true;
                        oldStockEndDate = this.Form.StockQtyEndDate.Value.ToString();
                        foreach (IHashObject item in ReturnList)
                        {
                            item["stockcauqty"] = GetAssistantUnitSpecial(item.GetValue<decimal>("stockqty", 0), item);
                            item["countcauqty"] = GetAssistantUnitSpecial(item.GetValue<decimal>("countqty", 0), item);
                        }
                        Form.Grid.DataSource = ReturnList;
                    });
                });
            }
        }

        /// <summary>
        /// 检查行是否没有商品
        /// </summary>
        /// <param name="rowData">本行数据</param>
        /// <returns>true--没有商品，false--有商品</returns>
        private bool CheckStockQty(IHashObject rowData)
        {
            // True for a null row or a row without typeid. The quantity handlers use it to ignore
            // edits on blank rows.
            if (rowData == null || String.IsNullOrEmpty(rowData.GetValue<string>("typeid", ""))) return true;              
            return false;
        }
        /// <summary>
        /// 盘点数量主单位变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckQtyChange(object sender, ColumnChangeEventArgs e)
        {
            //初始化 
            HashObject rowData = (HashObject)e.RowData as HashObject;
            if (CheckStockQty(rowData)) return;
            // The counted quantity gives mqty, the base-unit difference and the main-unit
            // difference, and a null qty makes all three null. Example: qty 25, munitrate 12 and
            // stockqty 20 give mqty about 2.08 and countqty 5. No rounding is applied here.
            rowData["mqty"] = rowData.GetValue<decimal?>("qty") / rowData.GetValue<decimal>("munitrate", 1);
            rowData["countqty"] = rowData.GetValue<decimal?>("qty") - rowData.GetValue<decimal?>("stockqty");
            rowData["countmqty"] = rowData.GetValue<decimal?>("mqty") - rowData.GetValue<decimal?>("stockmqty");
            //计算浮动单位相关栏位
            if (rowData.ContainsKey("nunit") && !String.IsNullOrEmpty(rowData.GetValue<string>("nunit", string.Empty)))
            {//有浮动单位的情况下
                // A unit rate of 0 is treated as 1 to avoid dividing by zero. A missing stocknqty
                // counts as 1 in the floating difference.
                rowData["nqty"] = rowData.GetValue<decimal?>("qty") / (rowData.GetValue<decimal>("unitrate") == 0m ? 1 : rowData.GetValue<decimal>("unitrate", 1));
                rowData["countnqty"] = rowData.GetValue<decimal?>("nqty") - rowData.GetValue<decimal>("stocknqty", 1);
            }
            rowData["cauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("qty", 0), rowData);
            rowData["countcauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("countqty", 0), rowData);
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        }

        /// <summary>
        /// 1级单位盘点数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCheckMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            //初始化 
            HashObject rowData = (HashObject)e.RowData as HashObject;
            if (CheckStockQty(rowData)) { return; };
            // The main-unit count is converted back to base units. Example: mqty 2, munitrate 12
            // and stockqty 20 give qty 24 and countqty 4, both rounded to the configured quantity
            // digits.
            rowData["qty"] = rowData.GetValue<decimal?>("mqty") * rowData.GetValue<decimal>("munitrate", 1);
            //计算盘点盈亏数量
            rowData["countqty"] = rowData.GetValue<decimal?>("qty") - rowData.GetValue<decimal?>("stockqty");
            rowData["countmqty"] = rowData.GetValue<decimal?>("mqty") - rowData.GetValue<decimal?>("stockmqty");
            Math._round(rowData, "countqty", DigitConfig.GetRountDigit(DigitType.Qty));
            Math._round(rowData, "countmqty", DigitConfig.GetRountDigit(DigitType.Qty));
            //计算浮动单位相关栏位
            if (rowData.ContainsKey("nunit") && !String.IsNullOrEmpty(rowData.GetValue<string>("nunit", string.Empty)))
            {//有浮动单位的情况下
                // A unit rate of 0 gives nqty 0 instead of a division by zero. As in
                // doCheckQtyChange, a missing stocknqty counts as 1.
                if (rowData.GetValue<decimal>("unitrate", 1) == 0m)
                {
                    rowData["nqty"] = 0;
                }
                else
                {
                    rowData["nqty"] = rowData.GetValue<decimal?>("qty") / rowData.GetValue<decimal>("unitrate", 1);
                }

                rowData["countnqty"] = rowData.GetValue<decimal?>("nqty") - rowData.GetValue<decimal>("stocknqty", 1);
                Math._round(rowData, "countnqty", DigitConfig.GetRountDigit(DigitType.Qty));
            }
            rowData["cauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("qty", 0), rowData);
            rowData["countcauqty"] = GetAssistantUnitSpecial(rowData.GetValue<decimal>("countqty", 0), rowData);
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        }
        /// <summary> 
        /// 2级单位盘点数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCheckNQtyChange(object sender, ColumnChangeEventArgs e)
        {
            //初始化 
            HashObject rowData = (HashObject)e.RowData as HashObject;
            if (CheckStockQty(rowData)) { return; };
            //计算浮动单位盈亏数量
            rowData["countnqty"] = rowData.GetValue<decimal?>("nqty") - rowData.GetValue<decimal?>("stocknqty");
            Math._round(rowData, "countnqty", DigitConfig.GetRountDigit(DigitType.Qty));
            Form.Grid.ModifyRowData(e.RowIndex, rowData, true);
        }
        /// <summary>
        /// 单位发生改变触发此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoItemsChange(object sender, ColumnChangeEventArgs e)
        {
            // A missing cutoff falls back to today's date as yyyy-MM-dd, and the warehouse comes
            // from the pack's stock editor.
            String StockQtyEndDate = Form.StockQtyEndDate.Value == null ? DateTime.Now.ToString("yyyy-MM-dd") : Form.StockQtyEndDate.Value.ToString();//截止时间为空时取当天

            String ktypeid = Pack.stockEdit.Value.ToString();
            IHashObject rowData = e.RowData == null ? new HashObject() : e.RowData as IHashObject;
            // The cargo and free-item lookup runs before the guard, so it also runs on rows that
            // then skip the fetch. A row without a product, or an empty warehouse, stops here.
            AppBillUtils.GetGoodsOnlyCargoWithItem(Pack, rowData);
            if (String.IsNullOrEmpty(rowData.GetValue<string>("typeid", String.Empty)) || String.IsNullOrEmpty(ktypeid))
            {
                return;
            }
            bool isSerialsel = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式

            // The original event row is sent, and the asynchronous result is written over grid row
            // e.RowIndex.
            Service.GetRowStockQty(e.RowData as IHashObject, ktypeid, (bool)Form.IfWx.Value, StockQtyEndDate,isSerialsel,
                         delegate(IHashObject ReturnList)
                         {
                             isRefreshQty = true;
                             oldStockEndDate = this.Form.StockQtyEndDate.Value.ToString();
                             Form.Grid.ModifyRowData(e.RowIndex, ReturnList, true);
                         });
        }
        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // The caller's flag is ignored. Whether the empty-cargo check is relaxed follows only
            // the IfWx checkbox.
            return base.CheckCargoIsEmpty(data, Form.IfWx.IsChecked);
        }
        /// <summary>
        /// 商品条码字段发生改变是触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoGoodsNumberChange(object sender, ColumnChangeEventArgs e)
        {
            // A missing cutoff falls back to today's date as yyyy-MM-dd, and a row without a
            // product or an empty warehouse returns early.
            String StockQtyEndDate = Form.StockQtyEndDate.Value == null ? DateTime.Now.ToString("yyyy-MM-dd") : Form.StockQtyEndDate.Value.ToString();//截止时间为空时取当天

            String ktypeid = Pack.stockEdit.Value.ToString();
            HashObject rowData = e.RowData == null ? new HashObject() : (HashObject)e.RowData as HashObject;
            if (String.IsNullOrEmpty(rowData.GetValue<string>("typeid", String.Empty)) || String.IsNullOrEmpty(ktypeid))
            {
                return;
            }
            //生产日期修改后重算到期日期
            DoStockProduceDateChange(rowData);

            bool isSerialsel = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
            #region 获取行的库存数量
            Service.GetRowStockQty(e.RowData as IHashObject, ktypeid, (bool)Form.IfWx.Value, StockQtyEndDate, isSerialsel,
                           delegate(IHashObject ReturnList)
                           {
                               isRefreshQty = true;
                               oldStockEndDate = Form.StockQtyEndDate.Value.ToString();
                               DoStockProduceDateChange(ReturnList);
                               // The assistant-unit text is built from the returned quantities but
                               // with the row as it was before the call, so the unit information
                               // comes from the edited row.
                               ReturnList["stockcauqty"] = GetAssistantUnitSpecial(ReturnList.GetValue<decimal>("stockqty", 0), rowData);
                               ReturnList["cauqty"] = GetAssistantUnitSpecial(ReturnList.GetValue<decimal>("qty", 0), rowData);
                               ReturnList["countcauqty"] = GetAssistantUnitSpecial(ReturnList.GetValue<decimal>("countqty", 0), rowData);
                               Form.Grid.ModifyRowData(e.RowIndex, ReturnList, true);
                           });
            #endregion
        }
        /// <summary>
        /// 到期日期为空时，根据生产日期和保质期计算到期日期
        /// </summary>
        /// <param name="data"></param>
        public void DoStockProduceDateChange(IHashObject data)
        {
            // Fills validdate only when it is empty, usefullifeday is neither null nor 0 (as
            // tested by IsNullOrZero), and a production date exists. Example: production date D
            // with 30 days gives D plus 30 days, written as yyyy-MM-dd.
            if (data == null) return;
            DateTime? validDate = !string.IsNullOrEmpty(data.GetValue<string>("validdate")) ? data.GetValue<DateTime?>("validdate") : null;  //到期日期
            int? daysNum = data.GetValue<int?>("usefullifeday");  		
            DateTime? produceDate = !string.IsNullOrEmpty(data.GetValue<string>("producedate")) ? data.GetValue<DateTime?>("producedate") : null;  //生产日期
            if (!(validDate.HasValue) && !AppUtils.IsNullOrZero(daysNum) && produceDate.HasValue)
            {
                data["validdate"] = produceDate.Value.AddDays((int)daysNum).ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// 商品条码双击事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectGoodsNumberDouble(object sender, EventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;

            IHashObject selectedRowData = grid.SelectedRowData;
            if (selectedRowData == null) return;
            // Double-click does nothing when the row has a batch price of at least 0 under Costing
            // 3. This is the same rule that makes SetGoodsNumberReadOnly lock the goodsnumber
            // column.
            if (selectedRowData.GetValue<decimal>("goodsnumberprice", -1) >= 0 && SysData.Costing == 3) return;
            doSelectGoodsNumber(sender, e);
        }
        /// <summary>
        /// 货位发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCargoChange(object sender, EventArgs e)
        {
            // A missing cutoff falls back to today. A missing selection becomes an empty row,
            // which the product guard then rejects.
            String StockQtyEndDate = Form.StockQtyEndDate.Value == null ? DateTime.Now.ToString("yyyy-MM-dd") : Form.StockQtyEndDate.Value.ToString();//截止时间为空时取当天

            String ktypeid = Pack.stockEdit.Value.ToString();
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            if (String.IsNullOrEmpty(rowData.GetValue<string>("typeid", String.Empty)) || String.IsNullOrEmpty(ktypeid))
            {
                return;
            }
            bool isSerialsel = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式

            Service.GetRowStockQty(rowData, ktypeid, (bool)Form.IfWx.Value, StockQtyEndDate, isSerialsel,
                         delegate(IHashObject ReturnList)
                         {
                             isRefreshQty = true;
                             oldStockEndDate = Form.StockQtyEndDate.Value.ToString();
                             // The asynchronous result is written to whichever row is selected
                             // when the callback runs.
                             Form.Grid.ModifySelectedRowData(ReturnList);
                         });
        }
        /// <summary>
        /// 账面数截止时间发生变化时需要刷库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStockEndDateChange(object sender, EventArgs e)
        {
            // Any change to the cutoff marks the book quantities as stale until a fetch sets the
            // flag again.
            isRefreshQty = false;
        }

        /// <summary>
        /// 助记码输入回车时，截止时间为空则取当天
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoEntryCodeEnter(object sender, EnterPressEventArgs e)
        {
            // A blank cutoff is set to today's date before the base entry-code handling runs, so
            // the lookups it triggers read a date from the editor.
            if (Form.StockQtyEndDate.Value == null || string.IsNullOrEmpty(Form.StockQtyEndDate.Value.ToString()))
            {
                Form.StockQtyEndDate.Value = DateTime.Now.ToString("yyyy-MM-dd");
            }
            base.DoEntryCodeEnter(sender, e);
        }
        #endregion
        #region 导入
        /// <summary>
        /// 导入功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doImport(object sender, EventArgs e)
        {
            // Import works only while the bill-assistant control is visible. Without a subsite
            // (when subsites are required) or a warehouse, CheckError rejects the import.
            if (!Form.BillAssistant.IsVisible)
            {
                return;
            }
            IHashObject master = Pack.Form.SaveData().Clone();
            UIUtils.CheckError((string.IsNullOrEmpty(master.GetValue<string>("stypeid")) && SysData.IfSType), "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(master.GetValue<string>("ktypeid")), "请先选择盘点仓库！");

            // The key joins the user id, the fixed bill code "306", the subsite, the warehouse and
            // a merge flag. Example: user U, subsite S, warehouse K with merging on gives
            // "Uя306#S*K*1".
            string userId = UserInfo.UserID + "я" + "306" + "#" + master.GetValue<string>("stypeid") + "*" + master.GetValue<string>("ktypeid");

            if (Form.MergeQty.IsVisible && Form.MergeQty.IsChecked)//合并数量
            {
                userId += "*1";
            }
            else
            {
                userId += "*0";
            }

            #region 删除以前导入存储的数据
            (Service as GoodsBillServiceProxy).DeleteImportInfo(UserInfo.UserID, "306");
            #endregion
            // The typeids of the current rows are staged with ImportInfo before the import dialog
            // is sent its settings. Staged data from earlier imports is deleted first.
            IList grdData = Form.Grid.SaveData();
            IList typeData = new HashObjectList();
            IList resultdata = new HashObjectList();
            // 将已有商品传给导入
            foreach (IHashObject row in grdData)
            {
                HashObject instock = new HashObject();
                instock["typeid"] = row["typeid"];
                typeData.Add(instock);
            }
            (Service as GoodsBillServiceProxy).ImportInfo(UserInfo.UserID, "306", typeData);
            HashObject sendData = new HashObject();
            sendData.Add(ConfigKeyData.UserID, userId);
            sendData.Add("billtype", "306");
            ImportUtils.SendConfigData("库存盘点单.xml", ImportUtils.Add(sendData));
            IList viewData = (Service as GoodsBillServiceProxy).ShowImportInfoByPricesByStock(UserInfo.UserID, "306");
            //将表格中已有数据加载到导入的数据中
            if (viewData != null && viewData.Count > 0)
            {
                // flag blocks quantity merging for a single stock-count bill under the cargo,
                // batch-number or free-item settings when Costing is not 3.
                bool flag = (Pack.BillType == BillType.StocksCheckSingle) && SysData.Costing != 3 && (UserConfig.mngcargospace || UserConfig.IfUseGoodsNumber || SysData.IsFreeItem) ? true : false;
                // The existing grid rows are added after the imported ones, so they go through the
                // same recalculation and merging, and the grid is then replaced by the combined
                // list.
                foreach (IHashObject row in grdData)
                {
                    viewData.Add(row);
                }
                #region 计算数量、单位等相关信息
                for (int i = 0, count = viewData.Count; i < count; i++)
                {
                    HashObject row = (HashObject)viewData[i];
                    row["discount"] = 1;
                    row["tax"] = 0;
                    //注意此处有外键关联，不能强制转换成0
                    row["itemid"] = row.GetValue<string>("itemid","0");
                    bool flag1 = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
                    // Each row's book quantity is fetched synchronously, one service call per row.
                    // A missing cutoff uses the current date's default string form.
                    Service.GetRowStockQty(row, Form.Stock.Value.ToString(), Form.IfWx.IsChecked, Form.StockQtyEndDate.Value == null ? DateTime.Now.Date.ToString() : Form.StockQtyEndDate.Value.ToString(), flag1).CopyTo(row);//刷出导入数据的库存数量
                    // qty is rebuilt from the imported mqty and munitrate, and a null mqty gives a
                    // null qty. Example: mqty 3 and munitrate 12 give qty 36, and with stockqty 30
                    // the difference is 6.
                    row["qty"] = row.GetValue<decimal?>("mqty") * row.GetValue<decimal>("munitrate", (decimal)1.0);
                    row["countqty"] = row.GetValue<decimal?>("qty") - row.GetValue<decimal?>("stockqty");
                    row["countmqty"] = row.GetValue<decimal?>("mqty") - row.GetValue<decimal?>("stockmqty");
                    Math._round(row, "countqty", DigitConfig.GetRountDigit(DigitType.Qty));
                    Math._round(row, "countmqty", DigitConfig.GetRountDigit(DigitType.Qty));
                    if (row.ContainsKey("nunit") && !String.IsNullOrEmpty(row.GetValue<string>("nunit", string.Empty)))
                    {//有浮动单位的情况下
                        if (row.GetValue<decimal>("unitrate", 1) == 0m)
                        {
                            row["nqty"] = 0;
                        }
                        else
                        {
                            row["nqty"] = row.GetValue<decimal?>("qty") / row.GetValue<decimal>("unitrate", 1);
                        }
                        row["countnqty"] = row.GetValue<decimal?>("nqty") - row.GetValue<decimal>("stocknqty", 1);
                        Math._round(row, "countnqty", DigitConfig.GetRountDigit(DigitType.Qty));
                    }
					row["pricesource"] = "来自单据信息导入";
                    // Builds readable conversion text, with trailing zeros dropped from the rate.
                    // Example: munit "box", rate 12.5000 and unit "pc" give "1 box = 12.5 pc".
                    row["conversionrelationship"] = string.Format("1 {0} = {1} {2}", row.GetValue<string>("munit", ""), row.GetValue<decimal>("munitrate", 1).ToString("0.########"), row.GetValue<string>("unit", ""));
                    row["kfullname"] = Form.Stock.Text;
                    row["ktypeid"] = Form.Stock.Value;
                    bool isGoMerge = false;
                    //合并相同商品的数量
                    if (Form.MergeQty.IsVisible && Form.MergeQty.IsChecked && !flag)
                    {
                        if (resultdata != null && resultdata.Count > 0)
                        {
                            for (int j = 0; j < resultdata.Count; j++)
                            {
                                IHashObject rowdata = resultdata[j] as HashObject;
                                if (rowdata != null && row.GetValue<string>("typeid") == rowdata.GetValue<string>("typeid") && row.GetValue<string>("cargoid") == rowdata.GetValue<string>("cargoid") && row.GetValue<string>("entrycode","") == rowdata.GetValue<string>("entrycode",""))
                                { //商品相同，数量相加
                                    rowdata["qty"] = rowdata.GetValue<decimal?>("qty", 0) + row.GetValue<decimal?>("qty", 0);
                                    rowdata["mqty"] = rowdata.GetValue<decimal?>("mqty", 0) + row.GetValue<decimal?>("mqty", 0);
                                    rowdata["countqty"] = rowdata.GetValue<decimal?>("qty") - row.GetValue<decimal?>("stockqty");
                                    rowdata["countmqty"] = rowdata.GetValue<decimal?>("mqty") - row.GetValue<decimal?>("stockmqty");
                                    Math._round(rowdata, "countqty", DigitConfig.GetRountDigit(DigitType.Qty));
                                    Math._round(rowdata, "countmqty", DigitConfig.GetRountDigit(DigitType.Qty));
                                    resultdata[j] = rowdata;
                                    isGoMerge = true;
                                }
                            }
                        }
                        if (isGoMerge)
                        {
                            continue;
                        }
                    }
                    // When both settings are on, a row that already has a production date gets the
                    // bill date instead. Rows without one are left blank.
                    if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate && !String.IsNullOrEmpty(row.GetValue<string>("producedate", String.Empty))) //生产日期使用单据日期
                    {
                        row["producedate"] = Form.BillDate.Value;
                    }
                    if (UserConfig.ChangeDateCalculate && UserConfig.IfUseValidDate && UserConfig.IfUseProduceDate && !String.IsNullOrEmpty(row.GetValue<string>("producedate", String.Empty)) && row.GetValue<int>("usefullifeday") != 0 && String.IsNullOrEmpty(row.GetValue<string>("validdate", string.Empty)))
                    {//启用生产日期 + 到期日期的情况下根据生产日期计算到期日期
                        row["validdate"] = row.GetValue<DateTime>("producedate").AddDays(row.GetValue<int>("usefullifeday"));
                    }
                  
                    resultdata.Add(row);
                }
                #endregion
                // The assistant-unit text is built only after all merging, so it matches the final
                // quantities.
                foreach (IHashObject row in resultdata)
                {
					row["stockcauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("stockqty", 0), row);
					row["cauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("qty", 0), row);
					row["countcauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("countqty", 0), row);
                }
                // After the grid takes the imported rows, the staged import data for this user and
                // bill code is deleted.
                Form.Grid.DataSource = resultdata;
                #region 删除以前导入存储的数据
                (Service as GoodsBillServiceProxy).DeleteImportInfo(UserInfo.UserID, "306");
                #endregion
            }
        }
        /// <summary>
        /// 根据names的数据获取pricetype值
        /// </summary>
        /// <returns></returns>
        public  string GetPricetype(object d)
        {
            
            // Maps 1 to 10 to "PreSalePrice" plus the number, and 11, 12 and 13 to fixed names.
            // Any other number, including the 0 that Convert gives for null, yields "". Example: 3
            // gives "PreSalePrice3".
            string result = "";
            int iype = Convert.ToInt32(d);
            if (iype >= 1 && iype <= 10)
            {
                result = "PreSalePrice" + iype;

                return result;
            }
            switch (iype)
            {
                case 11:
                    result = "RetailPrice";
                    break;
                case 12:
                    result = "TopSalePrice";
                    break;
                case 13:
                    result = "LowSalePrice";
                    break;

            }
            return result;

        }
        #endregion
        //商品条码改变后刷新选中行的库存数量
        public void doGoodsNumberChanged( object sender, EventArgs e ) {

			// Fetches the selected row's book quantity synchronously, adds assistant-unit text and
			// writes it back. isRefreshQty is not set here.
			IHashObject rowData = Form.Grid.SelectedRowData;
			if (rowData != null) {
                bool flag = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
				IHashObject ResultData = this.Service.GetRowStockQty(rowData, Form.Stock.Value.ToString(), (bool)Form.IfWx.Value, Form.StockQtyEndDate.Value.ToString(), flag);
				ResultData["stockcauqty"] = GetAssistantUnitSpecial(ResultData.GetValue<decimal>("stockqty", 0), ResultData);
				ResultData["cauqty"] = GetAssistantUnitSpecial(ResultData.GetValue<decimal>("qty", 0), ResultData);
				ResultData["countcauqty"] = GetAssistantUnitSpecial(ResultData.GetValue<decimal>("countqty", 0), ResultData);
				Form.Grid.ModifySelectedRowData(ResultData);
			}

		}

        /// <summary>
        /// 表格绑定数据后刷新辅助单位数量
        /// </summary>
        /// <param name="sender"></param>
        public void doGridDataBind(object sender, EventArgs e)
        {
            // Runs only for a single stock-count bill that has rows. It locks the count-mode
            // button and rebuilds the assistant-unit text, writing each row back at its
            // __rowIndex, which defaults to 0.
            if (Pack.BillType == BillType.StocksCheckSingle && Pack.Grid.SaveData().Count > 0)//表体有数据
            {
                Button StockCheckWay = Form.FindControl("StockCheckWay") as Button;
                if (StockCheckWay != null)
                {
                    StockCheckWay.IsEnabled = false;
                }
                IList grdata = Form.Grid.SaveData();
                foreach (IHashObject row in grdata)
                {
                    row["stockcauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("stockqty", 0), row);
                    row["cauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("qty", 0), row);
                    row["countcauqty"] = GetAssistantUnitSpecial(row.GetValue<decimal>("countqty", 0), row);
                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                }
            }
        }
        /// <summary>
        /// 盘点方式按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void StockCheckWayClick(object sender, EventArgs e) {
			Button stockCheckWay = sender as Button;
            // Mode switching is ignored unless UserConfig.SerialSelstockCheck is on. The button
            // text names the mode a click switches to, so "序列号盘点" enters serial counting.
            if (!UserConfig.SerialSelstockCheck) return;
			if (stockCheckWay.Text == "序列号盘点") {
				SerialCheckControl(stockCheckWay);
			} else {
				// Leaving serial counting shows the cargo and cutoff controls again, hides the
				// serial columns and panel, and sets the mode value to "0". Batch columns are
				// re-enabled, with visibility following the server context flags.
				stockCheckWay.Text = "序列号盘点";
				Form.IfWx.IsVisible = true;
				Form.StockQtyEndDate.IsVisible = true;
				Form.Grid.FindColumn("ptypeserial").IsVisible = false;
				Form.Grid.FindColumn("stockcheckserial").IsVisible = false;
                Form.SerialPanel.IsExpanded = false;
                Form.SerialPanel.IsEnabled = false;
				if (SysData.Costing == 0) {					
					Form.MergeQty.IsVisible = true;
				} else {
					Form.MergeQty.IsVisible = false;
				}
				Form.stockCheckWay.Value = "0";

				Form.Grid.FindColumn("itemid").IsEnabled = true;
				Form.Grid.FindColumn("producedate").IsEnabled = true;
				Form.Grid.FindColumn("validdate").IsEnabled = true;
				Form.Grid.FindColumn("cargoid").IsEnabled = true;
				Form.Grid.FindColumn("goodsnumber").IsEnabled = true;
				Form.Grid.FindColumn("itemid").IsVisible = Convert.ToBoolean(ServerContext["IfUserFreeCustom"]);
				Form.Grid.FindColumn("producedate").IsVisible = Convert.ToBoolean(ServerContext["IfUseProduceDate"]);
				Form.Grid.FindColumn("validdate").IsVisible = Convert.ToBoolean(ServerContext["IfUseValidDate"]);
                Form.Grid.FindColumn("cargoid").IsVisible = Convert.ToBoolean(ServerContext["IfUseCargoSpace"]);
				Form.Grid.FindColumn("goodsnumber").IsVisible = Convert.ToBoolean(ServerContext["IfUseGoodsNumber"]);
				Form.SerialPrint.IsVisible = false;//打印序列号按钮仅在序列号盘点时有效
				Form.SerialPrint.IsEnabled = false;
				Form.SerialPrintNum.IsVisible=false;
			}
		}
        /// <summary>
        /// 盘点方式选择序列号盘点时候所作的操作
        /// </summary>
        /// <param name="btnStockCheck">盘点方式的按钮</param>
		private void SerialCheckControl(Button btnStockCheck) {
			// A null button means the call came from Initialize, so the form's own button is
			// relabelled. Serial counting turns IfWx off and hides it together with the cutoff
			// editor, and sets the mode value to "1".
			if (btnStockCheck != null) {
				btnStockCheck.Text = "商品盘点";
			} else {
				Form.StockCheckWay.Text = "商品盘点";
			}
            Form.IfWx.IsChecked = false;
			Form.IfWx.IsVisible = false;
			Form.StockQtyEndDate.IsVisible = false;
			Form.Grid.FindColumn("ptypeserial").IsVisible = Convert.ToBoolean(ServerContext["IfUseSerial"]);
			Form.Grid.FindColumn("stockcheckserial").IsVisible = Convert.ToBoolean(ServerContext["IfUseSerial"]);
            Form.SerialPanel.IsEnabled = Convert.ToBoolean(ServerContext["IfUseSerial"]);
			Form.stockCheckWay.Value = "1";//序列号盘点录入
			// Without serial relations, the batch and cargo columns are hidden and disabled,
			// because every serial row is placed by SerialRunner rather than by its dimensions.
			if (!UserConfig.serialRelation) {
				Form.Grid.FindColumn("itemid").IsVisible = false;//自由项
				Form.Grid.FindColumn("producedate").IsVisible = false;//生产日期
				Form.Grid.FindColumn("validdate").IsVisible = false;//到期日期
				Form.Grid.FindColumn("cargoid").IsVisible = false;//货位
				Form.Grid.FindColumn("goodsnumber").IsVisible = false;//商品条码
				Form.Grid.FindColumn("itemid").IsEnabled = false;
				Form.Grid.FindColumn("producedate").IsEnabled = false;
				Form.Grid.FindColumn("validdate").IsEnabled = false;
				Form.Grid.FindColumn("cargoid").IsEnabled = false;
				Form.Grid.FindColumn("goodsnumber").IsEnabled = false;
			}
			Form.SerialPrint.IsVisible = true;
			Form.SerialPrint.IsEnabled = true;
			Form.SerialPrintNum.IsVisible = true;
			// Quantity merging is unchecked and hidden in serial mode.
			Form.MergeQty.IsChecked = false;
			Form.MergeQty.IsVisible = false;
		}

		internal void doGetSNDisplayText( object sender, ColumnGetDisplayTextEventArgs e ) {
			// Display text for the serial column comes from SerialRunner.
			this.SerialRunner.doStockCheckGetSNDisplayText(sender, e);
		}
        /// <summary>
        /// 仓库发生改变级联改变表体数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doKtypeChange(object sender, EventArgs e)
        {
            // After the base warehouse change, each row's book quantity is fetched synchronously
            // for the new warehouse, one service call per row, and written back at the same index.
            base.doKtypeChange(sender, e);
            IList grids = Form.Grid.SaveData();
            for (int i = 0; i < grids.Count; i++)
            {
                IHashObject rowData = (IHashObject)grids[i];
                if (rowData != null)
                {
                    bool flag = Pack.stockCheckWay.Value != null && !string.IsNullOrEmpty(Pack.stockCheckWay.Value.ToString()) && Pack.stockCheckWay.Value.ToString() != "0" ? true : false;//盘点方式
                    IHashObject ResultData = this.Service.GetRowStockQty(rowData, Form.Stock.Value.ToString(), (bool)Form.IfWx.Value, Form.StockQtyEndDate.Value.ToString(), flag);
                    Form.Grid.ModifyRowData(i, ResultData, true);
                }
            }
        }
		/// <summary>
		/// 比较表格行和选中行的仓库、货位、自由项、条码、日期等，区分是不是一样的货品
		/// </summary>
		public static string CompareGoodsDimension(IHashObject gridRowData, IHashObject selectedRowData)
		{
            // A null grid row returns "Cover", so the caller fills that row instead of comparing.
            // Values of "0" for cargo and free item become "", so they match blanks.
            if (gridRowData == null)
            {
                return "Cover";
            }
            IDictionary<string, string> gridDict = new Dictionary<string, string>();
			IDictionary<string, string> selectDict = new Dictionary<string, string>();
			gridDict["ktypeid"] = gridRowData.GetValue<string>("ktypeid", "") ?? "";
			gridDict["cargoid"] = gridRowData.GetValue<string>("cargoid", "") == "0"
									  ? ""
									  : gridRowData.GetValue<string>("cargoid", "") ?? "";
			gridDict["itemid"] = gridRowData.GetValue<string>("itemid", "") == "0"
									 ? ""
									 : gridRowData.GetValue<string>("itemid", "") ?? "";

			gridDict["goodsnumber"] = gridRowData.GetValue<string>("goodsnumber", "") ?? "";
			gridDict["producedate"] = gridRowData.GetValue<string>("producedate", "") ?? "";
			gridDict["validdate"] = gridRowData.GetValue<string>("validdate", "") ?? "";
			//加权情况下成本价不同不合并
			if (SysData.Costing == 3)
			{
				gridDict["costprice"] = gridRowData.GetValue<string>("costprice", "") ?? "";
			}
            // A grid row with no serial and every dimension empty returns "Cover", which marks it
            // as a blank row for the picked data to fill.
            if (String.IsNullOrEmpty(gridRowData.GetValue<string>("serial", String.Empty)) && gridDict.Values.Where(item => item != "").Count() == 0)
            {//表格行没有任何维度数据时直接覆盖
                return "Cover";
            }

            selectDict["ktypeid"] = selectedRowData.GetValue<string>("ktypeid", "") ?? "";
			selectDict["cargoid"] = selectedRowData.GetValue<string>("cargoid", "") == "0"
										? ""
										: selectedRowData.GetValue<string>("cargoid", "") ?? "";
			selectDict["itemid"] = selectedRowData.GetValue<string>("itemid", "") == "0"
									   ? ""
									   : selectedRowData.GetValue<string>("itemid", "") ?? "";
			selectDict["goodsnumber"] = selectedRowData.GetValue<string>("goodsnumber", "") ?? "";
			selectDict["producedate"] = selectedRowData.GetValue<string>("producedate", "") ?? "";
			selectDict["validdate"] = selectedRowData.GetValue<string>("validdate", "") ?? "";
			//加权情况下成本价不同不合并
			if (SysData.Costing == 3)
			{
				selectDict["costprice"] = selectedRowData.GetValue<string>("costprice", "") ?? "";
			}
            // Every grid dimension must equal the picked row's value. The one exception is a
            // serial product whose grid row has no serial: an empty grid value there is skipped.
            // Example: empty cargo versus "7" is skipped, while warehouse "K1" versus "K2" returns
            // "Mismatch".
            foreach (KeyValuePair<string, string> item in gridDict)
            {
                if ((gridRowData.GetValue<int>("ifserial", 0) == 1 || selectedRowData.GetValue<int>("ifserial", 0) == 1) &&
                    String.IsNullOrEmpty(gridRowData.GetValue<string>("serial", string.Empty)) &&
                    String.IsNullOrEmpty(item.Value)
                    )
                {
                }//序列号商品且表格行没有序列号时，空维度不参与比较
                else if (!selectDict.ContainsKey(item.Key) || item.Value != selectDict[item.Key])
                {
                    return "Mismatch";
                }
            }
            return "Equal";
		}
		/// <summary>
		/// 根据数量和单据行获得辅助单位的数据
		/// </summary>
		/// <param name="qty">数量</param>
		/// <param name="data">当前行的数据</param>
		/// <returns>返回辅助单位</returns>
		private string GetAssistantUnitSpecial(decimal qty, IHashObject data)
		{
			// Formatting of assistant-unit text is left to ClientBillUtils, and it receives the
			// row so that it can read the row's own unit data.
			return ClientBillUtils.GetAssistantUnitSpecial(qty, data);
		}    
		/// <summary>
		/// Starts as true, so a validation before any date change keeps the cutoff. oldStockEndDate
		/// starts at the system's current date, which doVaildata restores if the cutoff is changed
		/// and then never refreshed.
		/// </summary>
		private bool isRefreshQty = true;
		private string oldStockEndDate = SysData.CruDate;
        //序列号批量选择时的首行行号
        int firstrowindex = -1;

	}
}
