/*
 * Builds a barcode-printing page around one grid, in which each row is one unit of a product
 * together with its barcode and prices. Products picked in a modal multi-select dialog are
 * processed one at a time by CheckData and CheckBarcode. Each unit with a new barcode is staged in
 * cacheLists and then appended to the grid. Units that have no barcode, or that repeat one already
 * in the grid, raise a Yes/No/Cancel prompt whose callback resumes the chain, so the processing is
 * recursive rather than a plain loop. Rows carry a "flag" of "1" or "0" that double-click and the
 * select-all button toggle, which decides what gets printed. A dropdown filters the saved
 * listsAllData by unit index.
 */
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Tc;
using HorizontalAlignment = System.Windows.HorizontalAlignment;

namespace CarpaClient.Other
{
    /// <summary>
    /// Report page whose Service is a BarCodePrintServiceProxy; the grid's DataSource holds every
    /// row that the handlers below read and modify.
    /// </summary>
    public class BarCodePrint : BaseReportPage<BarCodePrintServiceProxy>
    {
        /// <summary>
        /// Maps "0", "1", … to the data field names of the grid's price columns (fields starting
        /// with "f"); CheckBarcode walks it to copy prices into each new row.
        /// </summary>
        private IHashObject ptypePricesColName;

        #region 初始化
        /// <summary>
        /// Control names set here matter: the handlers look the controls up again with FindControl
        /// by "Filter", "XWBarcodePrint" and "SelAll".
        /// </summary>
        protected override void InitPage()
        {
            // 窗体名称
            this.Form.Title = "条码打印";

            // 打印机窗体显示
            this.MainForm.PrintReport.ReportName = this.Form.Title.Trim();
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;

            // 编辑框
            var dropDown = new DropDownEdit();
            dropDown.Label = "过滤";
            dropDown.Name = "Filter";
            dropDown.SelectedIndex = 0;
            dropDown.DropDownStyle = DropDownStyle.DropDownList;
            // DoFilter switches on SelectedIndex, not on item Value, so the order in which these
            // five items are added is what maps them to the filter cases 0–4.
            dropDown.Change += DoFilter;

            var item = new ListItem();
            item.Text = "全部显示";
            item.Value = 0;
            dropDown.Items.Add(item);

            item = new ListItem();
            item.Text = "只显示基本单位";
            item.Value = 1;
            dropDown.Items.Add(item);

            item = new ListItem();
            item.Text = "显示辅助单位1";
            item.Value = 2;
            dropDown.Items.Add(item);

            item = new ListItem();
            item.Text = "显示辅助单位2";
            item.Value = 3;
            dropDown.Items.Add(item);

            item = new ListItem();
            item.Text = "显示所有辅助单位";
            item.Value = 4;
            dropDown.Items.Add(item);

            this.MainForm.Controls.Add(dropDown);
            this.MainForm.ThirdRight.Items.Add(dropDown);

            // 条码打印机
            var xw = new Galbenia.Windows.Controls.BarcodePrint();
            xw.Name = "XWBarcodePrint";
            this.MainForm.BottomLeft.Items.Add(xw);

            // 选择商品
            var goodsChoice = new Button();
            goodsChoice.Text = "选择商品";
            goodsChoice.Name = "GoodsChoice";
            goodsChoice.Width = 65;
            goodsChoice.Click += DoGoodsChoice;
            this.MainForm.Controls.Add(goodsChoice);
            this.MainForm.BottomLeft.Items.Add(goodsChoice);

            //打印设置
            var printConfig = new Button();
            printConfig.Text = "打印设置";
            printConfig.Name = "PrintConfig";
            printConfig.Width = 65;
            printConfig.Click += DoPrintConfig;
            this.MainForm.Controls.Add(printConfig);
            this.MainForm.BottomLeft.Items.Add(printConfig);

            // 条码打印
            var codebarPrint = new Button();
            codebarPrint.Text = "条码打印";
            codebarPrint.Name = "CodebarPrint";
            codebarPrint.Width = 65;
            codebarPrint.Click += DoCodebarPrint;
            this.MainForm.Controls.Add(codebarPrint);
            this.MainForm.BottomLeft.Items.Add(codebarPrint);

            // 全部选中
            var selAll = new Button();
            selAll.Text = "全部选中";
            selAll.Name = "SelAll";
            selAll.Width = 65;
            // Starts disabled; DoBeforeDataBind enables it once the grid has rows, and DoSelAll
            // does nothing while it is disabled.
            selAll.IsEnabled = false;
            selAll.Click += DoSelAll;
            this.MainForm.Controls.Add(selAll);
            this.MainForm.BottomLeft.Items.Add(selAll);

            // 网格设置
            this.MainForm.Grid.ParentIdParam = "parid";
            this.MainForm.Grid.TypeIdField = "ptypeid";
            this.MainForm.Grid.ShowFooter = false;
            this.MainForm.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.DoGridPopopMenuLoaded);
            this.MainForm.Grid.PopopMenuLoading += new EventHandler<XWGridPopopMenuEventArgs>(this.DoGridPopopMenuLoading);
            this.MainForm.Grid.RowDoubleClick += DoDoubleClick;
            // The flag column lookup on the next line is cast and used directly, so a column with
            // data field "flag" must exist when InitPage runs.
            this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
            (this.MainForm.Grid.FindColumn("flag") as TextColumn).GetDisplayText += Doisprint;

            // 打印框不显示
            this.MainForm.Print.IsVisible = false;

            // 获取配置了几种价格列
            this.ptypePricesColName = this.GetPtypePricesColName();
        }

        #region 菜单
        /// <summary>
        /// Hides "刷新数据" from the grid's context menu and the "辅助单位" entry under "增加一列". Each
        /// removal is followed by break, so no loop keeps enumerating a collection it just changed.
        /// Because the outer loop also stops after removing the refresh item, the submenu is only
        /// checked if "增加一列" comes before it.
        /// </summary>
        internal void DoGridPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            PopupMenu popupMenu = e.PopupMenu;
            foreach (MenuItem item in popupMenu.Items)
            {
                if (item.Text.Trim() == "刷新数据")
                {
                    popupMenu.Items.Remove(item);
                    break;
                }
                else if (item.Text.Trim() == "增加一列")
                {
                    foreach (MenuItem subMenuItem in item.Items)
                    {
                        if (subMenuItem.Text.Trim() == "辅助单位")
                        {
                            item.Items.Remove(subMenuItem);
                            break;
                        }
                    }
                }
            }
        }

        internal void DoGridPopopMenuLoading(object sender, XWGridPopopMenuEventArgs e)
        {
        }
        # endregion

        #region 赋权限
        /// <summary>
        /// Returns the fixed permission number 388 for this page.
        /// </summary>
        public override int Limit()
        {
            int limit = 388;
            return limit;
        }
        #endregion

        #region 加载网格列
        /// <summary>
        /// Column order: product, unit, unit relation, one column per price type, barcode, the
        /// "flag" selection column, then "ucode", which holds the unit index (0 base, 1 and 2
        /// auxiliary) used by DoFilter.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;

            this.MainForm.Grid.ConfigID = 503;
            IList<Column> gridCols = new List<Column>();
            gridCols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, GraspDataTypes.ptype, false));//商品名称列
            gridCols.Add(HHColumn.TextColumn("单位", "unit", true, true, HorizontalAlignment.Left, 0));
            gridCols.Add(HHColumn.TextColumn("单位关系", "unit2", true, true, HorizontalAlignment.Left, 0));

            // 动态加载价格列
            this.AddPriceField(gridCols);

            gridCols.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left, 0));
            gridCols.Add(HHColumn.TextColumn("选择", "flag", true, true, HorizontalAlignment.Left, 0));
            gridCols.Add(HHColumn.TextColumn("ucode", "ucode", false, true, HorizontalAlignment.Left, 0));

            return gridCols;
        }

        /// <summary>
        /// Asks PtypeEditServiceProxy for the configured price types and adds one price column per
        /// type, whose data field is "f" plus prtypeid; for example prtypeid "3" gives "f3".
        /// GetPtypePricesColName later finds these columns by that leading "f". When permission 373
        /// is not granted, the column is created with false in place of true; the existing comment
        /// marks 373 as hiding prices.
        /// </summary>
        public void AddPriceField(IList<Column> columns)
        {
            PtypeEditServiceProxy serviceProxy = new PtypeEditServiceProxy();
            IList gridCols = serviceProxy.GetPriceColumn();
            if (gridCols != null)
            {
                foreach (IHashObject col in gridCols)
                {
                    var text = col.GetValue<string>("prdisname");
                    var dataField = "f" + col.GetValue<string>("prtypeid");
                    Column gridColumn;
                    if (!LimitUtils.Limit(373, OperatorLimit.Select, 0)) // 373 隐藏价格
                    {
                        gridColumn = HHColumn.PriceColumn(text, dataField, false, false);
                    }
                    else gridColumn = HHColumn.PriceColumn(text, dataField, true, false);
                    // The cast assumes HHColumn.PriceColumn returns an XWNumberColumn, so that the
                    // price decimal scale can be set.
                    XWNumberColumn gcol = (XWNumberColumn)gridColumn;
                    gcol.DecimalScale = DitDefInfo.DitPrice; //调用库存窗体的的小数点获取函数
                    columns.Add(gcol);
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs before every bind, so "全部选中" is usable only while the grid has at least one row.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            this.MainForm.FindControl<Button>("SelAll").IsEnabled = this.MainForm.Grid.DataSource.Count > 0 ? true : false;
        }

        /// <summary>
        /// Toggles the "flag" of the selected row between "0" and "1", but only when the
        /// double-click lands in the flag column and the row has a ptypeid. It then scans all rows:
        /// any "0" sets the button text to "全部选中"; if every row is "1", it becomes "全部取消", so
        /// DoSelAll will clear them next.
        /// </summary>
        internal void DoDoubleClick(object sender, EventArgs e)
        {
            var rowData = this.MainForm.Grid.SelectedRowData;
            if (this.MainForm.Grid.SelectedRowIndex == -1) return;

            if (this.MainForm.Grid.FocusedColumn.DataField != "flag") return;

            var priceType = rowData.GetValue<string>("ptypeid", string.Empty);
            if (priceType == string.Empty) return;
            rowData["flag"] = (rowData.GetValue<string>("flag", "0") == "1") ? "0" : "1";
            this.MainForm.Grid.ModifySelectedRowData(rowData);
            var lists = this.MainForm.Grid.DataSource;
            foreach (IHashObject item in lists)
            {
                if (item.GetValue<string>("flag", "0") == "0")
                {
                    this.MainForm.FindControl<Button>("SelAll").Text = "全部选中";
                    return;
                }
            }
            this.MainForm.FindControl<Button>("SelAll").Text = "全部取消";
        }

        #region 选择商品
        /// <summary>
        /// Puts the filter back on "全部显示". With flag 1, it also rebinds the full listsAllData, so
        /// newly chosen products are appended to the unfiltered rows and not to a filtered subset.
        /// Setting DataSource to null first forces the grid to bind again.
        /// </summary>
        internal void SetDropDownEditFilter(int flag)
        {
            var ckb = this.MainForm.FindControl<DropDownEdit>("Filter");
            var selectIndex = ckb.SelectedIndex;
            if (selectIndex != 0)
            {
                ckb.SelectedIndex = 0;
                if (flag == 1)
                {
                    this.MainForm.Grid.DataSource = null;
                    this.MainForm.Grid.DataSource = this.listsAllData;
                }
            }
        }

        /// <summary>
        /// Opens the product selector in multi-select mode. On Ok, it keeps only returned rows
        /// whose sonnum is zero or less and starts CheckData at product index 0.
        /// </summary>
        internal void DoGoodsChoice(object sender, EventArgs e)
        {
            this.SetDropDownEditFilter(1);
            var action = new TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit
            {
                TypeName = "ptype",
                ModeName = "multselect"
            };
            action.Form.Tag = edit;
            action.PageParams["basetype"] = "p";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ptype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ptypeid"] = string.Empty; // 设置此参数，用于滚条码查询返回的ptypeid不正确

            action.Form.Ok += (sender1, e1) =>
            {
                var ptypeDataList1 = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                IHashObjectList ptypeDataList = new HashObjectList();
                for (int i = 0; i < ptypeDataList1.Count; i++)
                {
                    if (ptypeDataList1[i].GetValue<int>("sonnum") <= 0)
                    {
                        ptypeDataList.Add(ptypeDataList1[i]);
                    }
                }
                this.CheckData(0, ptypeDataList);
            };

            action.ExecuteModal();

            //调用获取查询出来的所有商品信息并赋予按钮
            this.listsAllData = this.MainForm.Grid.DataSource;
            // Code after the modal call takes the grid's rows as the unfiltered set for DoFilter,
            // sets every flag to "0", and resets the select-all text, so all selections are
            // cleared whenever products are chosen.
            var gridListsAllData = this.MainForm.Grid.DataSource;
            for (int i = 0; i < gridListsAllData.Count; i++)
            {
                ((IHashObject)gridListsAllData[i])["flag"] = "0";
                this.MainForm.Grid.ModifyRowData(i, gridListsAllData[i], true);
            }
            this.MainForm.FindControl<Button>("SelAll").Text = "全部选中";
        }

        /// <summary>
        /// Rebuilds the grid from listsAllData according to the filter index: 0 shows all; 1 shows
        /// ucode 0; 2 shows ucode 1; 3 shows ucode 2; 4 shows ucode 1 or 2. A missing ucode counts
        /// as 0. For a product with rows ucode 0, 1 and 2, index 4 shows two rows. A new list is
        /// bound, so listsAllData itself is unchanged.
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        {
            var dataList = new ArrayList();
            var ckb = this.MainForm.FindControl<DropDownEdit>("Filter");
            var selectIndex = ckb.SelectedIndex;
            foreach (IHashObject lists in this.listsAllData)
            {
                var ucode = lists.GetValue<int>("ucode", 0);
                switch (selectIndex)
                {
                    case 0:
                        // 全部显示
                        dataList.Add(lists);
                        break;
                    case 1:
                        // 只显示基本单位
                        if (ucode == 0)
                        {
                            dataList.Add(lists);
                        }
                        break;
                    case 2:
                        // 显示辅助单位1
                        if (ucode == 1)
                        {
                            dataList.Add(lists);
                        }
                        break;
                    case 3:
                        // 显示辅助单位2
                        if (ucode == 2)
                        {
                            dataList.Add(lists);
                        }
                        break;
                    case 4:
                        // 显示所有辅助
                        if (ucode == 1 || ucode == 2)
                        {
                            dataList.Add(lists);
                        }
                        break;
                    default:
                        break;
                }
            }

            this.MainForm.Grid.DataSource = dataList;
        }

        private IList<string> isSelected = new List<string>();
        /// <summary>
        /// Decides whether a missing or duplicate barcode prompts the user. CheckData sets it back
        /// to true for each product, and the "否" answer turns it off.
        /// </summary>
        private bool IsAsk = true;
        /// <summary>
        /// Handles product i of lists. It re-reads the price columns from the grid, fetches one row
        /// per unit from GetBarCodeList, and hands them to CheckBarcode, which calls CheckData(i +
        /// 1) after the last unit. When i reaches lists.Count, it appends whatever is still cached,
        /// rebinds the grid and clears the cache; an empty list goes straight to this branch.
        /// </summary>
        public void CheckData(int i, IHashObjectList lists)
        {
            if (i < lists.Count)
            {
                var ptypeData = lists[i];
                var pTypeID = ptypeData.GetValue<string>("ptypeid").ToString();
                this.ptypePricesColName = this.GetPtypePricesColName();
                var dataLists = this.Service.GetBarCodeList(pTypeID);
                this.IsAsk = true;
                this.CheckBarcode(0, ptypeData, dataLists, i, lists);
            }
            else
            {
                foreach (IHashObject data in cacheLists)
                {
                    this.listsData.Add(data);//重新添加、刷新数据列表
                }
                this.MainForm.Grid.DataSource = listsData;//向表格中添加数据
                cacheLists.Clear();
            }
        }

        /// <summary>
        /// Rows being built for the grid; CheckBarcode reloads it from Grid.DataSource on each
        /// call.
        /// </summary>
        IList listsData = new ArrayList();
        /// <summary>
        /// Rows of the current product waiting to be appended; it is cleared after every flush and
        /// on cancel.
        /// </summary>
        IList cacheLists = new ArrayList();
        /// <summary>
        /// Unfiltered rows that DoFilter and SetDropDownEditFilter rebuild the grid from.
        /// </summary>
        IList listsAllData = new ArrayList();
        /// <summary>
        /// Processes the unit rows of product j, starting at unit index i. A unit whose barcode is
        /// non-empty and not already in the grid for this product is cached. On the last unit, the
        /// cache is flushed to the grid and CheckData(j + 1) continues. Any other unit either
        /// prompts or is skipped, and the method returns and resumes by calling itself with i + 1.
        /// Example with three units where unit 1 repeats a barcode: unit 0 is cached; unit 1
        /// prompts; "是" calls CheckBarcode(2, …); unit 2 is cached and is the last, so the cache
        /// flushes and the next product starts.
        /// </summary>
        public void CheckBarcode(int i, IHashObject ptypeData, IList dataLists, int j, IHashObjectList lists)
        {
            // The duplicate check uses this list, which contains rows already flushed to the grid,
            // not the current product's rows still in cacheLists.
            this.listsData = this.MainForm.Grid.DataSource;//含有列表中的数据类型
            var pTypeId = ptypeData.GetValue<string>("ptypeid").ToString();
            var pUsercode = ptypeData.GetValue<string>("pusercode").ToString();
            var pName = ptypeData.GetValue<string>("pfullname").ToString();

            while (i < dataLists.Count)
            {
                var pPrice = (IHashObject)dataLists[i];
                var listData = new HashObject();

                // The unit index i, as a string, selects which of the product's barcodes is
                // fetched.
                var bar = this.Service.GetMultBarCodeString(pTypeId, i.ToString());
                listData["ptypeid"] = pTypeId;
                listData["ptypeid_pusercode"] = pUsercode;
                listData["ptypeid_pfullname"] = pName;
                listData["unit"] = pPrice.GetValue<string>("unit1");
                listData["unit2"] = pPrice.GetValue<string>("urate");
                listData["barcode"] = bar;
                // Stores the unit index; DoFilter filters on it, and GetUnitBaseInfo receives the
                // same index below.
                listData["ucode"] = i;

                // Copies each price field by name from the service row, for example f1 and f2, so
                // the values line up with the grid's price columns.
                for (int k = 0; k < this.ptypePricesColName.Count; k++)
                {
                    var ptypePriceColName = this.ptypePricesColName.GetValue<string>(k.ToString());
                    listData[ptypePriceColName] = pPrice.GetValue<string>(ptypePriceColName);
                }

                //验证条码
                var flag = CheckBarCodeExists(listsData, bar, pTypeId);
                // CheckBarCodeExists returns true only when the barcode is non-empty and not yet
                // in the grid for this ptypeid.
                if (bar != string.Empty && flag != false)
                {
                    this.cacheLists.Add(listData);
                    // Last unit of this product: flush the cached rows to the grid, then move on
                    // to the next product.
                    if ((i + 1) >= dataLists.Count)
                    {
                        foreach (IHashObject data in cacheLists)
                        {
                            this.listsData.Add(data);//重新添加、刷新数据列表
                        }
                        this.MainForm.Grid.DataSource = listsData;//向表格中添加数据
                        cacheLists.Clear();
                        this.CheckData(j + 1, lists);
                    }
                }
                else
                {
                    // Labels unit indexes 0, 1 and 2 for the message; any other index leaves the
                    // label empty.
                    var unit = string.Empty;
                    if (i == 0)
                    {
                        unit = "基本单位";
                    }
                    else if (i == 1)
                    {
                        unit = "辅助单位1";
                    }
                    else if (i == 2)
                    {
                        unit = "辅助单位2";
                    }
                    var unitName = ClientBillUtils.GetUnitBaseInfo("name", pTypeId, i);
                    var message = "商品【" + pName + "】的" + unit + "【" + unitName + "】无条码信息或列表中已存在！\r\n“是”，继续并且仍然提示；\r\n“否”，继续而不再提示；\r\n“取消”，退出";
                    // The prompt answers through a callback, so this path returns right after
                    // showing it, and the callback carries the chain forward.
                    if (this.IsAsk)
                    {
                        CarpaClient.GraspMessageBox.Ask(message, new string[]
                        {
                            "是(Y) ",
                            "否(N)",
                            "取消(C)"
                        }, true, delegate(int result)
                        {
                            // Button 0 ("是") skips this unit and keeps prompting: it either
                            // flushes and starts the next product, or recurses to the next unit.
                            if (result == 0)
                            {
                                if ((i + 1) >= dataLists.Count)
                                {
                                    foreach (IHashObject data in cacheLists)
                                    {
                                        listsData.Add(data);
                                    }
                                    this.MainForm.Grid.DataSource = listsData;
                                    cacheLists.Clear();
                                    this.CheckData(j + 1, lists);
                                }
                                else
                                {
                                    this.CheckBarcode(i + 1, ptypeData, dataLists, j, lists);
                                }
                            }
                            // Button 1 ("否") does the same, but turns IsAsk off so later failing
                            // units of this product are skipped silently; CheckData turns it back
                            // on for the next product.
                            if (result == 1)
                            {
                                this.IsAsk = false;
                                if ((i + 1) >= dataLists.Count)
                                {
                                    foreach (IHashObject data in cacheLists)
                                    {
                                        listsData.Add(data);
                                    }
                                    this.MainForm.Grid.DataSource = listsData;
                                    cacheLists.Clear();
                                    this.CheckData(j + 1, lists);
                                }
                                else
                                {
                                    this.CheckBarcode(i + 1, ptypeData, dataLists, j, lists);
                                }
                            }
                            // Cancel or closing the box exits: the remaining products are not
                            // processed and the rows cached for the current product are dropped.
                            if (result == -1 || result == 2)
                            {
                                cacheLists.Clear();
                            }
                        });
                        // Ends the while loop; only the callback can continue processing.
                        return;
                    }
                    else
                    {
                        // Silent skip: takes the same continuation as "是", without a prompt.
                        if ((i + 1) >= dataLists.Count)
                        {
                            foreach (IHashObject data in cacheLists)
                            {
                                this.listsData.Add(data);//重新添加、刷新数据列表
                            }
                            this.MainForm.Grid.DataSource = listsData;//向表格中添加数据
                            cacheLists.Clear();
                            this.CheckData(j + 1, lists);
                        }
                        else
                        {
                            this.CheckBarcode(i + 1, ptypeData, dataLists, j, lists);
                        }
                        // The recursive call has already handled the remaining units, so the loop
                        // must not go on.
                        return ;
                    }
                }
                i++;
            }
        }
        /// <summary>
        /// flag为ture表示不存在
        /// </summary>
        /// <param name="iList"></param>
        /// <param name="barcode"></param>
        /// <param name="pTypeID"></param>
        /// <returns></returns>
        private bool CheckBarCodeExists(IList iList, string barcode, string pTypeID)
        {
            // An empty barcode counts as unusable. A barcode that appears on another product's row
            // is still accepted, because both barcode and ptypeid must match to reject it.
            if (barcode == string.Empty) return false;
            foreach (IHashObject data in iList)
            {
                if (data.GetValue<string>("barcode", string.Empty) == barcode && data.GetValue<string>("ptypeid", string.Empty) == pTypeID)
                {
                    return false;
                }
            }
            return true;        
        }
        #endregion

        #region 打印条码
        /// <summary>
        /// Does nothing on an empty grid. Otherwise it builds the print data from the selected row
        /// with quantity 0, splits it on '$' with empty pieces dropped, loads titles, widths and
        /// data into the barcode print control, and opens that control's settings.
        /// </summary>
        internal void DoPrintConfig(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.DataSource.Count <= 0) return;

            var printStr = CarpaClient.AppUtilsClient.GetBarcodePrintStr(this.MainForm.Grid, this.MainForm.Grid.SelectedRowData, 0);

            var returnData = CarpaClient.AppUtilsClient.GetBarcodePrintTitles(this.MainForm.Grid, 0);
            this.MainForm.FindControl<Galbenia.Windows.Controls.BarcodePrint>("XWBarcodePrint").WriteData(returnData.GetValue<string[]>("colTitles"), returnData.GetValue<string[]>("colWidths"), printStr.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries));
            this.MainForm.FindControl<Galbenia.Windows.Controls.BarcodePrint>("XWBarcodePrint").Config();
        }

        /// <summary>
        /// Refuses to print unless at least one row has flag "1". It then asks for a quantity in a
        /// modal dialog and, on Ok, loads the control with data built from the whole grid and that
        /// quantity, and calls Print(1).
        /// </summary>
        internal void DoCodebarPrint(object sender, EventArgs e)
        {
            //先判断是否选中商品，并判断打印数量
            if (!this.GetSelect())
            {
                MessageBox.Show("请先选择商品条码！");
                return;
            }
            var action = new FrmDlgPageNumAction();
            action.Form.Ok += (setder1, e1) =>
            {
                var printNum = 1;
                // A missing "qty" parameter falls back to 1.
                printNum = action.PageParams.GetValue<int>("qty", 1);
                var printStr = CarpaClient.AppUtilsClient.GetBarcodePrintInfo(this.MainForm.Grid, printNum);
                var returnData = CarpaClient.AppUtilsClient.GetBarcodePrintTitles(this.MainForm.Grid, printNum);
                this.MainForm.FindControl<Galbenia.Windows.Controls.BarcodePrint>("XWBarcodePrint").WriteData(returnData.GetValue<string[]>("colTitles"), returnData.GetValue<string[]>("colWidths"), printStr.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries));
                this.MainForm.FindControl<Galbenia.Windows.Controls.BarcodePrint>("XWBarcodePrint").Print(1);
                CarpaClient.GraspMessageBox.Show("商品条码打印完毕！");
            };

            action.ExecuteModal();
        }
        #endregion

        #region 全部选中
        /// <summary>
        /// Returns true as soon as any row has flag "1"; a row without a flag counts as "0", and an
        /// empty grid returns false.
        /// </summary>
        private bool GetSelect()
        {
            IList lists = new HashObjectList();
            lists = this.MainForm.Grid.DataSource;
            var flag = false;
            for (int i = 0; i < lists.Count; i++)
            {
                if (((IHashObject)lists[i]).GetValue<string>("flag", "0") == "1")
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// The button's current text decides the direction. "全部选中" sets every row's flag to "1" and
        /// switches the text to "全部取消"; any other text clears every flag and switches it back.
        /// DoDoubleClick keeps this text in step with manual toggles.
        /// </summary>
        internal void DoSelAll(object sender, EventArgs e)
        {
            var lists = this.MainForm.Grid.DataSource;
            var SelAll = this.MainForm.FindControl<Button>("SelAll");
            if (!SelAll.IsEnabled) return;

            //循环判断是点击选中还是取消
            var isSelect = SelAll.Text;
            if (isSelect == "全部选中")
            {
                for (int i = 0; i < lists.Count; i++)
                {
                    ((IHashObject)lists[i])["flag"] = "1";
                    this.MainForm.Grid.ModifyRowData(i, lists[i], true);
                }
                SelAll.Text = "全部取消";
                return;
            }
            else
            {
                for (int i = 0; i < lists.Count; i++)
                {
                    ((IHashObject)lists[i])["flag"] = "0";
                    this.MainForm.Grid.ModifyRowData(i, lists[i], true);
                }
                SelAll.Text = "全部选中";
                return;
            }
        }
        #endregion

        #region 取列名
        /// <summary>
        /// Walks the grid columns and keeps every data field that starts with "f" or "F", except
        /// "flag", keyed by position. For example, fields ptypeid, unit, f1, f2, barcode, flag give
        /// {"0": "f1", "1": "f2"}. Substring(0, 1) needs every data field to be at least one
        /// character long.
        /// </summary>
        internal IHashObject GetPtypePricesColName()
        {
            IHashObject ptypePricesColName = new HashObject();
            int j = 0;
            foreach (Column ptypeCol in this.MainForm.Grid.Columns)
            {
                var dataField = ptypeCol.DataField;
                if (dataField.ToLower() == "flag") continue;

                if (dataField.Substring(0, 1).ToLower() != "f") continue;

                ptypePricesColName[j.ToString()] = dataField;
                j++;
            }

            return ptypePricesColName;
        }
        #endregion

        /// <summary>
        /// Shows a check mark for flag "1" and blank for anything else; the stored value itself is
        /// unchanged.
        /// </summary>
        internal void Doisprint(object sender, ColumnGetDisplayTextEventArgs e)
        {
            e.Text = e.Text == "1" ? "√" : string.Empty;
        }
        #endregion
    }
}
