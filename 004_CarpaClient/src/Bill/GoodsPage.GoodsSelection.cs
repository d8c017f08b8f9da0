/*
 * Handles what happens when goods are picked in a bill page's item grids. The picks come from the
 * goods selector or from barcode entry. AfterPtypeSetFocus decides whether the per-row warehouse
 * and stock-location columns take Tab focus, based on whether a header warehouse is already
 * chosen. The selector path first fills the shared lastUnit list with GetTcAlllastUnit, then hands
 * the picks to RowDataToGrid. ToRowData builds each new grid row: DoPtypeSelectorFillData copies
 * and prunes the currently selected row and applies the pick, then ToRowData adds cache values,
 * cost price, amount-overflow checks and a final row calculation. SetLastUnit later reads the
 * lastUnit list to stamp each row's previous unit and price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using System.Windows;
using System.Text;
using CarpaServer;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
	public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {
        /// <summary>
        /// Sets which row-level warehouse and stock-location columns the Tab key stops on. A column
        /// is skipped when the matching header warehouse already has a value, because the row value
        /// is then not typed by hand. Which header field counts depends on the grid ("Grid" or the
        /// other grid) and on the voucher type.
        /// </summary>
        public void AfterPtypeSetFocus(Galbenia.Windows.Controls.DataGrid grid)
        {
            bool HasKtype;
            // On the main grid, sale-like types (Sale, SaleQuote, Draw, Browse, Consignment) take
            // their warehouse from Ktype2 and all other types from Ktype. On the other grid the
            // rule is reversed: only BackToPurchase uses Ktype.
            if (grid.Name == "Grid")
            {
                if (VchModel.VchType == VchType.Sale || VchModel.VchType == VchType.SaleQuote || VchModel.VchType == VchType.Draw || VchModel.VchType == VchType.Browse || VchModel.VchType == VchType.Consignment)
                {
                    HasKtype = !CustomString.Empty(Form.Ktype2.Value.ObjToString());
                }
                else
                {
                    HasKtype = !CustomString.Empty(Form.Ktype.Value.ObjToString());
                }
            }
            else
            {
                if (VchModel.VchType == VchType.BackToPurchase)
                {
                    HasKtype = !CustomString.Empty(Form.Ktype.Value.ObjToString());
                }
                else
                {
                    HasKtype = !CustomString.Empty(Form.Ktype2.Value.ObjToString());
                }

            }
            // Transfer-style types also have a second row warehouse column. It leaves the Tab
            // order when header Ktype2 is filled.
            if (VchModel.VchType == VchType.Allot || VchModel.VchType == VchType.PriceAllot || VchModel.VchType == VchType.Move)
            {
                bool HasKtype2 = !CustomString.Empty(Form.Ktype2.Value.ObjToString());
                var col = grid.FindColumn("ktypeid2usercode");
                if (col != null && col.IsVisible)
                {
                    col.IsTabStop = !HasKtype2;
                }
            }

            // An invisible or missing column is left as it is.
            var ktypeCouldmy = grid.FindColumn("kusercode");
            if (ktypeCouldmy != null && ktypeCouldmy.IsVisible)
            {
                ktypeCouldmy.IsTabStop = !HasKtype;
            }

            // Stock locations only apply when the system option is on and the voucher type
            // supports them.
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                if (Form.Ktype.IsVisible)
                {
                    // With no header warehouse chosen, the location column stays a tab stop.
                    // Otherwise it follows the warehouse's cached "usesl" flag, for example "1"
                    // makes it a tab stop and "0" removes it.
                    bool sys1 = true;
                    string ktype = Form.Ktype.Value == null ? "" : Form.Ktype.Value.ToString();
                    if (!string.IsNullOrEmpty(ktype))
                    {
                        sys1 = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktype, "usesl").ToString() == "1";
                    }
                    if (grid.Name == "Grid")
                    {
                        // For Sale and SaleQuote on the main grid, the first location column is
                        // not touched here. Those types are handled by the Ktype2 branch below.
                        if (VchModel.VchType != VchType.Sale && VchModel.VchType != VchType.SaleQuote)
                        {
                            SetSlIsTabStop(grid, sys1, true);
                        }
                    }
                    else
                    {
                        if (VchModel.VchType == VchType.BackToPurchase)
                        {
                            SetSlIsTabStop(grid, sys1, true);
                        }
                    }
                }
                if (Form.Ktype2.IsVisible)
                {
                    bool sys2 = true;
                    string ktype = Form.Ktype2.Value == null ? "" : Form.Ktype2.Value.ToString();
                    if (!string.IsNullOrEmpty(ktype))
                    {
                        sys2 = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktype, "usesl").ToString() == "1";
                    }
                    if (grid.Name == "Grid")
                    {
                        if (VchModel.VchType == VchType.Sale || VchModel.VchType == VchType.SaleQuote || VchModel.VchType == VchType.Draw || VchModel.VchType == VchType.Browse || VchModel.VchType == VchType.Consignment)
                        {
                            SetSlIsTabStop(grid, sys2, true);
                        }
                        // Transfer types drive the second location column (sl2fullname) from
                        // Ktype2, which is why isSl1 is false here.
                        if (VchModel.VchType == VchType.Allot || VchModel.VchType == VchType.PriceAllot || VchModel.VchType == VchType.BackToDraw || VchModel.VchType == VchType.FactMove || VchModel.VchType == VchType.Move)
                        {
                            SetSlIsTabStop(grid, sys2, false);
                        }
                    }
                    else
                    {
                        if (VchModel.VchType == VchType.Purchase || VchModel.VchType == VchType.Resver || VchModel.VchType == VchType.AData)
                        {
                            SetSlIsTabStop(grid, sys2, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up slfullname when isSl1 is true and sl2fullname otherwise. It changes only a
        /// column that exists and is visible.
        /// </summary>
        public void SetSlIsTabStop(Galbenia.Windows.Controls.DataGrid grid,bool isTabStop,bool isSl1 = true)
        {
            var column = grid.FindColumn(isSl1 ? "slfullname" : "sl2fullname");
            if (column != null && column.IsVisible)
            {
                column.IsTabStop = isTabStop;
            }
        }

        /// <summary>
        /// Reloads the last-unit data for every picked item before RowDataToGrid runs, so lastUnit
        /// matches the current selection.
        /// </summary>
        public override void AfterPtypeSelectorToRowData(IList list)
        {
            GetTcAlllastUnit(list);
            RowDataToGrid(list, 0);
        }

        /// <summary>
        /// Does the same as the overload above, but sends the rows to the given grid.
        /// </summary>
        public override void AfterPtypeSelectorToRowData(Galbenia.Windows.Controls.DataGrid grid, IList list)
        {
            GetTcAlllastUnit(list);
            RowDataToGrid(list, 0, grid, false);
        }

        /// <summary>
        /// 获取套菜全部上次单位价格
        /// </summary>
        /// <param name="list"></param>
        public void GetTcAlllastUnit(IList list)
        {
            // Resets lastUnit on every call. An empty list therefore leaves it empty and makes no
            // service call.
            IList temp = new System.Collections.ArrayList();
            StringBuilder ptypeidList = new StringBuilder();
            lastUnit = new System.Collections.ArrayList();
            // Builds a comma-separated id list and sends it in batches. A batch goes out once the
            // text passes 7000 characters, and any remaining ids go out at the last item. For ids
            // A and B the request is "A,B" once the trailing comma is trimmed. Every batch result
            // is appended to lastUnit.
            for (var i = 0; i < list.Count; i++)
            {
                IHashObject dic = (IHashObject)list[i];
                ptypeidList.Append(dic.GetValue<string>("ptypeid", ""));
                ptypeidList.Append(",");
                if (ptypeidList.Length > 7000 || i == list.Count - 1)
                {
                    string ptypeid = ptypeidList.ToString();
                    ptypeid = ptypeid.TrimEnd(',');
                    temp = BillService.GetAllLastUnit((int)VchModel.VchType, ptypeid);
                    ((System.Collections.ArrayList)lastUnit).AddRange(temp);
                    // The builder is cleared after each batch, so no id is sent twice.
                    ptypeidList.Clear();
                    ptypeid = string.Empty;
                }
            }
        }

        /// <summary>
        /// 赋值上次单位以及价格
        /// </summary>
        /// <param name="rowData"></param>
        public void SetLastUnit(IHashObject rowData)
        {
            bool state = false;
            string ptypeid = rowData.GetValue<string>("ptypeid");
            // When lastUnit was never loaded, the row is left unchanged instead of being reset to
            // zero.
            if (lastUnit == null)
            {
                return;
            }
            // Takes the first entry whose ptypeid matches. An entry with no ptypeid reads as "@"
            // and so is normally never matched.
            foreach (IHashObject dic in lastUnit)
            {
                if (ptypeid == dic.GetValue<string>("ptypeid", "@"))
                {
                    rowData["@unit"] = dic.GetValue<int>("unit", 0);
                    rowData["@preprice4"] = dic.GetValue<string>("preprice4", "0");
                    state = true;
                    break;
                }
            }
            // When no entry matches, the row gets unit 0 and price 0, so values left from an
            // earlier row do not carry over.
            if (state == false)
            {
                rowData["@unit"] =  0;
                rowData["@preprice4"] = 0;
            }
        }

        /// <summary>
        /// Clears the footer of every main-grid column whose summary is null or zero. Columns with
        /// a non-zero summary keep their footer. It then recalculates the summary and the totals
        /// after preferential pricing.
        /// </summary>
        internal void GridSummaryChanged(object sender, EventArgs e)
        {
            foreach (Column col in Form.Grid.Columns)
            {
                if (col.SummaryValue != 0)
                {
                    if (col.SummaryValue.HasValue)
                        continue;
                }
                col.Footer = string.Empty;
            }
            
            GridSummaryChange();
            CalcAfterPrefTotal();
        }


        #region 公共函数
        /// <summary>
        /// 根据模式获取缓存主键缓存名
        /// </summary>
        /// <param name="mode">功能模式</param>
        /// <returns></returns>
        public static string GetBsfCachePre(string mode)
        {
            // Builds a cache key from the lowercased mode, for example "Sale" gives "xwflsalebsf".
            // A null mode throws.
            return "xwfl" + mode.ToLower() + "bsf";
        }

        /// <summary>
        /// 从ptypeselector选中的ptype转为gridrowdata
        /// </summary>
        /// <param name="selectedData">ptypeselector选中的ptype</param>
        /// <param name="isImport">是否单据交货</param>
        /// <returns>returns gridrowdata</returns>
        public virtual IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // The row starts empty. Values inherited from the grid's selected row are copied in by
            // DoPtypeSelectorFillData.
            var rowData = new HashObject();
            rowData["databind_gridname"] = selectedData.GetValue<string>("databind_gridname", string.Empty); //gridname
            // Imported rows are always marked with flag 1. Otherwise the selector's own flag is
            // used.
            rowData["get_lastunit_flag"] = isImport ? 1 : selectedData.GetValue<int>("get_lastunit_flag", 0);
            DoPtypeSelectorFillData(rowData, selectedData, isImport, isCZD);
            if (selectedData.GetValue<string>("operatetype", string.Empty) == "entryBarcode")
            {
                DealSelectPtypeInfo(rowData, selectedData);
            }
            rowData["resultData"] = selectedData.GetValue<IHashObject>("resultData", new HashObject());
            // When a package serial was selected, the warehouse it carries is written to the row.
            // Allot and PriceAllot write it to the second warehouse and other types to the first.
            // Move then also sets the second warehouse from ktypeid2.
            if (selectedData.GetValue<bool>("tcsnselected", false))
            {
                string ktypeUseCode = selectedData.GetValue<string>("ktypeid", string.Empty);
                if (VchTypeHelper.CheckExists(VchModel.VchType, new[] { VchType.PriceAllot, VchType.Allot }))
                {
                    ClientBillUtils.SetKtype2Value(rowData, ktypeUseCode);
                }
                else
                {
                    ClientBillUtils.SetKtypeValue(rowData, ktypeUseCode);
                }
                if (VchModel.VchType == VchType.Move)
                {
                    ClientBillUtils.SetKtype2Value(rowData, selectedData.GetValue<string>("ktypeid2", string.Empty));
                }
            }

            // Captures the discount produced by the fill step before the import branch resets it
            // to 1. The value is restored below for the return and transfer types.
            double discount = rowData.GetValue<double>("discount", 1);

            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                rowData["typestate"] = selectedData.GetValue<int>("itemsaletype", 0);
            }
            // Tracked prices are only looked up for non-production voucher types.
            if (!VchTypeHelper.ProduceVchtype(VchModel.VchType))
            {
                GetOneTrackPrice(rowData);
            }
            // Imported lines take quantity, price and side quantity as given, formatted, with no
            // discount.
            if (isImport)
            {
                rowData["qty"] = FormatData.FormatQty(selectedData.GetValue<decimal>("qty"));
                rowData["price"] = FormatData.FormatPrice(selectedData.GetValue<decimal>("price"));
                rowData["sideqty"] = FormatData.FormatQty(selectedData.GetValue<decimal>("sideqty"));
                rowData["discount"] = 1;
            }

            // Copies shelf-life and unit-rate values from the cached goods record into the row.
            // Each defaults to "0" when the record lacks them.
            var ptypeModel = AppUtilsClient.GetbaseInfoCach("ptype", rowData.GetValue<string>("ptypeid", ""));
            rowData["ptypeid_usefullifeday"] = ptypeModel.GetValue<string>("usefullifeday", "0");
            rowData["ptypeid_pgholunitrate"] = ptypeModel.GetValue<string>("pgholunitrate", "0");
            rowData["ptypeid_uassrate1"] = ptypeModel.GetValue<string>("uassrate1", "0");
            rowData["ptypeid_uassrate2"] = ptypeModel.GetValue<string>("uassrate2", "0");
            rowData["BarCodeCombine"] = selectedData.GetValue<bool>("BarCodeCombine", false); //是否合并条码  

            // For BackToDraw, BackBrowse and FactMove, a non-default discount from the fill step
            // survives the import reset above.
            if (VchModel.VchType == VchType.BackToDraw || VchModel.VchType == VchType.BackBrowse || VchModel.VchType == VchType.FactMove)
            {
                if (discount != 1)
                {
                    rowData["discount"] = discount;
                }
            }

            GetBillCostPrice(rowData);

            // Overflow checks are skipped when isCZD is set.
            if (!isCZD)
            {
                // When qty times price exceeds 1,000,000,000, or the row's error marker names the
                // amount, the price is zeroed. For example, qty 20000 at price 60000 gives 1.2e9
                // and triggers this.
                if (Math.Abs(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("price")) > 1000000000 || rowData.GetValue<string>("maxerrorvalue", string.Empty).Contains("金额"))
                {
                    rowData["price"] = 0;
                    // The barcode entry popup is closed before the message box opens. For barcode
                    // operations, closing the message reopens barcode entry through
                    // DoBarCodeEntry.
                    var barCodeEntryPopFormBeforeMsgbox = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                    if (barCodeEntryPopFormBeforeMsgbox != null)
                    {
                        barCodeEntryPopFormBeforeMsgbox.Close();
                    }
                    string msg = "运算结果金额列超过允许的值，系统将自动还原为修改前的值。";
                    MessageBoxShowClosedHandler closedHandler = delegate()
                    {
                        if (selectedData.GetValue<string>("operatetype", string.Empty) == "entryBarcode")
                        {
                            DoBarCodeEntry(Form.BarCodeEntry, new EventArgs());
                        }
                    };
                    GraspMessageBox.Show(msg, closedHandler);
                }

                // For the retail amount, the price is only zeroed and the message only shown when
                // the main grid has a retailprice column. The column check is stored on the row
                // either way.
                if (Math.Abs(rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("retailprice")) > 1000000000)
                {
                    bool hasRetailColumn = false;
                    foreach (Column column in Form.Grid.Columns)
                    {
                        if (column.DataField.Equals("retailprice"))
                        {
                            hasRetailColumn = true;
                            break;
                        }
                    }
                    rowData["hasretailcolumn"] = hasRetailColumn;
                    if (hasRetailColumn)
                    {
                        rowData["retailprice"] = 0;
                        GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值。");
                    }
                }
            }

            // BackToPurchase and Damage on the main grid recompute through SetMixQty with mode 0.
            // Every other case recomputes the row amounts starting from qty.
            if ((VchModel.VchType == VchType.BackToPurchase || VchModel.VchType == VchType.Damage) && GoodsBillState.SelectGridName == "Grid")
            {
                ClientBillUtils.SetMixQty(rowData, rowData.GetValue<string>("ptypeid"), Convert.ToDecimal(rowData.GetValue<decimal>("qty", 0)), rowData.GetValue<int>("unit"), 0);
            }
            else
            {
                ClientBillUtils.RowComput(rowData, "qty"); //单行金额运算
            }
            return rowData;
        }

        /// <summary>
        /// 把选中的商品数据保存到gridrowdata
        /// </summary>
        /// <param name="rowData">gridrowdata</param>
        /// <param name="selectedData">ptypeselector选中的商品数据</param>
        internal void DoPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // Fills rowData from the selector's pick. The grid's currently selected row is used as
            // a template, and fields that must not be carried over are removed.
            rowData["vchtype"] = (int)VchModel.VchType;
            var isBarCode = selectedData.GetValue<string>("operatetype", string.Empty) == "entryBarcode" ? true : false;
            var isscaleable = selectedData.GetValue<int>("ptypetype", 0) != 0 ? true : false;
            bool newtmp = isImport ? isImport : selectedData.GetValue<bool>("newtmp", false);
            var isOtherTyped = false;
            // The target grid is the one named on the row, or else the grid that is currently
            // selected on the bill.
            var billState = rowData.GetValue<string>("databind_gridname", string.Empty);
            var newptypeid = selectedData.GetValue<string>("ptypeid", string.Empty);
            if (billState == string.Empty)
            {
                billState = GoodsBillState.SelectGridName;
            }
            var selectGrid = ((Form)Form).FindControl<XWGrid>(billState);
            var sourceRowData = ((DataGrid)selectGrid).SelectedRowData;
            // For a non-import pick with a selected row, that row is copied into the new one, so
            // the new line inherits its header-like values.
            if (!isImport)
            {
                if (sourceRowData != null)
                {
                    sourceRowData.CopyTo(rowData);
                    if (VchTypeHelper.IsItemBill(VchModel.VchType))
                    {
                        rowData["diao"] = false;
                    }

                    // Unless prodFining is set, the last-unit flag is removed after the copy. The
                    // check further down then reads 0 and runs the last-unit lookup.
                    if (!selectedData.GetValue<bool>("prodFining", false))
                    {
                        rowData.Remove("get_lastunit_flag");
                    }

                }
                //去掉审核状态
                rowData["pstutas"] = string.Empty;

                if (isBarCode)
                {
                    rowData["vchmemo"] = string.Empty;
                }
                //单据拷贝行时，如果不需要带以下信息，则进行删除
                var dics = new List<string>
                {
                     "dlyorder", "feetotal", "adtotal", "intotal", "inprice", "invocetotal", "maxerrorvalue",  "prodate", 
                    "usefulenddate", "ordercode", "orderdlycode", "ordervchtype"
                };
                // Barcode entry also drops the warehouses, side quantity and the ten xw_dsf
                // fields, so a scanned item does not inherit them from the selected row.
                if (isBarCode)
                {
                    dics.Add("ktypeid");
                    dics.Add("kfullname");
                    dics.Add("kusercode");
                    dics.Add("ktypeid2");
                    dics.Add("ktypeid2usercode");
                    dics.Add("ktypeid2name");
                    dics.Add("sideqty");
                    for (int i = 1; i <= 10; i++)
                    {
                        dics.Add("xw_dsf" + i);
                    }
                }
                dics.Add("goodsorderid");
                dics.Add("iskeep");
                if (SysCon.UseStockLocation)
                {
                    dics.Add("sltypeid");
                    dics.Add("slfullname");
                    dics.Add("slusercode");
                    dics.Add("sltypeid2");
                    dics.Add("sl2fullname");
                    dics.Add("sl2usercode");
                }
                // Rows with a non-zero pgmancode lose their completion and quantity details,
                // except for voucher types with no detail.
                if (rowData.GetValue<int>("pgmancode", 0) != 0 && !VchTypeHelper.NoDetailVchtypes(VchModel.VchType))
                {
                    dics.Add("整件完工");
                    dics.Add("pgholinqty");
                    dics.Add("pgholqty");
                    dics.Add("qty");
                    dics.Add("pgdetail");
                    dics.Add("pgmancode");
                    dics.Add("pgdetailstr");
                }
                if (SysData.TraDevVersion == 3)
                {
                    dics.Add("qty");
                    dics.Add("sndetails");
                }
                if (SysData.TraDevVersion == 4)
                {
                    dics.Add("kwfullname");
                    dics.Add("kwtypeid");
                    dics.Add("kwusercode");
                    dics.Add("goodsbatchid");
                }
                // Side quantity is dropped when ptypetype is non-zero or isCZD is set.
                if (isscaleable || isCZD)
                {
                    dics.Add("sideqty");
                }

                // Missing keys are skipped, so entries listed twice such as qty or sideqty do no
                // harm.
                foreach (var dic in dics)
                {
                    if (rowData.ContainsKey(dic)) { rowData.Remove(dic); }
                }
            }
            else //获取单位的数量转换率
            {
                // Imported lines carry a unit name, which is turned into the unit code for this
                // goods item.
                var uName = selectedData.GetValue<string>("uname", string.Empty);
                if (!string.IsNullOrEmpty(uName))
                {
                    selectedData["ucode"] = ClientBillUtils.GetReUnitBaseInfo(newptypeid, uName);
                }
            }

            // A row is new when importing, when the selector says so, or when there is no usable
            // selected row. Only for an existing source row is the goods item compared, which also
            // keeps sourceRowData from being null in the comparison.
            if (!newtmp)
            {
                if (sourceRowData == null || sourceRowData.Count == 0)
                {
                    newtmp = true;
                }
            }
            //判断选中的商品是否和gridrowdata的商品相等
            if (!newtmp)
            {
                isOtherTyped = newptypeid != sourceRowData.GetValue<string>("ptypeid");
            }

            rowData["flag"] = selectedData.GetValue<int>("flag", 0);
            // Rows for "Grid2" always get flag 1, whatever the selector sent.
            if (billState == "Grid2")
            {
                rowData["flag"] = 1;
            }

            ClientBillUtils.SetPtypeValue(rowData, selectedData, billState);
            // When the code-switch control is visible, the barcode found by the lookup is stored.
            // It also becomes the displayed code when BPuserCodeState is 1.
            if (Form.PtypeCodeSwith.IsVisible)
            {
                var rtnObj = selectedData.GetValue<IHashObject>("resultData", new HashObject());
                rowData["bcode"] = rtnObj.GetValue<string>("bcode", string.Empty);

                if (GoodsBillState.BPuserCodeState == 1)
                {
                    rowData["multpusercode"] = rowData["bcode"];
                }
                if (!string.IsNullOrEmpty(Form.Btype.Value.ObjToString()))
                {
                    Form.PageParams["iscodeforprint"] = true;
                }
            }
            SetMuTiKtype(rowData);

            // Common retail bills and item bills copy the selector's preprice4 into the row as its
            // retail price.
            if ((base.GoodsBill.BillType == BillType.Common && VchTypeHelper.RetailVchtypes(VchModel.VchType)) || VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                // 同步零售价
                rowData["retailprice"] = selectedData.GetValue<decimal>("preprice4", 0);
            }

            // A barcode scan supplies the quantity unless ptypetype is 1.
            if (selectedData.GetValue<string>("operatetype", string.Empty) == "entryBarcode" && selectedData.GetValue<int>("ptypetype", 0) != 1)
            {
                rowData["qty"] = selectedData.GetValue<decimal>("qty", 0);
            }


            TradeRowData.SetDefaultQty(rowData, VchModel.VchType, billState);

            // On common bills, a barcode match fixes the unit and quantity through SetMixQty with
            // mode 1. Otherwise the previous unit is fetched unless the row is flagged 1.
            if (base.GoodsBill.BillType == BillType.Common)
            {
                if (selectedData.GetValue<int>("barcodematch", 0) == 0)
                {
                    if (rowData.GetValue<int>("get_lastunit_flag", 0) != 1)
                    {
                        GetLastUnit(rowData, selectedData);
                    }
                }
                else
                {
                    ClientBillUtils.SetMixQty(rowData, rowData.GetValue<string>("ptypeid"), Convert.ToDecimal(rowData.GetValue<decimal>("qty", 0)), rowData.GetValue<int>("unit"), 1);
                }
            }

            if (VchModel.VchType == VchType.SaleOut)
            {
                ClientBillUtils.DealChangeBillQty(rowData, selectedData.GetValue<string>("ptypeid", string.Empty), Form.Ktype.Value.ObjToString());
            }

            // New rows take the last used discount and tax rate. Copied rows keep the ones
            // inherited from the source row.
            if (newtmp)
            {
                rowData["discount"] = GetLastDiscount();
                rowData["taxrate"] = GetLastTaxRate(isBarCode);
            }

            // Cost, date, batch and goodsno values are always reset to their defaults, so nothing
            // stale survives the copy.
            rowData["zerocostprice"] = "0";
            rowData["costprice"] = "0";
            rowData["vipcardid"] = (VchModel.VchType == VchType.BackToSale || VchModel.VchType == VchType.BackToSaleQuote) ? Convert.ToString(Form.lblVipCardID.Value) : "0";
            rowData["prodate"] = (string)"";
            rowData["blockno"] = string.Empty;
            rowData["goodsno"] = -9999;

            if (isOtherTyped)
            {
                rowData["dlyorder"] = 0;
            }
            // Order links are cleared for buy bills and ration bills. Production draws clear them
            // only when the goods item changed or its costing model is not FIFO.
            if (VchTypeHelper.BillBuys(VchModel.VchType) || (VchTypeHelper.BillProdDraws(VchModel.VchType) && (isOtherTyped || AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)) != CostModel.FIFO))
                || VchTypeHelper.BillRations(VchModel.VchType))
            {
                rowData["ordercode"] = 0;
                rowData["orderdlycode"] = 0;
            }
            if (VchTypeHelper.BillChanges(VchModel.VchType) || VchTypeHelper.BillLends(VchModel.VchType) || VchTypeHelper.BillProduces(VchModel.VchType))
            {
                rowData["oldcostprice"] = 0;
            }
            if (VchTypeHelper.BillOrders(VchModel.VchType))
            {
                rowData["toqty"] = 0;
            }
            if (VchTypeHelper.BillComFins(VchModel.VchType))
            {
                rowData["costprice"] = 0;
            }
            rowData["operatetype"] = selectedData.GetValue<string>("operatetype", string.Empty);
            // This runs last, so BackToDraw rows keep the source row's discount, defaulting to 1,
            // even over the last-discount default set above.
            if (VchModel.VchType == VchType.BackToDraw && sourceRowData != null)
            {
                rowData["discount"] = sourceRowData.GetValue<double>("discount", 1);
            }

        }

        #endregion

    }
}
