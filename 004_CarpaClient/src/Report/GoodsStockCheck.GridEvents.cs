/*
 * Sets up and drives the grid of a stock-count report page. InitPage subscribes the page's
 * handlers to grid and form events, builds the header labels and bottom buttons, and then calls
 * InitPageData. The grid keeps a trailing null row as a blank row for entering new goods.
 * GridLoad, CalUnitQty and DoSelectionBeforeChanged add or keep that row, and the selection,
 * rendering, edit and Enter-key handlers treat a null or ptypeid-less row as that blank row.
 * CalUnitQty derives unit quantities, the gain/loss quantity plqty and, outside IsPYmode, a unit
 * price and gain/loss amount before rebinding the list. DoCellBeginEdit decides per column whether
 * a cell may be edited, based on SysData.TraDevVersion, the ptypecheck page parameter and per-row
 * management codes.
 */
namespace CarpaClient.Report
{
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using CarpaClient.Vch;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        /// <summary>
        /// Attaches every handler before InitPageData runs at the end, so grid events raised while
        /// that call loads data already reach the handlers in this class.
        /// </summary>
        protected override void InitPage()
        {
            base.MainForm.Change += new EventHandler(this.FormChange);
            base.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoGridLoaded);
            base.MainForm.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(this.DoGridRowRendering);
            // DoSelectedRowDeleting always sets Cancel, so delete requests through this grid event
            // never go through.
            base.MainForm.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(this.DoSelectedRowDeleting);
            // The grid is editable because counted quantities are typed straight into its cells.
            base.MainForm.Grid.IsReadOnly = false;
            base.MainForm.Grid.NeedRowIndex = true;
            base.MainForm.Grid.SelectionBeforeChanged += new EventHandler(this.DoSelectionBeforeChanged);
            base.MainForm.Grid.SelectionChanged += new EventHandler(this.DoSelectionChanged);
            base.MainForm.Grid.AfterReset += new EventHandler(this.DoAfterReset);
            base.MainForm.Closing += new EventHandler<CancelEventArgs>(this.DoClosing);
            base.MainForm.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(this.DoGridRowEnterPress);
            base.MainForm.Grid.KeyDown += new KeyEventHandler(this.DoGridKeyDown);
            base.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoRowDoubleClick);
            base.MainForm.Grid.AfterDataBind += new EventHandler(this.DoAfterDataBind);
            base.MainForm.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoPopopMenuLoaded);
            base.MainForm.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(this.DoCellBeginEdit);
            base.MainForm.Grid.OnAfterResetConfig += new EventHandler(this.DoGridAfterResetConfig);
            // Only in version 2 is the pgholinqty column's Change event hooked; if the grid has no
            // such column, nothing is attached.
            if (SysData.TraDevVersion == 2)
            {
                Column column = base.MainForm.Grid.FindColumn("pgholinqty");
                if (column != null)
                {
                    column.Change += new EventHandler<ColumnChangeEventArgs>(this.DoHolInPgQtyChange);
                }
            }
            ReportCommon.HideRefresh(base.MainForm.Grid);
            base.MainForm.Grid.AllowBaseInfoFilter = false;
            base.MainForm.Grid.AllowExpression = false;
            int num = base.PageParams.GetValue<int>("checkmode", 0);
            base.PageParams.GetValue<string>("pdmode", null);
            // IsPYmode picks both the window title and the printed report name, and later the
            // caption of the SaveDraft button.
            if (this.IsPYmode)
            {
                base.Form.Title = base.MainForm.PrintReport.ReportName = "实物仓库盘点";
            }
            else
            {
                base.Form.Title = base.MainForm.PrintReport.ReportName = "商品自动盘盈盘亏";
            }
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            base.MainForm.PageTitle.Text = (num == 0) ? "总量盘点模式" : "分量盘点模式";
            // Each header label is registered in MainForm.Controls and placed in the SecondLeft
            // panel; its text comes from the kfullname or enddate page parameter.
            Galbenia.Windows.Controls.Label item = new Galbenia.Windows.Controls.Label();
            item.Label = "仓库:";
            item.ReportField = "仓库";
            item.Width = 150.0;
            item.Text = base.PageParams.GetValue<string>("kfullname");
            item.Name = "Stock";
            base.MainForm.Controls.Add(item);
            base.MainForm.SecondLeft.Items.Add(item);
            HSpacer spacer = new HSpacer();
            spacer.Width = 100.0;
            base.MainForm.SecondLeft.Items.Add(spacer);
            Galbenia.Windows.Controls.Label label2 = new Galbenia.Windows.Controls.Label();
            label2.Label = "盘点日期:";
            label2.ReportField = "盘点日期";
            label2.Text = base.PageParams.GetValue<string>("enddate");
            label2.Name = "CheckDate";
            label2.Width = 200.0;
            base.MainForm.Controls.Add(label2);
            base.MainForm.SecondLeft.Items.Add(label2);
            // Each button is added to Controls and to the BottomLeft panel, except SaveDraft,
            // which goes to BottomRightLeft.
            Galbenia.Windows.Controls.Button button = new Galbenia.Windows.Controls.Button();
            button.Text = "新 增";
            button.Name = "AddPtype";
            button.Click += new EventHandler(this.DoAddPtypeClick);
            base.MainForm.Controls.Add(button);
            base.MainForm.BottomLeft.Items.Add(button);
            Galbenia.Windows.Controls.Button button2 = new Galbenia.Windows.Controls.Button();
            button2.Text = "未盘点表";
            button2.Name = "NoCheck";
            button2.Click += new EventHandler(this.DoNoCheckClick);
            base.MainForm.Controls.Add(button2);
            base.MainForm.BottomLeft.Items.Add(button2);
            Galbenia.Windows.Controls.Button button3 = new Galbenia.Windows.Controls.Button();
            button3.Text = "全选";
            button3.Name = "ChooseAll";
            button3.Click += new EventHandler(this.DoChooseAllClick);
            base.MainForm.Controls.Add(button3);
            base.MainForm.BottomLeft.Items.Add(button3);
            Galbenia.Windows.Controls.Button button4 = new Galbenia.Windows.Controls.Button();
            button4.Text = "未盘转已盘";
            button4.Name = "CheckToOver";
            button4.Click += new EventHandler(this.DoCheckToOverClick);
            base.MainForm.Controls.Add(button4);
            base.MainForm.BottomLeft.Items.Add(button4);
            Galbenia.Windows.Controls.Button button5 = new Galbenia.Windows.Controls.Button();
            button5.Text = "已盘点表";
            button5.Name = "CheckedTable";
            button5.Click += new EventHandler(this.DoCheckedTableClick);
            base.MainForm.Controls.Add(button5);
            base.MainForm.BottomLeft.Items.Add(button5);
            Galbenia.Windows.Controls.Button button6 = new Galbenia.Windows.Controls.Button();
            button6.Text = "刷新库存";
            button6.Name = "Refurbish";
            button6.Click += new EventHandler(this.DoRefurbishClick);
            base.MainForm.Controls.Add(button6);
            base.MainForm.BottomLeft.Items.Add(button6);
            Galbenia.Windows.Controls.Button button7 = new Galbenia.Windows.Controls.Button();
            button7.Text = "全部分量盘点结束";
            button7.Name = "AllPartCheck";
            button7.Click += new EventHandler(this.DoAllPartCheckClick);
            base.MainForm.Controls.Add(button7);
            base.MainForm.BottomLeft.Items.Add(button7);
            Galbenia.Windows.Controls.Button button8 = new Galbenia.Windows.Controls.Button();
            button8.Text = this.IsPYmode ? "盈亏转单" : "存为草稿";
            button8.Name = "SaveDraft";
            button8.Click += new EventHandler(this.DoSaveDraftClick);
            base.MainForm.Controls.Add(button8);
            base.MainForm.BottomRightLeft.Items.Add(button8);
            this.InitPageData();
            // When LimitUtils.Limit returns false for this operator, ReportCommon.ReplaceToMack is
            // applied to the grid with totalList.
            if (!CarpaClient.Common.LimitUtils.Limit(0x193, OperatorLimit.NoPopedom, 0))
            {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, totalList);
            }
        }

        /// <summary>
        /// Commits grid edits with SaveData only when the selected row is missing pusercode or
        /// pfullname. A row with both filled is left as it is, and so is no selection.
        /// </summary>
        internal void FormChange(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if ((selectedRowData != null) && (string.IsNullOrEmpty(selectedRowData.GetValue<string>("pusercode", string.Empty)) || string.IsNullOrEmpty(selectedRowData.GetValue<string>("pfullname", string.Empty))))
            {
                base.MainForm.Grid.SaveData();
            }
        }

        /// <summary>
        /// Runs before the selection moves. A row with an empty ptypeid is discarded rather than
        /// kept as an incomplete line, and notSave is cleared first.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if ((selectedRowData != null) && string.IsNullOrEmpty(selectedRowData.GetValue<string>("ptypeid", "")))
            {
                this.notSave = false;
                base.MainForm.Grid.DeleteSelectedRow();
                // A non-null last row means the grid has lost its blank entry row, so a null row
                // is appended to restore it.
                if (base.MainForm.Grid.FindRowData(base.MainForm.Grid.RowCount - 1) != null)
                {
                    base.MainForm.Grid.AppendRowData(null);
                }
            }
        }

        /// <summary>
        /// Recomputes derived columns for each row and rebinds the grid. With no list given, it
        /// works on the grid's current DataSource. Example: stockqty 10, checkednumber 8 and total
        /// 50 give plqty −2, price 5 and pltotal −10.
        /// </summary>
        private void CalUnitQty(IList datas = null, bool isRefresh = false)
        {
            if (datas == null)
            {
                datas = base.MainForm.Grid.DataSource;
            }
            foreach (IHashObject obj2 in datas)
            {
                // Null entries are the blank entry row and carry no data to compute.
                if (obj2 != null)
                {
                    string str = obj2.GetValue<string>("ptypeid", null);
                    decimal num2 = obj2.GetValue<decimal>("stockqty", new decimal(0));
                    decimal num3 = obj2.GetValue<decimal>("checkednumber", new decimal(0));
                    // Both unit-quantity columns come from the same ClientBillUtils.GetBillMixQty
                    // call for the row's ptypeid: one for the stock quantity, the other for the
                    // counted quantity.
                    obj2["unitqty"] = ClientBillUtils.GetBillMixQty(str, -1, new decimal?(num2), 1, 0);
                    obj2["checkedunitqty"] = ClientBillUtils.GetBillMixQty(str, -1, new decimal?(num3), 1, 0);
                    if (SysData.TraDevVersion == 2)
                    {
                        // pgqty is the formatted difference between the entered and stock
                        // pgholinqty values; for example, 3 and 1 give 2.
                        decimal num4 = FormatData.FormatQty(new decimal?(obj2.GetValue<decimal>("pgholinqty", new decimal(0))));
                        obj2["pgqty"] = num4 - FormatData.FormatQty(new decimal?(obj2.GetValue<decimal>("stockpgholinqty", new decimal(0))));
                    }
                    // plqty is counted minus stock, so a shortage is negative and a surplus
                    // positive.
                    obj2["plqty"] = num3 - num2;
                    if (!this.IsPYmode)
                    {
                        decimal num5 = obj2.GetValue<decimal>("total", new decimal(0));
                        // A zero stockqty gives a price of 0 instead of dividing by zero. pltotal
                        // then reads this price back from the row, so these two lines must stay in
                        // this order.
                        obj2["price"] = (num2 == new decimal(0)) ? new decimal(0) : (num5 / num2);
                        obj2["pltotal"] = obj2.GetValue<decimal>("price", new decimal(0)) * (num3 - num2);
                    }
                }
            }
            // With isRefresh set, a null blank row is appended before binding; otherwise no blank
            // row is added here.
            if (isRefresh)
            {
                datas.Add(null);
            }
            // Assigning DataSource rebinds the grid to the updated list.
            base.MainForm.Grid.DataSource = datas;
        }

        /// <summary>
        /// After the grid is reset, the extra columns are rebuilt through AddNewColumns using the
        /// ptypecheck page parameter, which defaults to 0.
        /// </summary>
        internal void DoAfterReset(object sender, EventArgs e)
        {
            this.AddNewColumns(base.PageParams.GetValue<int>("ptypecheck", 0));
        }

        /// <summary>
        /// Toggles the issel mark between "√" and an empty string on the selected row, then writes
        /// the row back. Nothing happens on the blank row.
        /// </summary>
        internal void DoIsSelDoubleClick(object sender, EventArgs e)
        {
            int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
            IHashObject obj2 = base.MainForm.Grid.FindRowData(selectedRowIndex);
            if (obj2 != null)
            {
                obj2["issel"] = (obj2.GetValue<string>("issel", null) == "√") ? "" : "√";
                base.MainForm.Grid.ModifyRowData(selectedRowIndex, obj2, true);
            }
        }

        /// <summary>
        /// Switches the mode of selector columns that display pusercode or pfullname. A null or
        /// empty selected row, the blank entry row, gets "multselectandallnoservice"; a row with
        /// data gets "pnoservermodeqty".
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            foreach (Column column in base.MainForm.Grid.Columns)
            {
                if (column is GraspXWSelectorColumn)
                {
                    string displayField = (column as GraspXWSelectorColumn).DisplayField;
                    if ((displayField == "pusercode") || (displayField == "pfullname"))
                    {
                        IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                        if ((selectedRowData == null) || (selectedRowData.Count == 0))
                        {
                            (column as GraspXWSelectorColumn).ModeName = "multselectandallnoservice";
                        }
                        else
                        {
                            (column as GraspXWSelectorColumn).ModeName = "pnoservermodeqty";
                        }
                    }
                }
            }
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            this.GridLoad();
        }

        /// <summary>
        /// Appends the blank row only when there is data and no null row yet, so repeated loads do
        /// not stack blank rows. BeginInvoke defers the append and the selection of the first row
        /// until the dispatcher is free, after the current load has been handled.
        /// </summary>
        private void GridLoad()
        {
            IList dataSource = base.MainForm.Grid.DataSource;
            if ((dataSource.Count > 0) && !dataSource.Contains(null))
            {
                base.MainForm.Grid.Dispatcher.BeginInvoke(delegate {
                    base.MainForm.Grid.AppendRowData(null, true);
                    base.MainForm.Grid.SelectedRowIndex = 0;
                });
            }
        }

        /// <summary>
        /// Vetoes cell edits by setting e.Cancel. On the blank row the listed columns are locked,
        /// so only the other columns, such as the goods selectors, can be edited until a product is
        /// chosen.
        /// </summary>
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData == null)
            {
                if((e.Column.DataField == "jobnumber" || e.Column.DataField == "outfactorydate" || e.Column.DataField == "usefulenddate" || e.Column.DataField == "kwtypeid" || e.Column.DataField == "sltypeid" || e.Column.DataField == "checkednumber" || e.Column.DataField == "checksideqty"))
                {
                    e.Cancel = true;
                }
            }
            else
            {

                // In version 2 with a nonzero ptypecheck, checkednumber is editable only when
                // pgmancode is 0. With ptypecheck 0, checkednumber is locked for pgmancode 1, and
                // pgholinqty is editable only for pgmancode 2.
                if (SysData.TraDevVersion == 2)
                {

                    if (base.PageParams.GetValue<int>("ptypecheck", 0) != 0)
                    {
                        if (e.Column.DataField == "checkednumber")
                        {
                            e.Cancel = selectedRowData.GetValue<int>("pgmancode", 0) != 0;
                        }
                    }
                    else
                    {
                        if (e.Column.DataField == "checkednumber")
                        {
                            e.Cancel = selectedRowData.GetValue<int>("pgmancode", 0) == 1;
                        }
                        if (e.Column.DataField == "pgholinqty")
                        {
                            e.Cancel = selectedRowData.GetValue<int>("pgmancode", 0) != 2;
                        }
                    }
                }
                // In version 3, checkednumber is locked for rows with snmancode 1 and costmode 0
                // or 3; for every other row it is set editable.
                if (SysData.TraDevVersion == 3 && e.Column.DataField == "checkednumber")
                {
                    if (selectedRowData.GetValue<int>("snmancode", 0) == 1 && (selectedRowData.GetValue<int>("costmode", 0) == 0 || selectedRowData.GetValue<int>("costmode", 0) == 3))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
                // In every version the jobnumber, outfactorydate and usefulenddate columns are
                // editable only when ptypecheck is 0 and the row's isnew is nonzero.
                if (e.Column.DataField == "jobnumber" || e.Column.DataField == "outfactorydate" || e.Column.DataField == "usefulenddate")
                {
                    e.Cancel = base.PageParams.GetValue<int>("ptypecheck", 0) != 0 || selectedRowData.GetValue<int>("isnew", 0) == 0;
                }
                // In version 4, kwtypeid is locked when ptypecheck is 1 or the row's kwmancode is
                // not 1.
                if (SysData.TraDevVersion == 4 && e.Column.DataField == "kwtypeid")
                {
                    if (base.PageParams.GetValue<int>("ptypecheck", 0) == 1 || selectedRowData.GetValue<int>("kwmancode", 0) != 1)
                    {
                        e.Cancel = true;
                    }
                }
                // sltypeid is locked when stock locations are in use, IsUseSL is set and
                // ptypecheck is 1.
                if (SysCon.UseStockLocation && this.IsUseSL && (e.Column.DataField == "sltypeid") && (base.PageParams.GetValue<int>("ptypecheck", 0) == 1))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Builds the menu items from small HashObject specs. The column-clear item is visible only
        /// when the focused column is checkednumber. In version 3 a serial-number item with F2 is
        /// added, visible only for a row with snmancode 1. CheckContainsMenuItem keeps the items
        /// from being added again each time the menu loads.
        /// </summary>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            IList<IHashObject> list = new List<IHashObject>();
            list.Add(new HashObject(new string[] { "text", "begingroup", "IsVisible", "shotcut" }, new object[] { "整列清空", true, base.MainForm.Grid.FocusedColumn.DataField == "checkednumber", Shortcut.None }));
            if (SysData.TraDevVersion == 3)
            {
                IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                int num = 0;
                if (selectedRowData != null)
                {
                    num = selectedRowData.GetValue<int>("snmancode", 0);
                }
                bool flag = num == 1;
                list.Add(new HashObject(new string[] { "text", "begingroup", "IsVisible", "shotcut" }, new object[] { "序列号", true, flag, Shortcut.F2 }));
            }
            PopupMenu popupMenu = e.PopupMenu;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject obj3 = list[i];
                MenuItem element = new MenuItem();
                element.BeginGroup = obj3.GetValue<bool>("begingroup", false);
                element.Text = obj3.GetValue<string>("text", null);
                element.IsVisible = obj3.GetValue<bool>("IsVisible", false);
                element.Shortcut = obj3.GetValue<Shortcut>("shotcut", Shortcut.None);
                element.Click += new EventHandler(this.GridPopopMenuClick);
                if (!ClientBillUtils.CheckContainsMenuItem(popupMenu, element))
                {
                    popupMenu.Items.Add(element);
                }
            }
        }

        /// <summary>
        /// Dispatches on the item's text, so these case labels must match the texts set in
        /// DoPopopMenuLoaded.
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            switch ((sender as MenuItem).Text)
            {
                case "序列号":
                    this.ModeSNStockData(base.MainForm.Grid, base.MainForm.Grid.SelectedRowIndex, false);
                    break;

                case "整列清空":
                    this.ClearColumn(base.MainForm.Grid);
                    break;
            }
        }

        /// <summary>
        /// Takes the current rows from SaveData and, only when the focused column is checkednumber,
        /// sets that value to 0 on every row. Each row is written back by its index in the saved
        /// list.
        /// </summary>
        internal void ClearColumn(XWGrid grid)
        {
            IList list = base.MainForm.Grid.SaveData();
            if ((grid != null) && (list.Count != 0))
            {
                if (grid.FocusedColumn.DataField == "checkednumber")
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject obj2 = list[i] as IHashObject;
                        obj2["checkednumber"] = 0;
                        base.MainForm.Grid.ModifyRowData(i, obj2, true);
                    }
                }
            }
        }

        /// <summary>
        /// A row with data but no ptypeid is cleared and written back at the selected index so it
        /// renders empty. A row with a nonzero plqty or pgqty is drawn in blue to mark a
        /// difference.
        /// </summary>
        internal void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if ((rowData != null) && (rowData.Count != 0))
            {
                if (rowData.GetValue<string>("ptypeid", null) == null)
                {
                    rowData.Clear();
                    base.MainForm.Grid.ModifyRowData(base.MainForm.Grid.SelectedRowIndex, rowData, true);
                }
                else if ((rowData.GetValue<decimal>("plqty", new decimal(0)) != new decimal(0)) || (rowData.GetValue<decimal>("pgqty", new decimal(0)) != new decimal(0)))
                {
                    e.TextColor = "blue";
                }
            }
        }

        /// <summary>
        /// Blocks every delete request raised through this event.
        /// </summary>
        internal void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Moves focus when Enter is pressed in a row. On the last row it goes to ptypeid. From
        /// checkednumber it moves down within the same column, or to the first column when the next
        /// row is the blank row. From checkedunitqty it calls DocheckedUnitQtyClick(false). From
        /// pgholinqty it stays in the row at checkednumber, or at ptypeid on a blank row. From any
        /// other column it goes to ptypeid.
        /// </summary>
        internal void DoGridRowEnterPress(object sender, CancelEventArgs e)
        {
            int nextRow = base.MainForm.Grid.SelectedRowIndex + 1;
            if (nextRow == base.MainForm.Grid.RowCount)
            {
                //如果当前行是最后一行，空行
                base.MainForm.Grid.FocusSelectedRowColumn("ptypeid");
                return;
            }
            // With no focused column there is no target to move from, so the key is left
            // unhandled.
            Column focusedColumn = base.MainForm.Grid.FocusedColumn;
            if (focusedColumn == null)
            {
                return;
            }
            switch (focusedColumn.DataField)
            {
                case "checkednumber":
                    {
                        IHashObject nextRowData = base.MainForm.Grid.FindRowData(nextRow);
                        if (nextRowData == null)
                        {
                            //空行
                            base.MainForm.Grid.FocusNextRowFirstColumn();
                            break;
                        }
                        base.MainForm.Grid.FocusNextRowColumn("checkednumber"); //下一行盘点数量列
                        break;
                    }
                case "checkedunitqty":
                    {
                        DocheckedUnitQtyClick(false);
                        break;
                    }
                case "pgholinqty":
                    {
                        IHashObject dr = base.MainForm.Grid.SelectedRowData;
                        if (dr == null)
                        {
                            //空行
                            base.MainForm.Grid.FocusSelectedRowColumn("ptypeid");
                        }
                        else
                        {
                            base.MainForm.Grid.FocusSelectedRowColumn("checkednumber");
                        }
                        break;
                    }
                default:
                    base.MainForm.Grid.FocusSelectedRowColumn("ptypeid");
                    break;
            }
        }
    }
}
