/*
 * Handles the Enter key in a goods column of a bill grid: it turns the typed code, name or other
 * entry text into a goods row and writes that row into the grid. Run builds a fresh instance for
 * each key press. RunIt checks the edit state, builds the query with MakeParams and runs
 * GridQueryInfo. It then fills in cargo defaults, tries the scan merge in doIfSumPtype and maps
 * the result through the converter delegate, adding cached goods fields. Bill-type rules follow:
 * stock-check merging, employee binding, price tracking, dates and serial numbers, before the row
 * is written, goods-number selection starts and the cursor moves. The static helpers serve simpler
 * selectors: MakeSimpleParams with DoSimpleQuery, and CombinationPtypeEnterpress for combination
 * goods.
 */
using CarpaClient;
using CarpaClient.Vch;
namespace SelneFen.Vch
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Math = CarpaClient.Math;

	/// <summary>
	/// Worker for one Enter press; its fields are filled by Run through an object initializer and
	/// are not shared across presses.
	/// </summary>
	public class PTypeUserCodeEnterPressRunner
	{
        /// <summary>
        /// The column that raised the event; its DataField picks which field MakeParams searches
        /// and which value of the result is written back into the edit.
        /// </summary>
        SelectorColumn col;
        DataGrid grid;
        /// <summary>
        /// Clone of the finished row taken just before it is written, so later changes to
        /// newRowData in callbacks do not alter it.
        /// </summary>
        IHashObject temprowdata;
        /// <summary>
        /// Clone of the row that was selected before the lookup; it stays null when no row was
        /// selected, and that choice picks the branch that handles serial numbers.
        /// </summary>
        IHashObject tempselectdata;


        GoodsBillUI pack;
		RowDataConverter rowConverter;
		RowDataAccountQtyAndVirtualStockQty accountQtyHandler;

        /// <summary>
        /// Query parameter bag sent to the goods lookup; every field is typed object so control
        /// values of any kind can be stored, and the base class turns it into a hash through
        /// ToHashObj, ToHash, FillHash and FromHash.
        /// </summary>
        public class Param_UserCodeFullNameEnterPress : CarpaServer.Common.ObjectHashMapper
        {
            public object dbname;
            public object usercode;
            public object fullname;
            public object entrycode;
            public object gridid;
            public object condition;
            public object strktypename;
            public object ktypeid;
            public object btypetrack;
            public object btypeid;
            public object intbilltype;
            public object stretypename;
            public object etypeid;
            public object strbilldate;
            public object strdtypename;
            public object strvipcardcode;
            public object stypeid;
            public object IfUseMulKtype;
            public object Ktypeid;
            public object Billtypeid;
            public object cargoid;
            public object cargoktypeid;
            public object denominated;
            public object denominatedname;
            public object cid;
            public object mode;
            public object mcid;

            /// <summary>
            /// Converts the stored bill type value, which may be a boxed int or a numeric string,
            /// into the enum; for example "11" becomes the member with value 11, a null value gives
            /// 0, and non-numeric text makes Convert.ToInt32 throw.
            /// </summary>
            public CarpaServer.Common.Proxy.BillType AsBillType()
            {
                return (CarpaServer.Common.Proxy.BillType)Convert.ToInt32(intbilltype);
            }
        };

        /// <summary>
        /// Entry point wired to the selector; sender must be a SelectorColumn or the cast throws.
        /// retRowData is filled only when the lookup runs in the combination grid while combination
        /// style is in use.
        /// </summary>
        public static void Run(object sender, ref MockSelectorEnterPressEventArgs e, DataGrid grid, GoodsBillUI Pack, RowDataConverter converter, RowDataAccountQtyAndVirtualStockQty RowDataAccountQtyAndVirtualStockQty, IHashObject retRowData = null)
		{
			new PTypeUserCodeEnterPressRunner
            {
                Pack = Pack,
				converter = converter,
				RowDataAccountQtyAndVirtualStockQty = RowDataAccountQtyAndVirtualStockQty,
                col = (SelectorColumn)sender,
                grid = grid
            }.RunIt(ref e, retRowData);
		}

        

		public GoodsBillUI Pack
		{
			get { return this.pack; }
			set { this.pack = value; }
		}

		public RowDataConverter converter
		{
			get { return this.rowConverter; }
			set { this.rowConverter = value; }
		}
		public RowDataAccountQtyAndVirtualStockQty RowDataAccountQtyAndVirtualStockQty
		{
			get { return this.accountQtyHandler; }
			set { this.accountQtyHandler = value; }
		}

        /// <summary>
        /// Works through the bill and edit state in order and reports the outcome through e.Cancel
        /// and e.FocusNext. Several early returns leave e untouched, so the caller's own Enter
        /// handling then applies.
        /// </summary>
        private void RunIt(ref MockSelectorEnterPressEventArgs e, IHashObject retRowData = null)
        {
            string dataField = this.col.DataField;
            Form form = this.Pack.Form;
            SelectorEdit edit = (SelectorEdit)e.Edit;
            // Non-empty text that was not edited since it was set means the row already holds this
            // goods, so nothing is queried; on INTEMP bills the usercode column instead jumps to
            // the same column of the next row.
            if ((edit.Text != "") && !edit.IsTextChanged)
            {
                if ((dataField == "usercode") && (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.INTEMP))
                {
                    e.Cancel = true;
                    e.FocusNext = false;
                    this.grid.FocusNextRowColumn("usercode");
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                string str2 = edit.Text;
                // An empty usercode on an INTEMP bill ends row entry and moves focus to the
                // TotalInmoney field when the form has one.
                if (((this.Pack.BillType == CarpaServer.Common.Proxy.BillType.INTEMP) && (dataField == "usercode")) && string.IsNullOrEmpty(str2))
                {
                    e.Cancel = true;
                    e.FocusNext = false;
                    if (this.Pack.Form.GetControl<NumberEdit>("TotalInmoney") != null)
                    {
                        this.Pack.Form.GetControl<NumberEdit>("TotalInmoney").Focus();
                    }
                }
                else
                {
                    // Empty text on any other bill or column returns without setting e.
                    if (str2 == "")
                    {
                        return;
                    }
                    IHashObject rowData = null;

                    // The selected row is cloned before the query so that the copy still shows the
                    // state before this press. It decides the stock-check merge (no row or an
                    // empty row) and the serial-number handling further down.
                    IHashObject curRowData = this.grid.SelectedRowData;
                    if (curRowData != null)
                    {
                        rowData = curRowData.Clone();
                    }
                    // The index is captured now so that the goods-number callback, which may run
                    // after selection changes, updates the row that was current at press time.
                    int rowIndex = this.grid.SelectedRowIndex;                    
                    GoodsNumberRunner.SelectedGoodsNumberResult onSelected = (_rowData, GoodsNumberdataList, isFillQty) =>
                    {
                        GoodsNumberRunner.AfterGoodsNumberSelected(this.Pack, this.grid, _rowData, GoodsNumberdataList, rowIndex, 0, isFillQty);
                    };

                    // If the text equals the value already stored in the row for this field, the
                    // lookup is skipped and the key press is only cancelled.
                    if ((curRowData != null) && curRowData.ContainsKey(dataField) && (str2 == Convert.ToString(curRowData[dataField])))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // MakeParams may stop with a CheckError when required bill-head data such
                        // as the warehouse or business unit is missing.
                        HashObject paramHash = MakeParams(this.Pack, dataField, str2, this.grid);
                        // Tells the server whether combination goods may be returned; COMBINATION
                        // bills always allow them.
                        paramHash["existcombination"] = this.Pack.UsedCombinationStyle() ? 1 : 0;
                        if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.COMBINATION)
                        {
                            paramHash["existcombination"] = 1;
                        }

                        // Sends the settlement unit chosen by MakeParams a second time under
                        // another key for the server query.
                        paramHash["chvdenominated"] = paramHash["denominated"];

                        // 如果cargoid（入库） incargoid（出库） outcargo（移仓、调拨单） 都不显示，则赋值为空
                        if (!(((this.grid.FindColumn("cargoid") != null) && (this.grid.FindColumn("cargoid").DesignVisible || this.grid.FindColumn("cargoid").IsVisible))
                            || ((this.grid.FindColumn("outcargoid") != null) && (this.grid.FindColumn("outcargoid").DesignVisible || this.grid.FindColumn("outcargoid").IsVisible))
                            || ((this.grid.FindColumn("incargoid") != null) && (this.grid.FindColumn("incargoid").DesignVisible || this.grid.FindColumn("incargoid").IsVisible))))
                        {
                            paramHash["cargoid"] = "";
                        }
                        // Service goods are excluded from the lookup for bill types that do not
                        // show them.
                        if (!AppBillUtils.isShowServiceGoods(this.Pack.BillType))
                        {
                            paramHash["isservice"] = "0";
                        }
                        // Returns null when no goods matches the text or when the goods is outside
                        // the user's rights.
                        IHashObject row = (IHashObject)this.Pack.Service.GridQueryInfo(paramHash);
                        // A result without a cargo space (cargoid 0 or missing) takes the cargo of
                        // the selected row in Pack.Grid when that row has a cargoid key at all,
                        // since the default of -1 detects the missing key. Otherwise it takes the
                        // default cargo of the result's warehouse, and stays empty when there is
                        // none.
                        if (row != null && row.GetValue<int>("cargoid", 0) == 0)
                        {
                            if (Pack.Grid != null && Pack.Grid.SelectedRowData != null && Pack.Grid.SelectedRowData.GetValue<int>("cargoid", -1) != -1)
                            {
                                row["cargoid"] = Pack.Grid.SelectedRowData.GetValue<int>("cargoid", 0);
                                row["cargofullname"] = Pack.Grid.SelectedRowData.GetValue<string>("cargofullname", "");
                                row["cargoidname"] = Pack.Grid.SelectedRowData.GetValue<string>("cargofullname", "");
                            }
                            else
                            {
                                IHashObject defaultCargoData = Pack.Service.GetDefaultCargo(row.GetValue<string>("ktypeid"));
                                if (defaultCargoData != null)
                                {
                                    row["cargoid"] = defaultCargoData.GetValue<int>("cargoid", 0);
                                    row["cargofullname"] = defaultCargoData.GetValue<string>("cargofullname", "");
                                    row["cargoidname"] = defaultCargoData.GetValue<string>("cargofullname", "");
                                }
                            }
                        }

                        // Not found: the alert is shown and the caret stays in the edit so the
                        // text can be corrected.
                        if (row == null)
                        {
                            UIUtils.CheckAlert(true, "系统没有该商品或者该商品不在您权限范围内！");
                            e.FocusNext = false;
                            e.Cancel = true;
                        }
                        else
                        {
                            // A result whose usercode is "*" ends the handler with e left as it
                            // is; CombinationPtypeEnterpress uses the same marker for several
                            // matches.
                            if (row["usercode"].ToString() == "*")
                            {
                                return;
                            }
                            // In the combination grid the raw result is only handed back to the
                            // caller through retRowData and no grid row is built here.
                            if ((this.grid == this.Pack.GridCombination) && this.Pack.UsedCombinationStyle())
                            {
                                row.CopyTo(retRowData);
                                e.Cancel = true;
                                return;
                            }
                            // With scan mode on, a goods that matches an existing row only adds 1
                            // to that row's mqty; the edit is cleared and the caret stays so the
                            // next code can be scanned.
                            if (doIfSumPtype(grid, row, Pack))
                            {
                                edit.Text = "";
                                e.Cancel = true;
                                e.FocusNext = false;
                                return;
                            }

                            // The edit shows the value stored in the result for the searched
                            // field, for example the full usercode when part of a name was typed.
                            edit.Value = row[dataField];                                                        
                            IHashObject newRowData = new HashObject();

                            //业务草稿单随订单回车
                            if ((this.Pack.BillType == CarpaServer.Common.Proxy.BillType.SBKD || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.PBKD) && this.Pack.IfWx != null && this.Pack.IfWx.IsChecked)
                            {
                                row["cargoid"] = 0;
                                row["cargoidname"] = "";
                            }
                            // Stock checks with cargo-space management clear the cargo so it must
                            // be picked per row.
                            if ((this.Pack.BillType == CarpaServer.Common.Proxy.BillType.STOCKCHECK) && UserConfig.mngcargospace)
                            {
                                row["cargoid"] = null;
                                row["cargofullname"] = null;
                            }

                            // The converter delegate maps the server row into grid-row shape, and
                            // the cached goods fields are merged in under "typeid_" keys (see
                            // AdjustCacheData). The UpdateCache call also refreshes the shared
                            // client cache for this typeid.
                            newRowData = this.converter(row);
                            IHashObject cacheData = AdjustCacheData(XWClientBaseInfoCache.UpdateCache("ptype", "typeid", newRowData["typeid"]));
                            cacheData.CopyTo(newRowData);
                            // Marks the row so that its serial selection is treated as changed.
                            newRowData["ischangeserialsel"] = 1;

                            // With the cost-sale option checked, the price is labelled as coming
                            // from the cost price.
                            if (this.Pack.costSaleCheck != null && this.Pack.costSaleCheck.IsChecked == true)
                            {
                                newRowData["pricesource"] = "成本价";
                            }

                            CheckBox _mQty = (CheckBox)Pack.Form.FindControl("MergeQty");

                            //录入商品合并
                            if ((Pack.BillType == CarpaServer.Common.Proxy.BillType.STOCKCHECK&& (rowData == null||rowData.Count==0))&& _mQty.IsChecked==true)
                            {
                                // Snapshot of all rows of the main grid; an empty grid goes
                                // straight to appending the new row.
                                IList gridData = this.Pack.Grid.SaveData(true);
                                if (gridData.Count > 0)
                                {
                                    bool IfExceptvalue = false;
                                    bool IfOther = true;
                                    // Rows are scanned in order. The first row with the same
                                    // typeid gets one more unit and the method returns, so at most
                                    // one row changes. Rows with other goods are compared key by
                                    // key with the selected row, and IfOther stays false once any
                                    // compared row differs.
                                    for (int i = 0; i < gridData.Count; i++)
                                    {
                                        IHashObject gridrow = gridData[i] as IHashObject;
                                        if (gridrow.GetValue<string>("typeid", "") == newRowData.GetValue<string>("typeid", "")&&_mQty.IsChecked==true)
                                        {
                                            //当选择合并商品时
                                            gridrow["mqty"] = gridrow.GetValue<decimal>("mqty",0)+1;

                                            //重新计算数量,箱数
                                            new GridCalcRunnerNew(this.Pack).MQtyChange(gridrow);
                                            gridrow["countqty"] = gridrow.GetValue<decimal?>("qty") - gridrow.GetValue<decimal?>("stockqty");
                                            gridrow["countmqty"] = gridrow.GetValue<decimal?>("mqty") - gridrow.GetValue<decimal?>("stockmqty");

                                            Math._round(gridrow, "countqty", DigitConfig.GetRountDigit(DigitType.Qty));
                                            Math._round(gridrow, "countmqty", DigitConfig.GetRountDigit(DigitType.Qty));

                                            // 辅单位数量
                                            if (gridrow.ContainsKey("nunit") && !string.IsNullOrEmpty(gridrow.GetValue<string>("nunit", string.Empty)))
                                            {
                                                // A unit rate of 0 would divide by zero, so the
                                                // secondary quantity is set to 0 instead; a missing
                                                // rate counts as 1. With qty 36 and unitrate 12,
                                                // nqty is 3.
                                                if (gridrow.GetValue<decimal>("unitrate", 1) == 0)
                                                {
                                                    gridrow["nqty"] = 0;
                                                }
                                                else
                                                {
                                                    gridrow["nqty"] = gridrow.GetValue<decimal?>("qty") / gridrow.GetValue<decimal>("unitrate", 1);
                                                }
                                                gridrow["countnqty"] = gridrow.GetValue<decimal?>("nqty") - gridrow.GetValue<decimal>("stocknqty", 1);
                                                Math._round(gridrow, "countnqty", DigitConfig.GetRountDigit(DigitType.Qty));
                                            }

                                            // The assistant-unit texts for stock, counted and
                                            // difference quantities are rebuilt from the new
                                            // numbers.
                                            gridrow["stockcauqty"] = ClientBillUtils.GetAssistantUnitSpecial(gridrow.GetValue<decimal>("stockqty", 0), gridrow);
                                            gridrow["cauqty"] = ClientBillUtils.GetAssistantUnitSpecial(gridrow.GetValue<decimal>("qty", 0), gridrow);
                                            gridrow["countcauqty"] = ClientBillUtils.GetAssistantUnitSpecial(gridrow.GetValue<decimal>("countqty", 0), gridrow);
                                                                                                                             
                                            this.grid.ModifyRowData(i, gridrow, true);
                                            IfExceptvalue = true;
                                            e.FocusNext = false;
                                            e.Cancel = true;
                                            return;
                                        }
                                        //判断当前录入商品，是否与表格中相同
                                        foreach (string key in grid.SelectedRowData.Keys)
                                        {
                                            if (key == "__rowIndex")
                                                continue;
                                            if (gridrow.GetValue<string>(key, "") != newRowData.GetValue<string>(key, ""))
                                            {
                                                IfOther = false;
                                                break;
                                            }
                                        }
                                        // The selected row is overwritten in place only when every
                                        // row up to the last one matched the selected row on all
                                        // keys except __rowIndex.
                                        if (IfOther && i == gridData.Count - 1)
                                        {
                                            grid.ModifyRowData(grid.SelectedRowIndex, newRowData, true);
                                            e.FocusNext = true;
                                            e.Cancel = true;
                                            return;
                                        }
                                    }
                                    // No row was merged, so the goods is appended; CheckCanAppend
                                    // runs first so the grid can apply its append rules.
                                    if (!IfExceptvalue)
                                    {
                                        this.grid.CheckCanAppend();
                                        this.grid.AppendRowData(newRowData);
                                    }
                                    // Once stock-check rows exist, the StockCheckWay button is
                                    // disabled so the counting mode can no longer change.
                                    if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.STOCKCHECK && this.Pack.Form.FindControl("StockCheckWay") != null)
                                    {
                                       Button mingxi = this.Pack.Form.FindControl("StockCheckWay") as Button;
                                       if (mingxi != null)
                                       {
                                           mingxi.IsEnabled = false;
                                       }
                                    }
                                }
                                else
                                {
                                    this.grid.CheckCanAppend();
                                    this.grid.AppendRowData(newRowData);
                                }

                                e.FocusNext = true;
                                e.Cancel = true;
                                return;
                            }

                            var metempobj = new HashObject();
                            metempobj["typeid"] = row["typeid"];
                            metempobj["parid"] = row["parid"];
                            metempobj["leveal"] = row["leveal"];
                            metempobj["sonnum"] = row["sonnum"];
                            metempobj["soncount"] = row["soncount"];
                            //绑定成员修改开单员为所绑定成员
                            if (newRowData != null)
                            {
                                // On INTEMP and BUY bills each row takes the bill's employee. The
                                // employee's usercode is looked up, and the three employee fields
                                // are cleared when the lookup finds nothing.
                                if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.INTEMP || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.BUY)
                                {
                                    // Pack.Employee must not be null here, because its value is
                                    // read without a check.
                                    IList empdatalist = (this.Pack.Form.Service as CarpaServer.Vch.Proxy.GoodsBillServiceProxy).GetEmployeeInfo(this.Pack.Employee.Value.ToString());
                                    if (empdatalist.Count > 0)
                                    {
                                        newRowData["etypeid"] = this.Pack.Employee.Value;
                                        newRowData["efullname"] = this.Pack.Employee.Text;
                                        newRowData["eusercode"] = (empdatalist[0] as IHashObject).GetValue<string>("usercode", "");
                                    }
                                    else
                                    {
                                        newRowData["etypeid"] = "";
                                        newRowData["efullname"] = "";
                                        newRowData["eusercode"] = "";
                                    }
                                }
                            }

                            // Move and allot bills may replace the row's price with a tracked
                            // price; see FzjgDbTrackPriceOperate.
                            if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.MOVE || this.Pack.BillType == CarpaServer.Common.Proxy.BillType.ALLOT)
                            {
                                FzjgDbTrackPriceOperate(newRowData);
                            }

                            // 为商品添加保质期开始时间，日期暂时获取业务日期
                            if (SysData.Costing == 3)
                            {
                                DateEdit BillDate = (DateEdit)Pack.Form.FindControl("BillDate");
                                if (BillDate != null && BillDate.Value != null && !string.IsNullOrEmpty(BillDate.Value.ToString()))
                                {
                                    DateTime pickedup = Convert.ToDateTime(BillDate.Value);
                                    // Only the incoming grid of ASSEMBLE bills gets these dates.
                                    // An unset date (MaxValue or MinValue) returns from the whole
                                    // handler before the row is written and without setting e.
                                    if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ASSEMBLE && grid.Name == "GridIn")
                                    {
                                        if (pickedup == DateTime.MaxValue || pickedup == DateTime.MinValue)
                                            return;
                                        if (UserConfig.IfUseGoodsNumber && (Pack.Form.Service as CarpaServer.Vch.Proxy.GoodsBillServiceProxy).CheckPtypeIsUseGoodsnumber(newRowData))
                                        {
                                            // The goods number is the bill date written as six
                                            // digits: a two-digit year, then the month, then the
                                            // day.
                                            newRowData["goodsnumber"] = pickedup.ToString("yyMMdd");
                                        }
                                        if (UserConfig.IfUseProduceDate)
                                        {
                                            newRowData["producedate"] = pickedup.Date.ToShortDateString();
                                        }
                                        if (UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate && newRowData.GetValue<string>("usefullifeday", "0") != "0")
                                        {
                                            // Valid date = produce date plus shelf-life days; for
                                            // example a shelf life of 30 moves the date 30 days
                                            // on. Int32.Parse throws if usefullifeday is not an
                                            // integer.
                                            newRowData["validdate"] = pickedup.Date.AddDays(Int32.Parse(newRowData["usefullifeday"].ToString()));
                                        }
                                    }
                                }
                            }
                            temprowdata = newRowData.Clone();
                            if (rowData != null)
                            {
                                // Only set when a row was selected; a fresh instance per press
                                // means this is never left over from an earlier press.
                                tempselectdata = rowData.Clone();
                            }

                            if (tempselectdata != null)
                            {
                                // The serial branch is used when the goods takes serial numbers
                                // and the replaced row already held serialsel or serial text. This
                                // branch skips the date-dimension and stock-quantity steps of the
                                // other branches.
                                if (newRowData.GetValue<string>("ifserial") == "1" && (((tempselectdata.GetValue<string>("serialsel", "") != "" && tempselectdata.GetValue<string>("serialsel", "") != null)
                                    || (tempselectdata.GetValue<string>("serial", "") != "" && tempselectdata.GetValue<string>("serial", "") != null))))
                                {
                                    // 已输入商品进行了序列号操作
                                    if (!UserConfig.serialRelation)
                                    {
                                        // When serialRelation is off the user is asked whether to
                                        // clear the old serials; answering no carries them over.
                                        // The row is written and the serial panel opens only
                                        // inside this callback, after RunIt has already returned.
                                        MessageBoxConfirmClosedHandler handle = delegate(bool r)
                                        {
                                            if (!r)
                                            {
                                                newRowData["serialsel"] = tempselectdata.GetValue<string>("serialsel");
                                                newRowData["serial"] = tempselectdata.GetValue<string>("serial");
                                            }

                                            grid.ModifySelectedRowData(newRowData);
                                            //打开序列号面板
                                            SerialPanelRunner sp = new SerialPanelRunner(this.Pack);
                                            sp.doLoadSerial(grid);
                                        };

                                        MessageBox.Confirm("是否清除原有的序列号", handle);
                                    }
                                    else
                                    {
                                        grid.ModifySelectedRowData(newRowData);
                                        //打开序列号面板
                                        SerialPanelRunner sp = new SerialPanelRunner(this.Pack);
                                        sp.doLoadSerial(grid);
                                    }
                                }
                                else
                                {
                                    // For a previously selected row without serial data, the date
                                    // dimension is computed and the stock-quantity delegate
                                    // receives both the built row and the raw server row.
                                    CarpaClient.Vch.Extensions.GoodsBillUIExtesion.ComputeBuyBillPTypeDateDimension(this.Pack, newRowData, this.grid);

                                    this.RowDataAccountQtyAndVirtualStockQty(newRowData, row);

                                    // Purchase and purchase-return bills copy the values of the
                                    // row that was there before onto the new row; rowData is not
                                    // null here because tempselectdata was cloned from it.
                                    if(Pack.BillType==CarpaServer.Common.Proxy.BillType.SPURCHASE||Pack.BillType==CarpaServer.Common.Proxy.BillType.SPURCHASERED)
                                        rowData.CopyTo(newRowData, false);

                                    grid.ModifySelectedRowData(newRowData);
                                }
                            }
                            else
                            {
                                // With no previous row, the stock-quantity delegate gets the built
                                // row as both arguments.
                                CarpaClient.Vch.Extensions.GoodsBillUIExtesion.ComputeBuyBillPTypeDateDimension(this.Pack, newRowData, this.grid);

                                this.RowDataAccountQtyAndVirtualStockQty(newRowData, newRowData);

                                grid.ModifySelectedRowData(newRowData);
                            }
                            e.Cancel = true;
                            // Allot bills, and sale bills where batch pop-up is off, skip
                            // goods-number selection and only move the cursor.
                            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ALLOT ||
                                (Pack.BillType == CarpaServer.Common.Proxy.BillType.SALE && !SysData.allowpopbatch))
                            {

                                SetCursorLocation(newRowData);

                                e.FocusNext = true;
                                return;
                            }

                            // The goods-number picker runs unless the bill says it is not needed;
                            // its result returns through onSelected to the row index captured
                            // earlier.
                            if (!this.Pack.noGoodsNumeberSelect(grid))
                            {
                                GoodsNumberRunner.Run(grid, newRowData, true, Pack, onSelected);
                            }

                            SetCursorLocation(newRowData);

                            e.FocusNext = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds the visible column that LoopGoodsNumberRunner names for this row, then focuses the
        /// nearest visible column displayed before it. Example: a target at DisplayIndex 5 tries 4,
        /// then 3, and so on, skipping hidden indexes. A target at index 0, or a target that is not
        /// found, leaves focus where it is.
        /// </summary>
        private void SetCursorLocation(IHashObject rowData)
        {
            Column search;
            string focusedColumnKey = LoopGoodsNumberRunner.getFouceColumn(rowData, grid, Pack);
            if (focusedColumnKey != null)
            {
                List<Column> columns = grid.Columns.Cast<Column>().Where(x => x != null && x.IsVisible).ToList();

                search = columns.FirstOrDefault(item => item.DataField == focusedColumnKey || item.ColumnName == focusedColumnKey);

                if (search == null)
                {
                    return;
                }
                int index = search.DisplayIndex;
                while ((index = index - 1) >= 0)
                {
                    search = columns.FirstOrDefault(item => item.DisplayIndex == index);
                    if (search != null)
                    {
                        search.Focus();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new hash with the cache fields copied under a "typeid_" prefix, for example
        /// "retailprice" becomes "typeid_retailprice". The fixed names come first, then
        /// presaleprice1 to presaleprice10 and prebuyprice1 to prebuyprice5. Keys missing from the
        /// cache are left out, and the converted row's own fields are not overwritten when it is
        /// merged.
        /// </summary>
        private IHashObject AdjustCacheData(IHashObject cacheData)
        {
            IHashObject result = new HashObject();

            string[] fixedly = { "usercode", "fullname", "name", "entrycode", "multentrycode", "standard", "type", "area", 
                                   "usefullifeday", "pycode", "comment", "buydefaultrate", "saledefaultrate",
                                   "retailprice", "lowsaleprice", "topsaleprice", "topbuyprice"
                               };            
            foreach (string field in fixedly)
            {
                if (cacheData.ContainsKey(field))
                {
                    result["typeid_" + field] = cacheData[field];
                }
            }

            //售价
            string saleField = "presaleprice";
            for (int i = 1; i <= 10; i++)
            {
                string key = saleField + i;
                if (cacheData.ContainsKey(key))
                {
                    result[string.Concat("typeid_", key)] = cacheData[key];
                }
            }

            //进价
            string buyField = "prebuyprice";
            for (int i = 1; i <= 5; i++)
            {
                string key = buyField + i;
                if (cacheData.ContainsKey(key))
                {
                    result[string.Concat("typeid_", key)] = cacheData[key];
                }
            }

            return result;
        }
       
		/// <summary>
		/// 相同商品合并计算
		/// </summary>
		private bool IsTheSamePtypeHasMerge(IHashObject newData, IList oldDatas)
		{	
			// Only stock-check bills are tested; every other bill type returns true.
			if (!(this.Pack.BillType == CarpaServer.Common.Proxy.BillType.STOCKCHECK))	return true;
						
			// When Costing is 3, or none of cargo space, goods number and free item is in use, the
			// result is true only if the goods is not yet in oldDatas; in every other case it is
			// true.
			if (SysData.Costing == 3 || !(UserConfig.mngcargospace || UserConfig.IfUseGoodsNumber || SysData.IsFreeItem))
			{
				return !IsTheSamePtype(newData, oldDatas);
			}
			return true;
		}

        ///<summary>
        ///作价移位进入后，分支机构进价调拨接如单据，修改商品的平均进价为移位单或调拨单成本价，以作为分支机构进价
        ///</summary>
        ///<param name="row">新增加的商品</param>
        private void FzjgDbTrackPriceOperate(IHashObject row)
        {
            // With cost-sale checked the bill keeps its cost price and no tracked price is
            // fetched.
            if (this.Pack.costSaleCheck.IsChecked == true)
                return;
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MOVE || Pack.BillType == CarpaServer.Common.Proxy.BillType.ALLOT)
            {
                // The query key is made of the out and in warehouses, the bill type as int, the
                // goods id, the currency (the row's cid, else the bill's) and the unit.
                // stockOutEdit and stockInEdit must both be present for this to work.
                IHashObject paramHash = new HashObject();
                paramHash.Add("outktype", Pack.stockOutEdit.Value.ToString());
                paramHash.Add("inktype", Pack.stockInEdit.Value.ToString());
                paramHash.Add("billtype", (int)Pack.BillType);
                paramHash.Add("ptypeid", row.GetValue<string>("typeid", ""));
                paramHash.Add("cid", row.ContainsKey("cid") ? row["cid"] : Pack.Currency.Value);
                paramHash.Add("unitid", row["unitid"]);

                if (CarpaClient.Utils.PriceTrackConfig.DBCKPriceTrack)
                {
                    // A null or DBNull result leaves msaleprice as it was.
                    object obj = ((CarpaServer.Vch.Proxy.GoodsBillServiceProxy)Pack.Form.Service).GetStypeMoveBillPriceTrack(paramHash);
                    if (obj != null && obj != DBNull.Value)
                        row["msaleprice"] = obj;
                }
            }
        }

        #region 帮助方法

        /// <summary>
        /// Compares typeid strings only: it is false for null data, data without typeid, or a null
        /// or empty list, and true on the first row whose typeid matches.
        /// </summary>
        private bool IsTheSamePtype(IHashObject newData, IList oldDatas)
		{
			if (newData == null) return false;
			if (!newData.ContainsKey("typeid")) return false;
			string ptypeid = newData.GetValue<string>("typeid", "");
			if (oldDatas == null) return false;
			int dataCount = oldDatas.Count;
			if (dataCount == 0) return false;
			for (int i = 0; i < dataCount; i++)
			{
				IHashObject oldPtypeid = oldDatas[i] as IHashObject;
				if (ptypeid.Equals(oldPtypeid.GetValue<string>("typeid", ""))) return true;
			}
			return false;
		}

        /// <summary>
        /// Scan-mode merge. It runs only when the user config ifusescan is "1" and the bill type
        /// code is in one of the two lists. It then looks for another row with the same goods,
        /// batch, dates and units; the first match gets one more unit and the result is true.
        /// </summary>
        public static bool doIfSumPtype(DataGrid grid, IHashObject data, GoodsBillUI Pack)
        {
            // A missing setting gives null and ends the check, so scan merging is off by default.
            Object tmpValue = Pack.UserConfigHash.GetValue<string>("ifusescan");
            if (tmpValue == null)
            {
                return false;
            }
            else if (Convert.ToString(tmpValue) != "1")
            {
                return false;
            }
            string billTypeStr = Convert.ToString((int)Pack.BillType);
            string saleBilltypes = "11,45,160,300,402,403,405";
            string buyBillTypes = "34,6,161,301,400,401,404";
            // Each code is matched with commas on both sides, so "11" does not match inside "110"
            // and the first and last codes in each list match as well.
            if (("," + saleBilltypes + ",").IndexOf("," + billTypeStr + ",", 0) < 0 && ("," + buyBillTypes + ",").IndexOf("," + billTypeStr + ",", 0) < 0)
            {
                return false;
            }
            
            // The selected row is skipped because that is the row being typed into.
            int rowindex = grid.SelectedRowIndex;
            // The new data's munit is worked out by BillUnitHelper, since the raw result may not
            // carry the unit the bill would show.
            string mUnitStr = new CarpaClient.Utils.BillUnitHelper().GetUnitField(Pack, data).GetValue<string>("munit");
            for (int i=0,RowCount= grid.RecordCount; i<RowCount; i++)
            {
                if (i == rowindex) continue;
                IHashObject rowdata = grid.GetRowData(i);
                if (rowdata == null) continue;
                //判断单据是否存在需要自动合并的物品
                if (data.GetValue<string>("usercode") == rowdata.GetValue<string>("usercode")
                    && data.GetValue<string>("entrycode") == rowdata.GetValue<string>("entrycode")
                    && data.GetValue<string>("itemid") == rowdata.GetValue<string>("itemid")
                    && data.GetValue<string>("customercode") == rowdata.GetValue<string>("customercode")
                    && data.GetValue<string>("producedate") == rowdata.GetValue<string>("producedate")
                    && data.GetValue<string>("validdate") == rowdata.GetValue<string>("validdate")
                    && data.GetValue<string>("goodsnumber") == rowdata.GetValue<string>("goodsnumber")
                    && mUnitStr == rowdata.GetValue<string>("munit")
                    && data.GetValue<string>("unit") == rowdata.GetValue<string>("unit")                    
                    && data.GetValue<string>("nunit") == rowdata.GetValue<string>("nunit")
                    )
                {
                    // A null mqty starts at 1; otherwise 1 is added, for example 2 becomes 3.
                    if (rowdata["mqty"] != null)
                    {
                        rowdata["mqty"] = Convert.ToDecimal(rowdata["mqty"]) + 1;
                    }
                    else
                    {
                        rowdata["mqty"] = 1;
                    }
                    if (rowdata["mqty"] != null && rowdata.ContainsKey("munit") && rowdata["unitrate"] != null)
                    {
                        // qty = mqty times munitrate, for example 3 × 12 = 36; MQtyChange then
                        // recomputes the fields that depend on it before the row is written back.
                        rowdata["qty"] = decimal.Parse(rowdata["mqty"].ToString()) * decimal.Parse(rowdata["munitrate"].ToString());
                    }
                    new GridCalcRunnerNew(Pack).MQtyChange(rowdata);
                    grid.ModifyRowData(i, rowdata, true);
                    return true;

                }
            }
            return false;
        }

        #endregion

        #region 设置条件

        /// <summary>
        /// Fills the query bag from the searched field, warehouse, business unit, settlement unit,
        /// currency, employee, dates, cargo and price-tracking settings. Then, unless
        /// canselectptypenonebillhead is on, it checks that the bill head has what the bill type
        /// needs and reports a missing item through UIUtils.CheckError, after
        /// CursorControl.CheckControl has marked the field concerned.
        /// </summary>
        public static HashObject MakeParams(GoodsBillUI Pack, string datafield, string filterstr, DataGrid grid)
        {            
            Param_UserCodeFullNameEnterPress param = new Param_UserCodeFullNameEnterPress();
            param.dbname = "ptype";
            // mode tells the server which field was searched; any DataField other than usercode or
            // fullname is sent as an entrycode search.
            param.mode = datafield;
            if (datafield == "usercode")
            {
                param.usercode = filterstr;
                param.fullname = "";
                param.entrycode = "";
            }
            else if (datafield == "fullname")
            {
                param.usercode = "";
                param.fullname = filterstr;
                param.entrycode = "";
            }
            else
            {
                param.usercode = "";
                param.fullname = "";
                param.entrycode = filterstr;
            }
            param.gridid = 0;
            param.condition = "1";
            string ktypeErrorMsg = "请先选择仓库！";
            // Returns warehouse name and id for the current grid row, or null, in which case both
            // are sent empty.
            string[] arrayKinfo = GoodsBillUI._GetCurentKInfo(grid, Pack);
            string strktypename;
            string ktypeid;
            if (arrayKinfo != null)
            {
                strktypename = arrayKinfo[0];
                ktypeid = arrayKinfo[1];
                param.strktypename = strktypename;
                param.ktypeid = ktypeid;
            }
            else
            {
                param.strktypename = "";
                param.ktypeid = "";
            }
            // Out and in detail grids send gridid 1 and 2 and ask for the matching warehouse;
            // GetAlertKtype maps these exact messages back to the control to mark.
            if (grid.DataField == "detailsout")
            {
                ktypeErrorMsg = "请先选择出库仓库！";
                param.gridid = 1;
            }
            else if (grid.DataField == "detailsin")
            {
                ktypeErrorMsg = "请先选择入库仓库！";
                param.gridid = 2;
            }
            else
            {
                if (Pack.stockOutEdit != null)
                {
                    ktypeErrorMsg = "请先选择出库仓库！";
                }
                else
                {
                    // With no out-warehouse control, the hash form of the bag is passed to
                    // SetSpecial_Ktype, which works on hash keys, and the possibly changed ktypeid
                    // and strktypename are read back with FromHash.
                    IHashObject a0 = param.ToHash();
                    param.FillHash(a0);
                    Pack.SetSpecial_Ktype(a0, "ktypeid", "strktypename");
                    param.FromHash(a0);
                }
            }
            param.btypetrack = Pack.Btype == null ? "" : Pack.Btype.Text;
            param.btypeid = Pack.Btype == null ? "" : Pack.Btype.Value;
            // Without a business-unit control the settlement unit is the Denominated value or
            // empty; with one, an empty Denominated falls back to the business unit.
            if (Pack.Btype == null)
            {
                param.denominated = Pack.Denominated != null && Pack.Denominated.Value.ToString() != "" ? Pack.Denominated.Value : "";
                param.denominatedname = Pack.Denominated != null && Pack.Denominated.Value.ToString() != "" ? Pack.Denominated.Text : "";
            }
            else
            {
                param.denominated = Pack.Denominated != null && Pack.Denominated.Value.ToString() != "" ? Pack.Denominated.Value : Pack.Btype.Value;
                param.denominatedname = Pack.Denominated != null && Pack.Denominated.Value.ToString() != "" ? Pack.Denominated.Text : Pack.Btype.Text;
            }
            // With no currency control, the currency id defaults to "1" and mcid is left unset.
            if (Pack.Currency != null)
            {
                param.cid = Pack.Currency.Value;
                param.mcid = Pack.Currency != null ? Pack.Currency.Value : "";
            }
            else
            {
                param.cid = "1";
            }
            param.intbilltype = Pack.BillTypeEdit.Value;
            param.stretypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            param.etypeid = Pack.Employee == null ? "" : Pack.Employee.Value ;
            param.strbilldate = Pack.BillDate == null ? "" : Pack.BillDate.Text;
            param.strdtypename =  Pack.Department ==null?"":Pack.Department.Text;
            param.strvipcardcode = "";
            param.stypeid = Pack.Subsite==null?"":Pack.Subsite.Value;
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            // Cargo comes from cargoid, then outcargoid, then empty, so out grids that only carry
            // outcargoid still send it.
            param.cargoid = rowData.GetValue<string>("cargoid", rowData.GetValue<string>("outcargoid", ""));
            param.IfUseMulKtype = Pack._IfUseMulKtype;
            if (Pack.stockEdit != null)
                param.Ktypeid = Pack.stockEdit.Value.ToString();
            if (Pack.BillTypeEdit != null)
                param.Billtypeid = Pack.BillTypeEdit.Value;
            if (Pack.VipCardNo != null && Pack.VipCardNo.Value != null && Pack.VipCardNo.Value.ToString() != "")
            {
                param.strvipcardcode = Pack.VipCardNo.Value;
            }
            param.cargoktypeid = SetParamCargoKtype(Pack);
            //价格跟踪添加往来单位、单据日期、分支机构、部门信息
            string saleorbuy = "sale"; //价格跟踪单据 为sale或者buy
            bool addfilter = false;
            int curBtypeFlag = -1;

            // Price-tracking settings split into buy and sale bills. A flag of 1 makes the
            // business unit stand in as settlement unit, and a flag other than -1 on a
            // price-tracked bill turns on the settlement-unit and branch checks below.
            saleorbuy = BillTypeExt.IsPriceTrackBuyBill(param.AsBillType()) ? "buy" : "sale";
            switch (saleorbuy)
            {
                case "sale":
                    if (CarpaClient.Utils.PriceTrackConfig.SaleBtypeFlag == 1)
                    {
                        param.denominated = param.btypeid;
                        param.denominatedname = param.btypetrack;
                    }
                    if ((CarpaClient.Utils.PriceTrackConfig.SaleBtypeFlag != -1) && (BillTypeExt.IsPriceTrackBill(param.AsBillType())))
                    {
                        addfilter = true;
                        curBtypeFlag = CarpaClient.Utils.PriceTrackConfig.SaleBtypeFlag;
                    }
                    break;
                case "buy":
                    curBtypeFlag = CarpaClient.Utils.PriceTrackConfig.BuyBtypeFlag;
                    if (CarpaClient.Utils.PriceTrackConfig.BuyBtypeFlag == 1)
                    {
                        param.denominated = param.btypeid;
                        param.denominatedname = param.btypetrack;
                    }
                    if ((CarpaClient.Utils.PriceTrackConfig.BuyBtypeFlag != -1) && (BillTypeExt.IsPriceTrackBill(param.AsBillType())))
                    {
                        addfilter = true;
                        curBtypeFlag = CarpaClient.Utils.PriceTrackConfig.BuyBtypeFlag;
                    }

                    break;

                default:
                    break;
            }

            // This setting returns the bag before any bill-head check, so goods can be picked with
            // an empty bill head.
            if (UserConfig.canselectptypenonebillhead)

                return param.ToHashObj();
            // Commission-gather bills need a business unit first.
            if (BillTypeExt.IsCommissionGatherBill((CarpaServer.Common.Proxy.BillType)param.intbilltype) && string.IsNullOrEmpty(Convert.ToString(param.btypeid)))
            {
                CursorControl.CheckControl(Pack.Btype);
                UIUtils.CheckError(true, "你还没有填写往来单位，填写商品或选择序列号之前请先填写往来单位！");
            }
            // Price tracking needs a settlement unit; pricetracktype picks whether the
            // settlement-unit or business-unit control is marked, and any other type shows no
            // error.
            if (BillTypeExt.IsPriceTrackBill((CarpaServer.Common.Proxy.BillType)param.intbilltype) && param.denominated.ToString() == "" && addfilter == true)
            {
                if (Pack.UserConfigObj.pricetracktype == 1)
                {
                    CursorControl.CheckControl(Pack.Denominated);
                    UIUtils.CheckError(true, "请先选择结算单位！");
                }
                else if (Pack.UserConfigObj.pricetracktype == 2)
                {
                    CursorControl.CheckControl(Pack.Btype);
                    UIUtils.CheckError(true, "请先选择往来单位！");
                }
            }
            if (BillTypeExt.IsPriceTrackBill((CarpaServer.Common.Proxy.BillType)param.intbilltype) && param.stypeid.ToString() == "" && addfilter == true)
            {
                CursorControl.CheckControl(Pack.Subsite);
                UIUtils.CheckError(true, "请先选择分支机构！");
            }
            if (BillTypeExt.IsPriceProtectBill((CarpaServer.Common.Proxy.BillType)param.intbilltype) && string.IsNullOrEmpty(Convert.ToString(param.btypeid)))
            {
                CursorControl.CheckControl(Pack.Btype);
                UIUtils.CheckError(true, "请先选择往来单位，以便计算累计价保金额！");
            }

            // Bills that need stock stop when no warehouse is known, unless the price-change bill
            // checks all warehouses.
            if (BillTypeExt.IsNeedStockBill((CarpaServer.Common.Proxy.BillType)param.intbilltype) && !ClientBillUtils.IsChangePriceVchTypeCheckAllStock(Pack) && param.ktypeid.ToString() == "")
            {
                XWSelectorEdit alertKtype = GetAlertKtype(ktypeErrorMsg, Pack);
                if (alertKtype != null)
                {
                    CursorControl.CheckControl(alertKtype);
                }
                UIUtils.CheckError(true, ktypeErrorMsg);

            }
            // When in-warehouse price tracking is on for move bills, an empty in-warehouse stops
            // the query.
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.MOVE && CarpaClient.Utils.PriceTrackConfig.DBCKPriceTrack)
            {
                if (Pack.stockInEdit.Value == null)
                {
                    UIUtils.CheckError(true, "请先选择入库仓库");
                }
                else if (Pack.stockInEdit.Value == (object)"")
                {
                    UIUtils.CheckError(true, "请先选择入库仓库");
                }
            }
            if (Pack.BillType == CarpaServer.Common.Proxy.BillType.ALLOT && CarpaClient.Utils.PriceTrackConfig.DBRKPriceTrack)
            {
                if (Pack.stockOutEdit.Value == null)
                {
                    UIUtils.CheckError(true, "请先选择出库仓库");
                }
                else if (Pack.stockInEdit.Value == (object)"")
                {
                    UIUtils.CheckError(true, "请先选择入库仓库");
                }
            }
            return param.ToHashObj();

        }

        /// <summary>
        /// Maps a warehouse message back to its control by exact text; it returns null for any
        /// other text, and the caller then shows the error without marking a control.
        /// </summary>
        private  static XWSelectorEdit GetAlertKtype(string ErrorKtypeMsg, GoodsBillUI pack)
        {
            string[] posiSet = { "请先选择仓库！", "请先选择出库仓库！", "请先选择入库仓库！" };

            if (ErrorKtypeMsg == posiSet[0])
            {
                return pack.stockEdit;
            }
            else if (ErrorKtypeMsg == posiSet[1])
            {
                return pack.stockOutEdit;
            }
            else if (ErrorKtypeMsg == posiSet[2])
            {
                return pack.stockInEdit;
            }
            return null;
        }

        /// <summary>
        /// Only IP, BILLALLOT, MOVE and ALLOT bills send a cargo warehouse; all others send an
        /// empty string.
        /// </summary>
        private static string SetParamCargoKtype(GoodsBillUI Pack)
        {
            string cargoKtype = string.Empty;

            if (CarpaServer.Common.Proxy.BillType.IP != Pack.BillType && CarpaServer.Common.Proxy.BillType.BILLALLOT != Pack.BillType &&
                CarpaServer.Common.Proxy.BillType.MOVE != Pack.BillType && CarpaServer.Common.Proxy.BillType.ALLOT != Pack.BillType)
                return cargoKtype;

            cargoKtype = Pack._IfUseMulKtype ? GetMulCargoKid(Pack) : GetSingleCargoKid(Pack);
            return cargoKtype;


        }
        /// <summary>
        /// IP and MOVE use the in-warehouse and ALLOT the out-warehouse; BILLALLOT, or
        /// multi-warehouse mode, gives an empty string.
        /// </summary>
        private static string GetSingleCargoKid(GoodsBillUI Pack)
        {
            if (Pack._IfUseMulKtype)
                return string.Empty;

            string ktypeId = string.Empty;
            if (CarpaServer.Common.Proxy.BillType.IP == Pack.BillType || CarpaServer.Common.Proxy.BillType.MOVE == Pack.BillType)
            {
                ktypeId = Pack.stockInEdit.Value.ToString();
            }
            else if (CarpaServer.Common.Proxy.BillType.ALLOT == Pack.BillType)
            {
                ktypeId = Pack.stockOutEdit.Value.ToString();
            }
            return ktypeId;
        }
        /// <summary>
        /// In multi-warehouse mode the warehouse is kept per row, so rows are scanned upward from
        /// the selected one until a non-empty ktypeid2 (MOVE, IP) or ktypeid (ALLOT) appears.
        /// Example: selected row 3 empty and row 1 filled gives row 1's value. With no match, the
        /// fallback to GetSingleCargoKid returns empty because multi-warehouse mode is on.
        /// </summary>
        private static string GetMulCargoKid(GoodsBillUI Pack)
        {
            if (!Pack._IfUseMulKtype)
                return string.Empty;

            string ktypeId = string.Empty;
            string ktypeField = string.Empty;
            if (CarpaServer.Common.Proxy.BillType.MOVE == Pack.BillType || CarpaServer.Common.Proxy.BillType.IP == Pack.BillType)
            {
                ktypeField = "ktypeid2";
            }
            else if (CarpaServer.Common.Proxy.BillType.ALLOT == Pack.BillType)
            {
                ktypeField = "ktypeid";
            }

            string ktypeValue = string.Empty;
            for (int row = Pack.Grid.SelectedRowIndex; row >= 0; row--)
            {
                IHashObject rowData = Pack.Grid.FindRowData(row);
                if (rowData != null)
                {
                    ktypeValue = rowData.GetValue<string>(ktypeField);
                    if (!(string.IsNullOrEmpty(ktypeValue)))
                    {
                        ktypeId = ktypeValue;
                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(ktypeValue))
            {
                ktypeId = GetSingleCargoKid(Pack);
            }
            return ktypeId;
        }

        /// <summary>
        /// Reduced query bag with no warehouse, currency or price-tracking fields and no checks.
        /// Any field other than usercode is searched as fullname, and mode is not set.
        /// </summary>
        public static HashObject MakeSimpleParams(GoodsBillUI Pack, string datafield, string filterstr, DataGrid grid)
        {
            Param_UserCodeFullNameEnterPress param = new Param_UserCodeFullNameEnterPress();
            param.dbname = "ptype";
            if (datafield == "usercode")
            {
                param.usercode = filterstr;
                param.fullname = "";
            }
            else
            {
                param.usercode = "";
                param.fullname = filterstr;
            }
            param.gridid = 0;
            param.condition = "1";
            param.strktypename = "";
            param.ktypeid = "";
            param.btypetrack = Pack.Btype == null ? "" : Pack.Btype.Text;
            param.btypeid = Pack.Btype == null ? "" : Pack.Btype.Value;
            param.intbilltype = Pack.BillTypeEdit.Value;
            param.stretypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            param.etypeid = Pack.Employee == null ? "" : Pack.Employee.Value;
            param.strbilldate = Pack.BillDate == null ? "" : Pack.BillDate.Text;
            param.strdtypename = Pack.Department == null ? "" : Pack.Department.Text;
            param.strvipcardcode = "";
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            param.cargoid = rowData.GetValue<string>("cargoid", rowData.GetValue<string>("outcargoid", ""));
            param.cargoktypeid = SetParamCargoKtype(Pack);
            return param.ToHashObj();
        }

        /// <summary>
        /// Lookup for the simple goods column selector: it queries with the reduced bag, shows the
        /// value in the owning edit and replaces the selected row with the selector's row mapping.
        /// </summary>
        public static void DoSimpleQuery(GoodsBillUI Pack, string datafield, string filterstr
                                        , DataGrid grid, EnterPressEventArgs e, CarpaClient.Common.PType1ColumnSelector obj)
        {
            HashObject passHash = MakeSimpleParams(Pack, datafield, filterstr, grid);
            passHash["existcombination"] = Pack.UsedCombinationStyle() ? 1 : 0;
            IHashObject row = (IHashObject)Pack.Service.GridQueryInfo(passHash);
            if (row == null)
            {
                UIUtils.CheckAlert(true, "系统没有该商品或者该商品不在您权限范围内！");
                e.FocusNext = false;
                e.Cancel = true;
            }
            else
            {
                if (row["usercode"].ToString() == "*")
                {
                    return;
                }
                obj.OwningEdit.Value = row[datafield];
                IHashObject newRowData = obj.ToRowData(row);
                grid.ModifySelectedRowData(newRowData);
                e.Cancel = true;
                e.FocusNext = true;
            }
        }

        /// <summary>
        /// Resolves typed text to a combination goods. Empty text moves on and returns an empty
        /// hash. Several matches return a hash whose combinationptypeid is "*" with Cancel false,
        /// leaving the selector to handle it. One match is written into the selected grid row, or
        /// into the edit and its display field. No match returns an empty hash with Cancel and
        /// FocusNext false.
        /// </summary>
        public static IHashObject CombinationPtypeEnterpress(SelectorEdit owingEdit, ref MockSelectorEnterPressEventArgs e, DataGrid grid, bool IsGridSelector)
        {
            if (string.IsNullOrEmpty(owingEdit.Text))
            {
                e.Cancel = true;
                e.FocusNext = true;
                return new HashObject();
            }

            IList returnValue = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetCombinationPtype(owingEdit.Text, IsGridSelector);

            if (returnValue != null && returnValue.Count > 1)
            {

                e.Cancel = false;
                e.FocusNext = false;
                IHashObject returnHash = new HashObject();
                returnHash["combinationptypeid"] = "*";
                return returnHash;

            }
            else if (returnValue != null && returnValue.Count == 1)
            {
  
                // A grid selector with a selected row stores the match in that row; with no
                // selected row it falls through to filling the edit.
                if (IsGridSelector)
                {

                    IHashObject curGridData = grid.SelectedRowData;
                        
                    if (curGridData != null)
                    {
                        curGridData["combinationptypeid"] = (returnValue[0] as HashObject)["combinationptypeid"];
                        curGridData["combinationpfullname"] = (returnValue[0] as HashObject)["combinationpfullname"];
                        e.Cancel = true;
                        e.FocusNext = true;
                        grid.ModifySelectedRowData(curGridData);
                        return returnValue[0] as HashObject;
                    }
                }
                owingEdit.Value = (returnValue[0] as HashObject).GetValue<string>("combinationptypeid");
                // The display text is set through the form's data controller under the edit's
                // DisplayField so the bound name shows beside the id.
                owingEdit.Form.DataController.SetValue(owingEdit.DisplayField, 
                                                       (returnValue[0] as HashObject).GetValue<string>("combinationpfullname"));
                e.Cancel = true;
                e.FocusNext = true;
                return returnValue[0] as HashObject;
            }
            
            e.Cancel = false;
            e.FocusNext = false;
            return new HashObject();  
        }
        #endregion
    }
}
