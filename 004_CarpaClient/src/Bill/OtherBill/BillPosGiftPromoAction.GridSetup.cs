/*
 * Sets up and wires the grids of a POS gift-promotion bill page. InitGridFields strips the two
 * upper grids down to their product columns, adds columns chosen by PromoCount, PromoPattern and
 * the bind option, and adds business columns. The product selector columns in GridUp2, and those
 * in Grid wired by RegisterModeEvent, share ptypeMode and hand events to TcSelectorSelected,
 * TcSearch and UpdateTcMode. UpdateTcMode checks the upper grid and then sets which search units a
 * selector offers; TcSearch takes the entered row through AfterPTypeSelector and moves focus. The
 * UpNumber counter is shared with giftqty_Change, which stamps upper rows with an "upnumber".
 */
using Carpa;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Bill;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using CarpaServer.Bill.OtherBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// POS礼品促销
    /// </summary>
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        //初始化列
        public void InitGridFields()
        {
            // Both upper grids get the same config id, so they begin from one column layout and
            // are then trimmed in the same way.
            base.Form.Grid.ConfigID = 960;

            base.Form.GridUp.ConfigID = 981;
            base.Form.GridUp2.ConfigID = 981;

            // Everything except the product columns is removed first. Otherwise a second call
            // would add the quantity, unit, price and comment columns again, because none of them
            // is in RemoveColumn's keep list.
            RemoveColumn(Form.GridUp);
            RemoveColumn(Form.GridUp2);

            #region
            //初始化第一张表
            if (PromoCount == 0)
            {
                //(2:满赠送数量 8:满赠指定金额 9:满赠自选金额)
                if (this.PromoPattern == 2)
                {

                    //赠送数量
                    XWNumberColumn qty = (XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("购买数量", "qty", true, false);
                    qty.IsReadOnly = false;
                    qty.MinValue = 0;
                    qty.MaxValue = 1000000000;
                    qty.SummaryKind = ColumnSummaryKind.Sum;
                    // Precision is ten integer digits plus the configured quantity decimals,
                    // matching MaxValue. For example, DitQty 2 gives precision 12 and scale 2.
                    qty.DecimalPrecision = 10 + DitDefInfo.DitQty;
                    qty.DecimalScale = DitDefInfo.DitQty;
                    // The handler is attached only in the PromoCount == 0 layout, so only these
                    // rows get an "upnumber" from giftqty_Change.
                    qty.Change += new EventHandler<ColumnChangeEventArgs>(giftqty_Change);
                    GridUp.Columns.Add(qty);
                }
                else
                {
                    //赠送金额 满赠指定金额 入账金额
                    XWNumberColumn total = (XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("购买金额", "qty", true, false);
                    // The amount column still binds to "qty". Code that reads "qty", such as the
                    // check in UpdateTcMode, therefore works for both the quantity and the amount
                    // patterns.
                    total.IsReadOnly = false;
                    total.MinValue = 0;
                    total.MaxValue = 1000000000;
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    total.DecimalPrecision = 10 + DitDefInfo.DitTotal;
                    total.DecimalScale = DitDefInfo.DitTotal;
                    total.Change += new EventHandler<ColumnChangeEventArgs>(giftqty_Change);
                    GridUp.Columns.Add(total);
                }
            }
            #endregion

            //下表
            if (base.Form.GridUp2.FindColumn("ptypeid") == null)
            {
                // The shared mode's KtypeId is cleared here; UpdateTcMode fills it from Form.Ktype
                // each time a product selector is prepared.
                ptypeMode.KtypeId = "";
                // Read-only base-info column bound to "ptypeid". The standard and type columns
                // below look their values up through this field.
                Column ptypeColumn = new XWBaseInfoColumn
                {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayFields = "",
                    DisableFields = "pusercode,pfullname,unit2",
                    IsReadOnly = true,
                    OnlyExpandVisible = true
                };
                base.Form.GridUp2.Columns.Add(ptypeColumn);

                //商品编号
                var pusercode = new GraspXWSelectorColumn()
                {
                    TypeName = "ptype",
                    ModeName = "",
                    Caption = "商品编号",
                    DataField = "pusercode",
                    Width = 120
                };
                // The code and name columns share ptypeMode and the same select, Enter and
                // mode-update handlers as the lower grid's product columns.
                pusercode.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
                pusercode.Mode = ptypeMode;
                ((CarpaClient.Tc.GraspSelector)pusercode.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)pusercode.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    // The selector passes its isEnterPrice flag, which decides the search type
                    // UpdateTcMode sets.
                    UpdateTcMode(pusercode, isEnterPrice);
                };
                base.Form.GridUp2.Columns.Add(pusercode);

                //商品名称
                var pfullname = new GraspXWSelectorColumn()
                {
                    TypeName = "ptype",
                    ModeName = "",
                    Caption = "商品名称",
                    DataField = "pfullname",
                    Width = 150
                };
                pfullname.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
                pfullname.Mode = ptypeMode;
                ((CarpaClient.Tc.GraspSelector)pfullname.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)pfullname.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(pfullname, isEnterPrice);
                };
                base.Form.GridUp2.Columns.Add(pfullname);

                //商品规格
                base.Form.GridUp2.Columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("standard", "商品规格", "ptypeid", true, true, "*@#$%8", false));

                //商品型号
                base.Form.GridUp2.Columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("type", "商品型号", "ptypeid", true, true, "*@#$%8", false));
            }

            #region 单据上表格
            //初始化第二张表
            if (PromoCount == 1)
            {
                #region 单据上表格
                // The unit column appears only for patterns 2 and 8; pattern 9 has none, and
                // double-clicking it runs DoUpUnameClick.
                if (PromoPattern == 2 || PromoPattern == 8)
                {
                    Column unameColumn = CarpaClient.Common.HHColumn.TextColumn
                        ("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left);
                    unameColumn.DoubleClick += new EventHandler(DoUpUnameClick);
                    GridUp.Columns.Add(unameColumn);
                }


                // Worked cases for PromoCount 1. Unbound pattern 2 gives unit + quantity; unbound
                // pattern 9 gives amount only. Pattern 8 gives unit + retail price + comment
                // whether bound or not, because 8 skips this block. Bound pattern 2 gives unit +
                // comment, and bound pattern 9 gives comment only.
                if (!Form.RbBind.IsChecked && PromoPattern != 8)
                {
                    //非绑定促销时
                    if (this.PromoPattern == 2)
                    {
                        //赠送数量
                        XWNumberColumn qty = (XWNumberColumn)CarpaClient.Common.HHColumn.BillQtyColumn("购买数量", "qty", true, false);
                        qty.IsReadOnly = false;
                        qty.MinValue = 0;
                        qty.MaxValue = 1000000000;
                        qty.SummaryKind = ColumnSummaryKind.Sum;
                        qty.DecimalPrecision = 10 + DitDefInfo.DitQty;
                        qty.DecimalScale = DitDefInfo.DitQty;

                        // No Change handler is attached here, so rows in this layout are not
                        // numbered by giftqty_Change.
                        GridUp.Columns.Add(qty);
                    }
                    else
                    {
                        //赠送金额
                        XWNumberColumn total = (XWNumberColumn)CarpaClient.Common.HHColumn.BillTotalColumn("购买金额", "qty", true, false);
                        total.IsReadOnly = false;
                        total.MinValue = 0;
                        total.MaxValue = 1000000000;
                        total.SummaryKind = ColumnSummaryKind.Sum;
                        total.DecimalPrecision = 10 + DitDefInfo.DitTotal;
                        total.DecimalScale = DitDefInfo.DitTotal;

                        GridUp.Columns.Add(total);
                    }
                }
                if (PromoPattern == 8)
                {
                    GridUp.Columns.Add(CarpaClient.Common.HHColumn.PriceColumn("零售价", "retailprice", true, true));
                }

                if (Form.RbBind.IsChecked || PromoPattern == 8)
                {
                    GridUp.Columns.Add(CarpaClient.Common.HHColumn.MemoColumnWithLength("备注", "comment", true, false, 250));
                }
                #endregion
            }
            #endregion

            // In this mode the storage-location columns in the lower grid are shown. Their
            // captions start with SysData.KwTypeName followed by the code or full-name suffix.
            if (SysData.TraDevVersion == 4)
            {
                Grid.FindColumn("kwusercode").Caption = SysData.KwTypeName + "编号";
                Grid.FindColumn("kwfullname").Caption = SysData.KwTypeName + "全名";

                Grid.FindColumn("kwusercode").IsVisible = Grid.FindColumn("kwfullname").IsVisible = true;
            }

            // The flag stops the business columns from being added again to the lower grid on
            // later calls; the second upper grid was stripped above, so it gets them each time.
            if (!isAddBusiness)
            {
                CarpaClient.Common.ReportCommon.BusinessColumn
                    (new XWGrid[] { base.Form.Grid, Form.GridUp2 });
                isAddBusiness = true;
            }
            else
            {
                CarpaClient.Common.ReportCommon.BusinessColumn
                    (new XWGrid[] { Form.GridUp2 });
            }
        }

        /// <summary>
        /// 删除列
        /// </summary>
        public static void RemoveColumn(XWGrid grid)
        {
            // Whitelist of product fields that survive. Every other column is removed, including
            // one whose DataField is null, because Contains(null) is false for this list.
            IList<string> fields = new List<string>() { "ptypeid_pfullname", "ptypeid_pusercode", 
                "ptypeid", "pfullname", "pusercode", "ptypeid_standard", "ptypeid_type" };
            var columns = grid.Columns;
            string field;
            // Walking backwards lets columns be removed without shifting the indexes of columns
            // not yet visited.
            for (int i = columns.Count - 1; i >= 0; i--)
            {
                field = columns[i].DataField;
                if(!fields.Contains(field))
                    grid.Columns.Remove(columns[i]);
            }
        }

        /// <summary>
        /// 赠送数量/金额更改后改变上表的数量
        /// </summary>
        private void giftqty_Change(object sender, ColumnChangeEventArgs e)
        {
            // With no row data, a new object holding only the changed value under "qty" is built
            // and written to the selected row.
            IHashObject data = (IHashObject)e.RowData;
            if (data == null)
            {
                data = new HashObject();
                data["qty"] = e.Value;
            }

            // A row is numbered only once. If UpNumber is 5, the row gets 5 and the counter moves
            // to 6; a row that already has "upnumber" keeps its value and the counter stays as it
            // is.
            if (!data.ContainsKey("upnumber"))
            {
                data["upnumber"] = UpNumber;
                UpNumber++;
            }

            // Writes the data back to the selected row of whichever grid owns the edited column.
            e.Column.OwningGrid.ModifySelectedRowData(data);
        }
        private void RegisterModeEvent()
        {
            // Wires the lower grid's product columns the same way as GridUp2's, but only when the
            // grid's config includes them.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                var column = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                column.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
                column.Mode = ptypeMode;
                ((CarpaClient.Tc.GraspSelector)column.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)column.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                var column = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                column.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
                column.Mode = ptypeMode;
                ((CarpaClient.Tc.GraspSelector)column.Selector).AfterEnterPress = TcSearch;
                ((CarpaClient.Tc.GraspSelector)column.Selector).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }

            // Location columns get only the mode-update hook; they have no Enter search or select
            // handler here.
            if (SysData.TraDevVersion == 4)
            {
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
                {
                    var column = Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
                    ((CarpaClient.Tc.GraspSelector)column.Selector).selectorCollForTc += (isEnterPrice) =>
                    {
                        UpdateTcMode(column, isEnterPrice);
                    };
                }
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
                {
                    var column = Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
                    ((CarpaClient.Tc.GraspSelector)column.Selector).selectorCollForTc += (isEnterPrice) =>
                    {
                        UpdateTcMode(column, isEnterPrice);
                    };
                }
            }
        }

        /// <summary>
        /// Only for lower-grid columns, first checks that the upper grid has what a gift needs,
        /// resetting isEnterPrice and reporting an error if not. It then adjusts the selector's
        /// units and search type for product columns, and rebuilds the mode for location columns.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            #region 商品表头
            //商品表头
            if (column.OwningGrid.Name == "Grid")
            {
                //商品表头
                if (PromoCount == 0)
                {
                    #region 商品表头
                    // One promotion: the selected upper row must have a nonzero "qty", which holds
                    // either the quantity or the amount, depending on the pattern.
                    IHashObject gridUpSelectedRowData = GridUp.SelectedRowData;
                    if (gridUpSelectedRowData == null ||
                        gridUpSelectedRowData.GetValue("qty", 0.0d) == 0)
                    {
                        this.Grid.Focus();
                        ((CarpaClient.Tc.GraspSelector)column.Selector).isEnterPrice = false;
                        UIUtils.CheckError(true, 
                            string.Format("上表体当前行的{0}为空，不能选择赠品!", GetPatternName()));
                    }
                    #endregion
                }
                else if (Form.RbBind.IsChecked)//绑定促销资料整行详细，取上表数据
                {
                    #region 绑定促销
                    // Bound promotion: GridUp must save at least one row, whichever row is
                    // selected.
                    var data = GridUp.SaveData();
                    if (data.Count <= 0)
                    {
                        this.Grid.Focus();
                        ((CarpaClient.Tc.GraspSelector)column.Selector).isEnterPrice = false;
                        UIUtils.CheckError(true,
                            string.Format("上表体的商品信息为空，不能选择赠品!", GetPatternName()));
                    }
                    #endregion
                }
                else
                {
                    #region 未绑定下表检查
                    // Unbound promotion: the selected upper row must already have a product id.
                    IHashObject ghostRowData = GridUp.SelectedRowData;
                    if (ghostRowData == null ||
                        ghostRowData.GetValue<string>("ptypeid", "") == "")
                    {
                        this.Grid.Focus();
                        ((CarpaClient.Tc.GraspSelector)column.Selector).isEnterPrice = false;
                        UIUtils.CheckError(true,
                            string.Format("上表体当前行的商品信息为空，不能选择赠品!", GetPatternName()));
                    }
                    #endregion
                }
            }
            #endregion
            //商品资料检索
            var ptypeRefferCol = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            // Barcode and second-unit lookups are always removed from product selectors, and the
            // search type is reset to 0 before the Enter case below may change it.
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                //商品
                column.Mode.Units.Remove(SelectorUnit.Barcode);
                column.Mode.Units.Remove(SelectorUnit.PtypeUnit2);
                column.SearchType = 0;
                // The product, batch and component query units are offered only when GetRowIsNull
                // is true for the name/code fields; otherwise they are removed.
                if (ptypeRefferCol)
                {
                    //条码、分批、组合
                    column.Mode.Units.Add(SelectorUnit.PtypeQuery);
                    column.Mode.Units.Add(SelectorUnit.BatchPtypeQuery);
                    column.Mode.Units.Add(SelectorUnit.PtypeComponentQuery);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.PtypeQuery);
                    column.Mode.Units.Remove(SelectorUnit.BatchPtypeQuery);
                    column.Mode.Units.Remove(SelectorUnit.PtypeComponentQuery);
                }

                // On Enter, a code column uses the component input search and marks the base-unit
                // icon, while a name column uses the batch component input search.
                if (isEnterPrice == true)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = Convert.ToInt32(SelectorSearchType.PtypeComponentInputSearch);
                        //基本单位的图标需要特殊处理
                        column.BaseUnit = (Int32)SelectorButtonColumnRowProperty.ColumnUnitIsBaseUnit;
                    }
                    else
                    {
                        column.SearchType = Convert.ToInt32(SelectorSearchType.BatchPtypeComponentInputSearch);
                    }
                }
                // The selector's KtypeId follows the current Form.Ktype value, so product lookups
                // use the ktype chosen on the form.
                column.Mode.KtypeId = FormatData.ObjToString(Form.Ktype.Value);
            }

            if (SysData.TraDevVersion == 4)
            {
                //商品资料检索----货位
                if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
                {
                    // Location columns get a new mode cloned from the "kwtype" selector. Its
                    // parameters carry the current row's product id (empty if no row), the form's
                    // ktype and smode "KW", and focus then goes to "addtotal".
                    var data = ClientBillUtils.GetRowFoTcMode(column);
                    string ptypeid = data == null ? string.Empty : data.GetValue<string>("ptypeid", string.Empty);
                    SelectorMode kwMode = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
                    // Parameters are set on a clone, so the registered kwtype selector mode itself
                    // is left unchanged.
                    column.Mode = kwMode.Clone();
                    column.Mode.Param["ptypeid"] = ptypeid;
                    column.Mode.Param["ktypeid"] = FormatData.ObjToString(Form.Ktype.Value);
                    column.Mode.Param["smode"] = "KW";
                    ((CarpaClient.Tc.GraspSelector)column.Selector).focusColumn = "addtotal";
                }
            }
        }

        /// <summary>
        /// Runs after Enter in a selector. The entered row is wrapped in a one-item list so it
        /// takes the same AfterPTypeSelector path as a list selection.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            // isWillDelete is false only while AfterPTypeSelector runs and is set back to true
            // afterwards.
            isWillDelete = false;

            var grid = (XWGrid)edit.Grid;
            //数据传送到各个TC控件里面

            var hashObjectList = new HashObjectList();
            hashObjectList.Add(data);
            AfterPTypeSelector(hashObjectList, grid);
            saveTag = true;
            isWillDelete = true;
            if (grid.Name == "Grid")
            {
                // Only entries in the lower grid are saved through SaveToRecord.
                SaveToRecord();
            }
            // For either upper grid, focus goes to GridUp's "qty" column, or to "comment" when the
            // layout has no visible quantity or amount column.
            if (grid.Name == "GridUp" || grid.Name =="GridUp2")
            {
                #region 上表
                if (GridUp.FindColumn("qty") != null && GridUp.FindColumn("qty").IsVisible)
                {
                    // Focus is queued on the dispatcher so it happens after the current input
                    // event has been handled.
                    GridUp.Dispatcher.BeginInvoke(() => GridUp.FocusSelectedRowColumn("qty"));
                }
                else if (GridUp.FindColumn("comment") != null && GridUp.FindColumn("comment").IsVisible)
                {
                    GridUp.Dispatcher.BeginInvoke(() => GridUp.FocusSelectedRowColumn("comment"));
                } 
                #endregion
            }
            else
            {
                #region 下表
                // A product whose id passes IsKwManCode is sent to the location code column; any
                // other product goes to "addtotal".
                if (SysData.TraDevVersion == 4)
                {
                    var rowData = Form.Grid.SelectedRowData;
                    if (rowData != null && ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", string.Empty)))
                    {
                        Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("kwusercode"));
                    }
                    else
                    {
                        Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("addtotal"));
                    }
                }
                else if (Form.Grid.FindColumn("addtotal") != null)
                {
                    Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("addtotal"));
                }

                if (Form.Grid.FindColumn("addtotal") != null)
                {
                    Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn("addtotal"));
                } 
                #endregion
            }
            // isent is set only after the data has been applied and focus has been queued.
            isent = true;
        }
    }
}
