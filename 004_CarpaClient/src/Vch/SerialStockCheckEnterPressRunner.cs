/*
 * Handles the Enter key in a serial-number selector column of a stock-check bill grid. It checks
 * the selected row, builds a query hash and asks the bill service to resolve the typed serial.
 * When the service finds nothing, the serial is appended to the selected row and that row's
 * quantities rise by one. When it finds a match, the matched goods are converted into a new row
 * and filled into the grid. Both paths then refresh stock quantities for the grid rows and reload
 * the serial panel; the static Run sets the grid, column and bill UI fields before RunIt reads
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using System.Collections.Generic;
using CarpaServer.Vch.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using System.Windows.Browser;
using CarpaServer.Common.Proxy;
using System.Collections;
using System.Data;
using CarpaClient.Common;
using Control = Galbenia.Windows.Controls.Control;
#region Generate by Snippet/Extyx
/// <summary> 
/// 运行录入序列号的回车事件
/// </summary> 
#endregion
namespace CarpaClient.Vch
{
    /// <summary>
    /// A fresh instance is created by Run for each Enter press, so its fields and properties hold
    /// state for that one press only.
    /// </summary>
    public class SerialStockCheckEnterPressRunner
    {
        #region Generate by Snippet/Extyx
        /// <summary> 
        /// Param 的类文档 
        /// </summary> 
        #endregion
        public class Param_SerialEnterPress : ObjectHashMapper
        {
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// dbname 文档 
            /// </summary> 
            #endregion
            public Object dbname;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// usercode 文档 
            /// </summary> 
            #endregion
            public Object usercode;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// fullname 文档 
            /// </summary> 
            #endregion
            public Object fullname;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// gridid 文档 
            /// </summary> 
            #endregion
            public Object gridid;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// condition 文档 
            /// </summary> 
            #endregion
            public Object condition;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// strktypename 文档 
            /// </summary> 
            #endregion
            public Object strktypename;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// ktypeid 文档 
            /// </summary> 
            #endregion
            public Object ktypeid;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// btypetrack 文档 
            /// </summary> 
            #endregion
            public Object btypetrack;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// btypeid 文档 
            /// </summary> 
            #endregion
            public Object btypeid;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// intbilltype 文档 
            /// </summary> 
            #endregion
            public Object intbilltype;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// stretypename 文档 
            /// </summary> 
            #endregion
            public Object stretypename;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// etypeid 文档 
            /// </summary> 
            #endregion
            public Object etypeid;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// strbilldate 文档 
            /// </summary> 
            #endregion
            public Object strbilldate;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// strdtypename 文档 
            /// </summary> 
            #endregion
            public Object strdtypename;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// strvipcardcode 文档 
            /// </summary> 
            #endregion
            public Object strvipcardcode;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// wxproperty 文档 
            /// </summary> 
            #endregion
            public Object wxproperty;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// stypeid 文档 
            /// </summary> 
            #endregion
            public Object stypeid;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// denominated 文档 
            /// </summary> 
            #endregion
            public Object denominated;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// denominatedname 文档 
            /// </summary> 
            #endregion
            public Object denominatedname;
            #region Generate by Snippet/Extyx
            /// <summary> 
            /// cid 文档 
            /// </summary> 
            #endregion
            public Object cid;
        }
        /// <summary>
        /// The selector column that raised the event, taken from the sender in Run.
        /// </summary>
        private SelectorColumn col;
        /// <summary>
        /// The grid whose selected row is checked and edited, and whose rows are refreshed after a
        /// serial is accepted.
        /// </summary>
        private DataGrid grid;
        #region Generate by Snippet/Extyx
        /// <summary>
        /// Pack的属性 
        /// </summary> 
        #endregion
        public GoodsBillUI Pack { get; set; }
        #region Generate by Snippet/Extyx
        /// <summary>
        /// converter的属性 
        /// </summary> 
        #endregion
        public RowDataConverter converter { get; set; }
        #region Generate by Snippet/Extyx
        /// <summary>
        /// refaccount的属性 
        /// </summary> 
        #endregion
        public RefAccount refaccount { get; set; }
        /// <summary> 
        /// 静态入口运行
        /// </summary> 
        public static void Run(object sender, ref MockSelectorEnterPressEventArgs e, DataGrid grid, GoodsBillUI Pack, RowDataConverter converter, RefAccount refaccount)
        {
            // The sender is cast to SelectorColumn, so a sender of another type throws before
            // RunIt starts. The event args are passed by ref so that the Cancel and FocusNext
            // values set in RunIt reach the caller.
            new SerialStockCheckEnterPressRunner() { Pack = Pack, converter = converter, refaccount = refaccount, col = (SelectorColumn)sender, grid = grid }.RunIt(ref e);
            return;
        }
        /// <summary>
        /// Copies item, cargo, batch and price fields from rowData into current. costprice is
        /// spread over four price keys, and cargoid and cargofullname are also written to the
        /// outgoing cargo keys, so the in and out cargo columns start with the same values.
        /// </summary>
        private void CoyData(Carpa.Collections.IHashObject current, Carpa.Collections.IHashObject rowData)
        {
            current["itemid"] = rowData["itemid"];
            current["itemname"] = rowData["itemname"];
            current["iscombined"] = rowData["iscombined"];
            current["cargoid"] = rowData["cargoid"];
            current["producedate"] = rowData["producedate"];
            current["validdate"] = rowData["validdate"];
            current["cargofullname"] = rowData.GetValue<string>("cargofullname");
            current["goodsnumber"] = rowData["goodsnumber"];
            current["costprice"] = rowData["costprice"];
            current["recsaleprice"] = rowData.GetValue<decimal?>("recsaleprice");
            current["goodsnumberprice"] = rowData["costprice"];
            current["goodscostprice"] = rowData["costprice"];
            current["outcargoid"] = rowData["cargoid"];
            current["cargofullnameout"] = rowData.GetValue<string>("cargofullname");
            current["beforeprice"] = rowData["costprice"];
            current["kfullname"] = rowData["kfullname"];
        }
        /// <summary>
        /// Decides the outcome of one Enter press. Every rejection sets Cancel and clears
        /// FocusNext, except the returns taken for empty text, for a missing goods selection and
        /// for a "*" result.
        /// </summary>
        private void RunIt(ref MockSelectorEnterPressEventArgs e)
        {
            Form form = Pack.Form;
            SelectorEdit edit = e.Edit;
            // When the editor holds text the user has not changed, the press is cancelled before
            // any query, so repeating Enter on unchanged text does not query again.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            string usercode = edit.Text;
            // Empty text returns without setting Cancel, which leaves the press to the caller's
            // default handling.
            if (usercode == "")
                return;
            IHashObject rowdata = grid.SelectedRowData;
            // Three guards run in order, each passing its condition and a message to CheckAlert.
            // When that returns true, the press is cancelled and focus stays in the cell. This
            // first guard applies only when the row has a goods typeid and the user config
            // mngserial is "1". It then rejects goods whose ifserial is not "1" and which are not
            // service goods.
            if (UIUtils.CheckAlert(rowdata != null && !string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")) && Pack.UserConfigHash.GetValue<string>("mngserial") == "1" && rowdata.GetValue<string>("ifserial") != "1" && rowdata.GetValue<int>("isservice") != 1, "非序列号商品，不能输入序列号！"))//商品设为不序列号管理，则不可输入序列号
            {
                e.Cancel = true;
                e.FocusNext = false;
                return;
            }
            else if (UIUtils.CheckAlert(rowdata != null && rowdata.GetValue<int>("isservice") == 1, "服务类商品，不能输入序列号！"))
            {
                e.Cancel = true;
                e.FocusNext = false;
                return;
            }
            else if (UIUtils.CheckAlert(rowdata != null && !string.IsNullOrEmpty(rowdata.GetValue<string>("typeid")) && rowdata.GetValue<string>("isunittwo") == "1", "该行商品使用的是大单位，不能录入序列号！")) {
                e.Cancel = true;
                e.FocusNext = false;
                return;
            }
            // MakeParams can stop the press through UIUtils.CheckError, for example when no
            // warehouse can be found.
            var pms = MakeParams(Pack, usercode, rowdata, grid);
            //传itemid
            if (pms.GetValue<string>("dbname").Contains("serial") && UserConfig.serialRelation)
            {
                if (SysData.IsFreeItem && rowdata != null)
                {
                    pms["itemid"] = rowdata.GetValue<string>("itemid");
                    pms["iscombined"] = rowdata.GetValue<string>("iscombined");
                }
                else
                {
                    pms["itemid"] = "";
                    pms["iscombined"] = "";
                }
                // The goods number is sent only when the row's ifusegoodsnum is "1" or "True" and
                // the global goods-number setting is on. Otherwise it is blank.
                if (rowdata != null)
                  if ((rowdata.GetValue<string>("ifusegoodsnum") == "1" || rowdata.GetValue<string>("ifusegoodsnum") == "True") && UserConfig.IfUseGoodsNumber) pms["goodsnumber"] = rowdata.GetValue<string>("goodsnumber"); else pms["goodsnumber"] = "";
                if (rowdata != null)
                  pms["cargoid"] = rowdata.GetValue<string>("cargoid");
                // Only when Costing is 3 are the row's batch dates and cost price sent. In the
                // other case the dates are blanked and no costprice key is set.
                if (SysData.Costing == 3 && rowdata != null)
                {
                    pms["producedate"] = rowdata.GetValue<string>("producedate");
                    pms["validdate"] = rowdata.GetValue<string>("validdate");
                    pms["costprice"] = rowdata.GetValue<string>("costprice");
                }
                else
                {
                    pms["producedate"] = "";
                    pms["validdate"] = "";
                }
            }
            var result = Pack.Service.GridQueryInfo(pms);
            // A found result is marked with ischangeserialsel = 1 before either branch runs.
            if (result != null) { result["ischangeserialsel"] = 1; }
            if (result == null)
            {   //采购退货没有序列号不能通过
                // A serial the service does not know is refused on purchase-return bills. On other
                // bills it is taken as a new serial for the selected goods row.
                if (Pack.BillType == BillType.PurReturnGub)
                {
                    string message = "1、您录入的序列号不对或者该序列号不在您的管辖权限范围内；\n\n2、若先选择了商品，则该序列号不属于右边商品的序列号。\t\n";
                    UIUtils.CheckAlert(true, message);
                    e.FocusNext = false;
                    e.Cancel = true;
                }
                else
                {
                    // This path needs a selected row that has a goods typeid. Without one it
                    // alerts and returns without cancelling the press.
                    if (rowdata != null && rowdata.ContainsKey("typeid") && !string.IsNullOrEmpty(Convert.ToString(rowdata["typeid"])))
                    {
                        result = rowdata;
                    }
                    else
                    {
                        string message = "请先选择商品信息！";
                        UIUtils.CheckAlert(true, message);
                        return;
                    }
                    // The quantities are raised only after both duplicate checks below accept
                    // the serial.
                    if (Serials.StockCheckSerialSameCheck(rowdata, usercode))
                    {
                        e.Cancel = true;
                        e.FocusNext = false;
                        return;
                    }
                    if (Serials.StockCheckSerialSameGridCheck(grid, usercode))
                    {
                        e.Cancel = true;
                        e.FocusNext = false;
                        return;
                    }
                    // Each accepted serial adds exactly one to nqty, mqty and qty, and a missing
                    // value counts from 0. For example, qty 2 becomes 3.
                    rowdata["nqty"] = rowdata.GetValue<decimal>("nqty", 0) + 1;
                    rowdata["mqty"] = rowdata.GetValue<decimal>("mqty", 0) + 1;
                    rowdata["qty"] = rowdata.GetValue<decimal>("qty", 0) + 1;
                    // stockcheckserial keeps each serial with a leading 'я'. Entering "A" and then
                    // "B" gives "яA" and then "яAяB".
                    rowdata["stockcheckserial"] = rowdata.ContainsKey("stockcheckserial") ? rowdata["stockcheckserial"] + "я" + usercode : "я" + usercode;
                    // The selected row is written back before the stock query so that SaveData
                    // includes the raised quantity.
                    this.grid.ModifyRowData(this.grid.SelectedRowIndex, (object)rowdata, true);
                    e.FocusNext = false;
                    var Service = Pack.Form.Service as DoStockCheckBillServiceProxy;
                    // The grid data is sent with the Stock, IfWx and StockQtyEndDate controls.
                    // These controls must exist and the two edit values must be set, because the
                    // values are converted with ToString.
                    IList listrow = Service.GetStockQtyForStockCheck(this.grid.SaveData(), ((EditControl)this.Pack.Form.FindControl("Stock")).Value.ToString(), ((ToggleButton)this.Pack.Form.FindControl("IfWx")).IsChecked, ((EditControl)this.Pack.Form.FindControl("StockQtyEndDate")).Value.ToString(), true);
                    // Returned rows are written back by index, so row i of the reply replaces grid
                    // row i.
                    for (int i = 0; i < listrow.Count; ++i)
                        this.grid.ModifyRowData(i, listrow[i], true);
                    // Reloads the serial panel from the selected row's stockcheckserial list.
                    new SerialPanelRunner(Pack).SerialPanelLoadData(grid.SelectedRowData, "stockcheckserial");
                }
            }
            else
            {                
                // A result whose usercode is "*" falls through with nothing changed and the press
                // not cancelled.
                if (result["usercode"].ToString() != "*")
                {

                    // The matched serial is copied into stockcheckserial, and that value is the
                    // one checked for duplicates.
                    result["stockcheckserial"] = result["serial"];
                    string resultserial = Convert.ToString(result["stockcheckserial"]);
                    // When a goods row is selected, the matched serial must belong to that goods
                    // (ptypeid equals the row's typeid) and must not already be on the row or in
                    // the grid. With no goods selected, these checks are skipped.
                    if (rowdata != null && rowdata.ContainsKey("typeid") && !string.IsNullOrEmpty(Convert.ToString(rowdata["typeid"])))
                    {
                        if (!result.GetValue<string>("ptypeid").Equals(Convert.ToString(rowdata["typeid"])))
                        {
                            string message = "1、您录入的序列号不对或者该序列号不在您的管辖权限范围内；\n\n2、若先选择了商品，则该序列号不属于右边商品的序列号。\t\n";
                            UIUtils.CheckAlert(true, message);
                            e.FocusNext = false;
                            e.Cancel = true;
                            return;
                        }

                        if (Serials.StockCheckSerialSameCheck(rowdata, resultserial))
                        {
                            e.Cancel = true;
                            e.FocusNext = false;
                            return;
                        }
                        if (Serials.StockCheckSerialSameGridCheck(grid, resultserial))
                        {
                            e.Cancel = true;
                            e.FocusNext = false;
                            return;
                        }
                    }
                    // converter shapes the service result as a grid row. The serial and a quantity
                    // of 1 are set before calcAllTotal so that the totals reflect one unit.
                    var tmp = converter(result);
                    tmp["serial"] = result["serial"];
                    tmp["qty"] = 1;
                    new GridCalcRunner(Pack).calcAllTotal(tmp);

                    // The converted row is copied into resultnew, which carries the serial marks
                    // and the later stock and cargo lookups into the fill step.
                    HashObject resultnew = new HashObject();
                    tmp.CopyTo(resultnew);
                    resultnew["ischangeserialsel"] = 1;
                    resultnew["stockcheckserial"] = result["serial"];
                    // With serial relation on, batch fields come from the service result, with ""
                    // as the default. The result's costprice is stored as goodsnumberprice.
                    if (UserConfig.serialRelation)
                    {
                        resultnew["itemid"] = result.GetValue<string>("itemid", "");
                        resultnew["itemname"] = result.GetValue<string>("itemname", "");
                        resultnew["producedate"] = result.GetValue<string>("producedate", "");
                        resultnew["validdate"] = result.GetValue<string>("validdate", "");
                        resultnew["goodsnumber"] = result.GetValue<string>("goodsnumber", "");
                        resultnew["goodsnumberprice"] = result.GetValue<string>("costprice", "");
                    }                    
                    var Service = Pack.Form.Service as DoStockCheckBillServiceProxy;
                    // Stock quantity is looked up only when an end date is set and the row has no
                    // stockqty or a stockqty of 0. The hash that comes back is copied onto
                    // resultnew.
                    if (((EditControl)this.Pack.Form.FindControl("StockQtyEndDate")).Value != null && resultnew.GetValue<int>("stockqty", 0) == 0)
                    {
                        Service.GetRowStockQty(resultnew, ((EditControl)this.Pack.Form.FindControl("Stock")).Value.ToString(), ((ToggleButton)this.Pack.Form.FindControl("IfWx")).IsChecked, ((EditControl)this.Pack.Form.FindControl("StockQtyEndDate")).Value.ToString(), true).CopyTo(resultnew);
                    }
                    // A cargoid that is null, "" or "0" counts as no cargo space. The default
                    // cargo space of the row's ktypeid is then looked up, and if none is found the
                    // cargo fields stay as they are.
                    if (resultnew.GetValue<string>("cargoid") == null || resultnew.GetValue<string>("cargoid") == "" || resultnew.GetValue<string>("cargoid") == "0")
                    {
                        IHashObject obj1 = ((GoodsBillServiceProxy)(Pack.Form.Service as DoStockCheckBillServiceProxy)).GetRowInCargoSpace(resultnew.GetValue<string>("ktypeid"));
                        if (obj1 != null)
                        {
                            resultnew["cargoid"] = obj1.GetValue<int>("cargoid", 0);
                            resultnew["cargofullname"] = obj1.GetValue<string>("fullname", "");
                        }
                    }
                    new GridCalcRunnerNew(Pack).SetAssistantUnit(resultnew);
                    HashObjectList list = new HashObjectList();
                    list.Add(resultnew);
                    // flag is passed by ref to the fill step. If it comes back false, focus is not
                    // moved to the next row's serial column at the end.
                    bool flag = true;
                    new SerialRunner(Pack).doFillStockCheckGridSerial(grid, list, e, ref flag);
                    // The press is cancelled because the row has already been filled here.
                    e.Cancel = true;
                    e.FocusNext = false;
                    IList listrow = Service.GetStockQtyForStockCheck(this.grid.SaveData(), ((EditControl)this.Pack.Form.FindControl("Stock")).Value.ToString(), ((ToggleButton)this.Pack.Form.FindControl("IfWx")).IsChecked, ((EditControl)this.Pack.Form.FindControl("StockQtyEndDate")).Value.ToString(), true);
                    for (int i = 0; i < listrow.Count; ++i)
                        this.grid.ModifyRowData(i, listrow[i], true);
                    // As soon as the grid has any rows, the StockCheckWay control is disabled.
                    if (((ICollection)this.grid.SaveData()).Count > 0)
                        ((Control)this.Pack.Form.FindControl("StockCheckWay")).IsEnabled = false;
                    new SerialPanelRunner(Pack).SerialPanelLoadData(grid.SelectedRowData, "stockcheckserial");
                    // The move to the next row's stockcheckserial cell is the last step, after the
                    // stock refresh and the panel reload.
                    if (flag) grid.FocusNextRowColumn("stockcheckserial");
                }
            }
        }
        /// <summary>
        /// Asks the service for account counts for the row. It passes whether the grid has cargoid
        /// and outcargoid columns, and the bill type as its integer text.
        /// </summary>
        private void GetAccountCount(Carpa.Collections.IHashObject result)
        {
            bool cargo = false;
            bool outcargo = false;
            if (grid.FindColumn("cargoid") != null) cargo = true;
            if (grid.FindColumn("outcargoid") != null) outcargo = true;
            // The warehouse comes from the row's ktypeid if present, then from the stock editor's
            // value, and is "" otherwise.
            string ktypeid = (result.ContainsKey("ktypeid")) ? result.GetValue<string>("ktypeid") :
                                                               (Pack.stockEdit != null && Pack.stockEdit.Value != null) ? Pack.stockEdit.Value.ToString() : "";
            (Pack.Form.Service as GoodsBillServiceProxy).GetAcctountCount(result, ktypeid, Convert.ToString((int)Pack.BillType), cargo, outcargo);
        }

        /// <summary>
        /// Applies the senior price plan to a row. It returns at once when the cost-sale toggle is
        /// checked.
        /// </summary>
        private void doSeniorPriceForFreeItem(IHashObject selectedData)
        {
            if (((ToggleButton)Pack.costSaleCheck).IsChecked)
                return;            
            HiddenField vipcardno = Pack.Form.FindControl<HiddenField>("VipCardNo");
            string cardno = vipcardno != null ? (string)vipcardno.Value : "";
            Carpa.Collections.IHashObject ratePriceObj = new HashObject();
            // With a VIP card number in the hidden field, the rate source is the card's discount
            // price from the service. Otherwise the row itself is the rate source.
            if (!string.IsNullOrEmpty(cardno))
                ratePriceObj = (Pack.Form.Service as GoodsBillServiceProxy).QueryPtypeVipDiscountPriceByCardNo(selectedData, cardno);
            else
                ratePriceObj = selectedData;

            GridCalcRunnerNew gridCalcRunnerNew = new GridCalcRunnerNew(Pack);
            gridCalcRunnerNew.SeniorPricePlane(selectedData, ratePriceObj);
        }
        /// <summary>
        /// Returns true when the selected row's qty leaves room for one more serial. A null row is
        /// treated as empty, and a row without a usercode gives false. For example, serial "AяB"
        /// counts 2, so qty 3 gives true (3 ≥ 2 + 1) and qty 2 gives false.
        /// </summary>
        public bool CheckQtyAndSerial(DataGrid grid)
        {
            IHashObject item = grid.SelectedRowData;
            if (item == null)
            {
                item = new HashObject();
            }
            var rowData = item;
            if (string.IsNullOrEmpty(rowData.GetValue<string>("usercode", string.Empty))) return false;
            var qty = 1;
            var serials = 0;
            if (rowData.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(rowData["serial"])))
            {
                // The serial string is split on 'я' to count serials. A missing or empty serial
                // counts as 0.
                serials = Convert.ToString(rowData["serial"]).Split('я').Length;
            }
            var gridRowQty = rowData.GetValue<int>("qty");
            if (gridRowQty >= (serials + qty)) return true;
            return false;
        }
        /// <summary>
        /// Appends resultserial to the row's serial list with 'я' between entries but none in
        /// front: the first serial "A" is stored as "A", and adding "B" gives "AяB".
        /// </summary>
        private void AddSerialToRow(DataGrid grid, IHashObject data, string resultserial, bool isPromo = false)
        {
            string warningStr = "执行促销后，序列号的个数必须与商品数量一致";
            // On a promotion with serial management on, the serial is added only if
            // CheckQtyAndSerial finds room. Otherwise the method alerts and returns with the row
            // unchanged.
            if (isPromo && UserConfig.mngSerial)
            {
                if (!CheckQtyAndSerial(grid))
                {
                    UIUtils.CheckAlert(true, warningStr);
                    return;
                }
            }

            data["serial"] = string.IsNullOrEmpty(Convert.ToString(data.GetValue<string>("serial"))) ? resultserial :
                         string.Format("{0}я{1}", data["serial"], resultserial);
            // For a non-promotion row that is unaudited, or when isallchange is 1, qty is reset to
            // the serial count. For example, "AяB" sets qty to 2.
            if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                //非促销带序列号缷货，数量是序列号个数
                if (!isPromo)
                {
                    data["qty"] = Convert.ToString(data["serial"]).Split('я').Length;
                }
            }
            data["ischangeserialsel"] = 1;
            // Quantity-dependent values are recalculated before the row is written back and the
            // serial panel reloads from it.
            new GridCalcRunnerNew(Pack).NewQtyChange(data);
            grid.ModifySelectedRowData(data);
            new SerialPanelRunner(Pack).SerialPanelLoadData( data);
        }

        /// <summary>
        /// Fills a Param_SerialEnterPress from the bill UI, the typed text and the selected row,
        /// and returns it as a hash for GridQueryInfo.
        /// </summary>
        private static HashObject MakeParams(GoodsBillUI Pack, string filterstr, IHashObject data, DataGrid grid)
        {
            var pms = new Param_SerialEnterPress();
            pms.dbname = "serial";
            // dbname is "serial" with the row's usercode appended, except on SERIALEDIVILL_VCHTYPE
            // bills. A row usercode "X" gives "serialX".
            if (data != null&&data.ContainsKey("usercode")&&!string.IsNullOrEmpty(Convert.ToString(data["usercode"])) && Pack.BillType != BillType.SERIALEDIVILL_VCHTYPE)
            {
                pms.dbname = string.Format("{0}{1}", pms.dbname, data["usercode"]);
            }
            pms.usercode = filterstr;
            pms.fullname = "";
            pms.gridid = 0;
            pms.condition = "1";
            string checkerrmsg = "请先选择仓库！";
            // When warehouse info is found, index 0 is the warehouse name and index 1 its id.
            // Otherwise both are blank.
            string[] kinfo = GoodsBillUI._GetCurentKInfo(grid, Pack);
            if (kinfo != null)
            {
                var tmpstrktypename = kinfo[0];
                var tmpktypeid = kinfo[1];
                pms.strktypename = tmpstrktypename;
                pms.ktypeid = tmpktypeid;

            }
            else
            {
                pms.strktypename = "";
                pms.ktypeid = "";
            }
            // gridid is 0 for the main grid, 1 for detailsout and 2 for detailsin. The
            // missing-warehouse message changes to match the grid.
            if (grid.DataField == "detailsout")
            {
                checkerrmsg = "请先选择出库仓库！";
                pms.gridid = 1;
            }
            else if (grid.DataField == "detailsin")
            {
                checkerrmsg = "请先选择入库仓库！";
                pms.gridid = 2;
            }
            else
            {
                // In the main grid, when neither stock editor exists, the parameters are turned
                // into a hash so SetSpecial_Ktype can fill ktypeid and strktypename, and are then
                // read back.
                if (Pack.stockEdit != null)
                {
                }
                else if (Pack.stockOutEdit != null)
                {
                    checkerrmsg = "请先选择出库仓库！";
                }
                else
                {
                    var ij = pms.ToHash();
                    pms.FillHash(ij);
                    Pack.SetSpecial_Ktype(ij, "ktypeid", "strktypename");
                    pms.FromHash(ij);
                }

            }
            if (Pack.Btype != null)
            {
                pms.btypetrack = Pack.Btype.Text;
                pms.btypeid = Pack.Btype.Value;
            }
            else
            {
                pms.btypetrack = "";
                pms.btypeid = "";
            }
            // wxproperty is "1" unless the row's wxproperty is "0" or the IfWx control exists and
            // is off. IfWx.Value is cast to bool, so it must hold a bool.
            string wxproperty = "1";
            if (data != null && data.GetValue<string>("wxproperty") == "0")
            {
                wxproperty = "0";
            }
            if (Pack.IfWx != null && !(bool)Pack.IfWx.Value)
            {
                wxproperty = "0";
            }
            pms.stypeid = Pack.Subsite == null ? "" : Pack.Subsite.Value;
            pms.cid = Pack.Currency == null ? "" : Pack.Currency.Value;
            pms.wxproperty = wxproperty;
            pms.intbilltype = Pack.BillTypeEdit.Value;
            pms.stretypename = Pack.Employee.Text;
            pms.etypeid = Pack.Employee.Value;
            pms.strbilldate = Pack.BillDate.Text;
            pms.strdtypename = Pack.Department.Text;
            pms.strvipcardcode = "";
            // An empty or missing denominated control falls back to the business unit's id and
            // text.
            pms.denominated = (Pack.Denominated != null && ((Pack.Denominated.Value).ToString() != "")) ? Pack.Denominated.Value : pms.btypeid;
            pms.denominatedname = (Pack.Denominated != null && ((Pack.Denominated.Value).ToString() != "")) ? Pack.Denominated.Text : pms.btypetrack;
            // Commission gather bills need a business unit. Every bill type except
            // SERIALEDIVILL_VCHTYPE needs a warehouse id, and CheckError handles both rules.
            UIUtils.CheckError((((BillType)pms.intbilltype).IsCommissionGatherBill()) && string.IsNullOrEmpty(Convert.ToString(pms.btypeid)), "你还没有填写往来单位，填写商品或选择序列号之前请先填写往来单位！");
            UIUtils.CheckError(pms.ktypeid.ToString() == "" && Pack.BillType != BillType.SERIALEDIVILL_VCHTYPE, checkerrmsg);
            // fullname ends up as the warehouse name, replacing the "" it was given earlier.
            pms.fullname = pms.strktypename;
           
            return pms.ToHashObj();
        }
    }
}
