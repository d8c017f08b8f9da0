/*
 * Drives a two-grid reconciliation page that lists physical and stock entries for one product and
 * one warehouse over a date range. Initialize writes the header labels from PageParams and hooks
 * both print reports to a shared handler that fills the printed header. FormLoading builds the
 * grid columns and hooks double-click, row colouring and a Loaded callback that adds the remaining
 * quantity to each grid's caption. DoScreening opens two modal dialogs in turn, a grid chooser and
 * then a filter dialog. The public screening fields keep the last filter so the next call can
 * pre-fill the dialog with it.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using System.Windows;

using CarpaServer.Common.Proxy;

using CarpaServer.Report.Proxy;//明细对账
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaClient.BillRunner;
 
using Carpa.Collections;

using CarpaClientScheme;


using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
    /// <summary>
    /// Binds DetailedCompareForm to DetailedCompareServiceProxy through the generic PageAction
    /// base; Form, PageParams and ServerContext used below come from that base.
    /// </summary>
    public class DetailedCompareAction : PageAction<DetailedCompareForm, DetailedCompareServiceProxy>
    {
        #region 属性字段

        /// <summary>
        /// Index of the column chosen in the last screening dialog; it is handed back to the next
        /// dialog through PageParams.
        /// </summary>
        public int ColumnIndex = 0;
        /// <summary>
        /// Grid picked in the previous grid chooser: 0 means PhysicalGrid and any other value means
        /// StockGrid.
        /// </summary>
        private int lastSelectedIndex = 0;

        /// <summary>
        /// Screening state copied out of the filter dialog on OK. ScreeningValue2 is set only for
        /// the number, date and date-time filters, so with other filter types it keeps its earlier
        /// value.
        /// </summary>
        public string ScreeningValue1 = string.Empty;
        public string ScreeningValue2 = string.Empty;
        public string FilterType = string.Empty;
        public string ColumnDataFiled = string.Empty; //传给新窗口的字段值

        #endregion 属性字段

        #region 业务方法

        public DetailedCompareAction(DetailedCompareForm form)
            : base(form)
        { }

        public DetailedCompareAction() { }

        /// <summary>
        /// Builds the form from its GAML layout file instead of constructing the controls in code.
        /// </summary>
        protected override DetailedCompareForm CreateForm()
        {
            return GamlReader.LoadForm<DetailedCompareForm>("Report/DetailedCompare.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // LoadData appends to the label text, so each call adds the values again; it must run
            // only once per form.
            this.LoadData();

            // Both print reports use the same handler, so their printed headers carry the same
            // date range and product.
            this.Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
            this.Form.PrintReport1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);//库存
        }

        /// <summary>
        /// Adds two header fields to the printed report and fills their values from PageParams. If
        /// the report passes no data object, a new one is created so the assignments below have
        /// something to write into.
        /// </summary>
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("查询时间", "starttime", true);
            e.AddMasterField("商品", "product", true);

            e.Data = e.Data ?? new HashObject();

            // Missing parameters become empty strings, so the text is "A至B" when begindate is A
            // and enddate is B, and just "至" when neither is set.
            e.Data["starttime"] = this.PageParams.GetValue<String>("begindate", string.Empty) + "至" + this.PageParams.GetValue<String>("enddate", string.Empty);
            // Looks up the product's full name in the client base-info cache by ptypeid.
            e.Data["product"] = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", this.PageParams.GetValue<String>("ptypeid", string.Empty)).GetValue<String>("pfullname", string.Empty);

        }

        #endregion 业务方法

        #region UI操作

        /// <summary>
        /// 加载中:对一些控件的绑定初始化事件   
        /// </summary>
        internal void FormLoading(object sender, EventArgs e)
        {
            // Columns are added first so that the grids already have their field layout before any
            // rows are bound or rendered.
            this.InitColumns();

            // Both grids share the ShowBill and DoRowRendering handlers; each handler works out
            // which grid fired from sender or its event args.
            this.Form.PhysicalGrid.RowDoubleClick += new EventHandler(ShowBill);
            this.Form.StockGrid.RowDoubleClick += new EventHandler(ShowBill);

            this.Form.PhysicalGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoRowRendering);
            this.Form.StockGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoRowRendering);

            this.Form.Loaded += ((sender1, e1) =>
            {
                // These casts unbox directly, so the server must put boxed decimals under these
                // keys. Any other type throws InvalidCastException when the form loads.
                decimal physicalQty = (decimal)this.ServerContext["PhysicalQty"];
                decimal stockQty = (decimal)this.ServerContext["StockQty"];
 
                // An empty grid shows the server total. Otherwise the caption shows the first
                // row's qty1 minus its qty: with qty1 50 and qty 10 it shows 40. The result is
                // appended to the caption text the layout already holds.
                this.Form.PhysicalRemain.Text = this.Form.PhysicalRemain.Text
                    + (this.Form.PhysicalGrid.SaveData().Count == 0 ? CarpaClient.FormatData.QtyToString(physicalQty) : CarpaClient.FormatData.FormatQty((decimal?)(this.Form.PhysicalGrid.FindRowData(0).GetValue<decimal>("qty1", 0) - this.Form.PhysicalGrid.FindRowData(0).GetValue<decimal>("qty", 0))).toString());

                this.Form.StockRemain.Text = this.Form.StockRemain.Text
                    + (this.Form.StockGrid.SaveData().Count == 0 ? CarpaClient.FormatData.QtyToString(stockQty) : CarpaClient.FormatData.FormatQty((decimal?)(this.Form.StockGrid.FindRowData(0).GetValue<decimal>("qty1", 0) - this.Form.StockGrid.FindRowData(0).GetValue<decimal>("qty", 0))).toString());

 
            });

        }

        /// <summary>
        /// 浏览单据
        /// </summary>
        internal void ShowBill(object sender, EventArgs e)
        {
            // The sender is cast to XWGrid, which is why this handler is attached only to the two
            // grids. Nothing happens if no row is selected.
            IHashObject rowData = (sender as XWGrid).SelectedRowData;
            if (rowData == null)
            {
                return;
            }

 
            // Opens the source bill for the selected row in browse mode.
            BillRunner.ShowBillHelper.ShowBill(rowData, BillOpenState.Browse, null);

 
        }

        /// <summary>
        /// 行渲染事件
        /// </summary>
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
             
            // Rows whose rowfontcolor field is "T" are drawn in red. For any other value, or a
            // missing one, TextColor is left as it is.
            IHashObject rowData =e.RowData as IHashObject;
            
            if (rowData == null)
            {
                return;
            }

             string rowfontcolor = rowData.GetValue<String>("rowfontcolor");//负数时字体变红，正数为黑色
             if (rowfontcolor == "T")
             {
                 e.TextColor = "red";
             }
        } 


        /// <summary>
        /// 筛选
        /// </summary>
        internal void DoScreening(object sender, EventArgs e)
        {
            // The chooser opens on the grid used last time.
            DetailedCompareGridSelectAction selectAction = new DetailedCompareGridSelectAction();
            selectAction.SelectValue = lastSelectedIndex;
            selectAction.Form.Ok += (sender1, e1) =>
                {
                    // Stores the choice so the next call opens on the same grid.
                    int gridIndex = lastSelectedIndex = selectAction.SelectValue;

                    XWGridState xWGridState = (gridIndex == 0) ? this.Form.PhysicalGrid.XWGridState : this.Form.StockGrid.XWGridState;

                    //合并显示方式直接不允许返回，(顺便提示一下)
                    UIUtils.CheckError(xWGridState == XWGridState.Combine, "合并状态时，不能使用筛选。");
                    // Both checks run against the chosen grid only, so the other grid's combine or
                    // group state does not matter.
                    UIUtils.CheckError(xWGridState == XWGridState.Group, "分组状态时，不能使用筛选。");

                    // The filter dialog gets the target grid and the previous filter state, so it
                    // can reopen with the earlier column and values.
                    CarpaClient.Other.ScreeningAction action = new CarpaClient.Other.ScreeningAction();

                    action.TargetGrid = gridIndex == 0 ? this.Form.PhysicalGrid : this.Form.StockGrid;
                    action.PageParams["ScreeningValue1"] = this.ScreeningValue1;
                    action.PageParams["ScreeningValue2"] = this.ScreeningValue2;
                    action.PageParams["FilterType"] = this.FilterType;
                    action.PageParams["ColumnIndex"] = this.ColumnIndex;
                    action.PageParams["ColumnDataFiled"] = this.ColumnDataFiled;//把这个字段传给新的窗口

                    action.Form.Ok += (sender2, e2) =>
                        {
                            // The column index and its dataField are saved for the next call.
                            this.ColumnIndex = action.Form.Columns.SelectedIndex;//,取出选择字段的序号
                            this.ColumnDataFiled = (action.Form.Columns.SelectedItem as IHashObject).GetValue<string>("dataField", string.Empty);//取出选择的字段名,传给筛选的窗口

                            // Only the first visible panel in this order is read. If none is
                            // visible, FilterType and both values keep their previous contents.
                            if (action.Form.PValue.IsVisible)
                            {
                                this.ScreeningValue1 = action.Form.Value.Text;
                                this.FilterType = "PValue";
                            }
                            else if (action.Form.PNumber.IsVisible)
                            {
                                this.ScreeningValue1 = action.Form.NumberValue1.Text;
                                this.ScreeningValue2 = action.Form.NumberValue2.Text;
                                this.FilterType = "PNumber";
                            }
                            else if (action.Form.PDate.IsVisible)
                            {
                                this.ScreeningValue1 = action.Form.StartDate.Text;
                                this.ScreeningValue2 = action.Form.EndDate.Text;
                                this.FilterType = "PDate";
                            }
                            else if (action.Form.PEnum.IsVisible)
                            {
                                // For enum filters the stored value is the selected index, not the
                                // item's text.
                                this.ScreeningValue1 = action.Form.EnumValue.SelectedIndex.ToString();
                                this.FilterType = "PEnum";
                            }
                            else if (action.Form.PBool.IsVisible)
                            {
                                // A checked True box is stored as "0" and an unchecked one as "1".
                                this.ScreeningValue1 = (action.Form.TrueCheck.IsChecked ? 0 : 1).ToString();
                                this.FilterType = "PBool";
                            }
                            else if (action.Form.PDateTime.IsVisible)
                            {
                                // Date and time texts are joined with a single space for each end
                                // of the range.
                                this.ScreeningValue1 = action.Form.StartDateTime.Text + " " + action.Form.StartTime.Text;
                                this.ScreeningValue2 = action.Form.EndDateTime.Text + " " + action.Form.EndTime.Text;
                                this.FilterType = "PDateTime";
                            }
                             
                        };
                    // The filter dialog is opened inside the chooser's OK handler, so it appears
                    // only after the grid choice is confirmed.
                    action.ExecuteModal();
                };
            selectAction.ExecuteModal();
        }

        #endregion UI操作

        #region 辅助方法

        /// <summary>
        /// Each label keeps its caption from the layout and gets the value appended. The product
        /// and warehouse names come from the base-info cache using the ptypeid and ktypeid page
        /// parameters.
        /// </summary>
        internal void LoadData()
        {
            this.Form.StartTime.Text = this.Form.StartTime.Text + this.PageParams.GetValue<string>("begindate", string.Empty);
            this.Form.EndTime.Text = this.Form.EndTime.Text + this.PageParams.GetValue<string>("enddate", string.Empty);
            this.Form.Product.Text = this.Form.Product.Text + AppUtilsClient.GetbaseInfoCach("ptype", this.PageParams.GetValue<string>("ptypeid", string.Empty)).GetValue<string>("pfullname", string.Empty);
            this.Form.Ktype.Text = this.Form.Ktype.Text + AppUtilsClient.GetbaseInfoCach("ktype", this.PageParams.GetValue<string>("ktypeid", string.Empty)).GetValue<string>("kfullname", string.Empty);
        }

        /// <summary>
        /// Copies each raw row and adds the display names for the voucher type and the in/out type.
        /// The signed qty is split into inqty or outqty: 5 gives inqty 5, -3 gives outqty 3, and 0
        /// sets neither. The foreach casts every element to IHashObject, so any other element type
        /// throws.
        /// </summary>
        internal IHashObjectList GetDisResource(object[] resource)
        {
            IHashObjectList relist = new HashObjectList();
            foreach (IHashObject data in resource)
            {
                IHashObject rowData = new HashObject();
                data.CopyTo(rowData);

                decimal qty = data.GetValue<decimal>("qty", 0);
                string inouttype = data.GetValue<string>("inouttype", string.Empty);
                string vchtype = data.GetValue<string>("vchtype", string.Empty);

                string vn = AppUtilsClient.GetbaseInfoCach("vtype", vchtype).GetValue<string>("vfullname", string.Empty);
                string tn = AppUtilsClient.GetbaseInfoCach("lxtype", inouttype).GetValue<string>("lxfullname", string.Empty);

                rowData["vname"] = vn;
                rowData["typename"] = tn;

                if (qty > 0) 
                { 
                   rowData["inqty"] = qty;
                }
                else if(qty<0)
                { 
                    rowData["outqty"] = -qty;
                }
                

                relist.Add(rowData);
            }
            return relist;
        }

        /// <summary>
        /// Columns are added in display order. Key fields such as vchcode, vchtype, inouttype and
        /// qty are added with only a caption and a field. Display columns are added with the two
        /// true flags and explicit widths.
        /// </summary>
        internal void InitColumns()
        {
            Column column;

            this.Form.PhysicalGrid.Columns.Add(HHColumn.NumberColumn("vchcode", "vchcode"));
            this.Form.PhysicalGrid.Columns.Add(HHColumn.NumberColumn("vchtype", "vchtype"));

            column = HHColumn.DateColumn("单据日期", "date", true, true);
            column.Width = new DataGridLength(80);
            this.Form.PhysicalGrid.Columns.Add(column);

            column = HHColumn.TextColumn("单据类型", "vname", true, true);
            column.Width = new DataGridLength(80);
            this.Form.PhysicalGrid.Columns.Add(column);

            this.Form.PhysicalGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true));
       

            // inouttype is kept in the physical grid as a raw code next to its display name
            // typename.
            this.Form.PhysicalGrid.Columns.Add(HHColumn.TextColumn("inouttype", "inouttype"));

            column = HHColumn.TextColumn("出入库类型", "typename", true, true);
            column.Width = new DataGridLength(85);
            this.Form.PhysicalGrid.Columns.Add(column);

            // The physical grid's in and out columns bind to inqty and outqty, the field names
            // GetDisResource produces.
            this.Form.PhysicalGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty"));

            column = HHColumn.QtyColumn("入库数量", "inqty", true, true);
            column.Width = new DataGridLength(80);
            this.Form.PhysicalGrid.Columns.Add(column);

            // The secondary-unit columns are added only when SysData.TraDevVersion is 1. This
            // check is repeated for each such column in both grids.
            if (SysData.TraDevVersion== 1)
            {
                column = HHColumn.QtyColumn("入库副单位数量", "insidestock", true, true);
                column.Width = new DataGridLength(80);
                this.Form.PhysicalGrid.Columns.Add(column);
            }
            
            column = HHColumn.QtyColumn("出库数量", "outqty", true, true);
            column.Width = new DataGridLength(80);
            this.Form.PhysicalGrid.Columns.Add(column);
            
            if (SysData.TraDevVersion == 1)
            {
                column = HHColumn.QtyColumn("出库副单位数量", "outsidestock", true, true);
                column.Width = new DataGridLength(80);
                this.Form.PhysicalGrid.Columns.Add(column);
            }

            // Sorting is turned off on the balance column. The Loaded callback reads row 0's qty1
            // and qty.
            column = HHColumn.QtyColumn("库存余量", "qty1", true, true);
            column.Width = new DataGridLength(80);
            column.AllowSort = false;
            this.Form.PhysicalGrid.Columns.Add(column);

            if (SysData.TraDevVersion == 1)
            {
                column = HHColumn.QtyColumn("副单位库存余量", "sideqty1", true, true);
                column.Width = new DataGridLength(80);
                column.AllowSort = false;
                this.Form.PhysicalGrid.Columns.Add(column);
            }

            this.Form.StockGrid.Columns.Add(HHColumn.NumberColumn("vchcode", "vchcode"));
            this.Form.StockGrid.Columns.Add(HHColumn.NumberColumn("vchtype", "vchtype"));

            column = HHColumn.DateColumn("单据日期", "date", true, true);
            column.Width = new DataGridLength(80);
            this.Form.StockGrid.Columns.Add(column);

            column = HHColumn.TextColumn("单据类型", "vname", true, true);
            column.Width = new DataGridLength(80);
            this.Form.StockGrid.Columns.Add(column);

            // In the stock grid the bill number gets a fixed 130 width. In the physical grid it
            // has no explicit width.
            column = HHColumn.TextColumn("单据编号", "number", true, true);
            column.Width = new DataGridLength(130);
            this.Form.StockGrid.Columns.Add(column);

            this.Form.StockGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty"));

            // The stock grid binds to instock and outstock rather than inqty and outqty, so its
            // rows must carry those fields themselves.
            column = HHColumn.QtyColumn("入库数量", "instock", true, true);
            column.Width = new DataGridLength(80);
            this.Form.StockGrid.Columns.Add(column);
            
            if (SysData.TraDevVersion == 1)
            {
                column = HHColumn.QtyColumn("入库副单位数量", "insidestock", true, true);
                column.Width = new DataGridLength(80);
                this.Form.StockGrid.Columns.Add(column);
            }
            
            column = HHColumn.QtyColumn("出库数量", "outstock", true, true);
            column.Width = new DataGridLength(80);
            this.Form.StockGrid.Columns.Add(column);
            
            if (SysData.TraDevVersion == 1)
            {
                column = HHColumn.QtyColumn("出库副单位数量", "outsidestock", true, true);
                column.Width = new DataGridLength(80);
                this.Form.StockGrid.Columns.Add(column);
            }

            // The stock grid has a sideqty column; the physical grid does not.
            this.Form.StockGrid.Columns.Add(HHColumn.QtyColumn("sideqty", "sideqty"));

            column = HHColumn.QtyColumn("库存余量", "qty1", true, true);
            column.Width = new DataGridLength(80);
            column.AllowSort = false;
            this.Form.StockGrid.Columns.Add(column);
            if (SysData.TraDevVersion == 1)
            {
                column = HHColumn.QtyColumn("副单位库存余量", "sideqty1", true, true);
                column.Width = new DataGridLength(80);
                column.AllowSort = false;
                this.Form.StockGrid.Columns.Add(column);
            }
        }

        /// <summary>
        /// 物理对账打印
        /// </summary>
        internal void DoPhysicalPrint(object sender, EventArgs e)
        {
            // Only runs the LimitUtils.Limit browse check with this handler's code. The stock
            // print handler differs only in the code it passes.
            LimitUtils.Limit(753, OperatorLimit.Browse, 1);             
        }

        /// <summary>
        /// 库存对账打印
        /// </summary>
        internal void DoStockPrint(object sender, EventArgs e)
        {
            LimitUtils.Limit(314, OperatorLimit.Browse, 1);    
        }
        #endregion 辅助方法
    }
}
