/*
 * Grid event handlers and column setup for a report page that lists base records (goods and other
 * types chosen by the "cmode" page parameter) in a paged grid beside a category tree.
 * AddPtypeColumns builds the goods columns, including one price column per price type returned by
 * the service. The selection, cell-click and data-bind handlers keep the stop/enable button and
 * the class-path label in step with the current row. Double-click either drills into a group row,
 * refreshing the pager and moving the tree selection, or opens the edit page for a leaf row. The
 * handlers share PageParams, the OrderFlag/BatchMod switches and the static OrderFlags/OrderNo
 * counter.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Vch;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// 最基础信息
    /// </summary>
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// 追加商品属性明细列
        /// </summary>
        /// <param name="columns"></param>
        private void AddPtypeColumns(IList<Column> columns)
        {
            // The product column is cast to XWBaseInfoColumn so DisableFields can be set; the same
            // PtypeColumn helper, with different field lists, also builds the unit, barcode and
            // property columns further down.
            XWBaseInfoColumn ptype = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false);
            ptype.DisableFields = "ppfullname";
            columns.Add(ptype);//品名
            columns.Add(CarpaClient.Common.HHColumn.PPtypeColumn("", "", "pptypeid", true, true));//品牌
            // The unit-rate column turns AllowDisplayNumberFormat off, so it does not get the
            // grid's numeric display formatting.
            XWNumberColumn unitRate = (XWNumberColumn)CarpaClient.Common.HHColumn.UnitRateColumn("单位关系", "unitrate1", true, true);
            unitRate.AllowDisplayNumberFormat = false;
            columns.Add(unitRate); //换算率
            #region "价格列"
            // One read-only price column is added for each row the service returns, so the number
            // of price columns depends on server data and may be zero.
            IList priceColumn = base.Service.GetPriceColumn();
            foreach (IHashObject price in priceColumn)
            {
                NumberColumn column = new NumberColumn();
                column.DecimalScale = DitDefInfo.DitPrice;
                column.TextAlign = HorizontalAlignment.Left;
                column.Caption = price.GetValue<string>("prdisname");
                // The data field is "f" plus the price type id, for example id "3" gives field
                // "f3"; the same name goes into priceNameList so other code can tell which grid
                // fields hold prices.
                column.DataField = "f" + price.GetValue<string>("prtypeid");
                column.IsReadOnly = true;
                column.DisplayEmptyForZero = true;
                priceNameList.Add("f" + price.GetValue<string>("prtypeid"));
                columns.Add(column);
            }
            #endregion
            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));//辅单位                     
            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("basebarcode", "", "ptypeid", true, true, "*@#$%8", false));//辅助计量单位第一条条码
            // The status drop-down maps isstop 0 to a blank cell and 1 to the stopped caption, so
            // only stopped rows show a label.
            columns.Add(new DropDownColumn
            {
                Caption = "状态",
                DataField = "isstop",
                ListItems = "0=,1=停用"
            });//停用
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("有无图片", "graph", true, true, HorizontalAlignment.Left, 0));
            // The serial-number and storage-location flag columns are visible only in the matching
            // TraDevVersion; the weighing column is passed true in that position in every version.
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn("管理序列号", "casnmancode", "√", "", SysData.TraDevVersion == (int)TraDevVersion.淘宝3C ? true : false, true));
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn(CarpaClient.SysData.KwTypeName + "管理", "kwmancode", "√", "", SysData.TraDevVersion == (int)TraDevVersion.快消品 ? true : false, true));
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn("称重商品", "isweight", "√","",true, true));
            // The detail-code column is added only for this version, so inside the block its
            // IsVisible expression is always true.
            if (SysData.TraDevVersion == (int)TraDevVersion.布匹皮件)
            {
                DropDownColumn detailSerial = new DropDownColumn();
                detailSerial.Caption = "细码管理";
                detailSerial.DataField = "capgmancode";
                detailSerial.IsReadOnly = true;
                detailSerial.IsVisible = SysData.TraDevVersion == (int)TraDevVersion.布匹皮件;
                detailSerial.ColumnName = "capgmancode";
                detailSerial.Items.Add(new ListItem { Text = "", Value = 0 });
                detailSerial.Items.Add(new ListItem { Text = "管理明细码", Value = 1 });
                detailSerial.Items.Add(new ListItem { Text = "大码进细码出", Value = 2 });
                columns.Add(detailSerial);
            }
            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("ptypetypename", "商品属性", "ptypeid", true, true, "*@#$%8", false));//商品属性
            // The sonnum column carries the child count that DoChangeView and DoGetRowNo read to
            // tell group rows from leaf rows.
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("", "sonnum", false, true, HorizontalAlignment.Left, 0));
        }

        /// <summary>
        /// 转向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeView(object sender, EventArgs e)
        {
            // cmode is read before the null check, but nothing uses it when no row is selected.
            IHashObject data = MainForm.Grid.SelectedRowData;
            string cmode = PageParams.GetValue<string>("cmode");
            if (data == null)
            {
                return;
            }
            // A non-zero sonnum marks a group row: the grid drills down by making the row's own id
            // both sztypeid and parid, syncing the tree first and then refreshing the pager with
            // the updated PageParams.
            if (data.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["cmode"] = cmode;
                PageParams["sztypeid"] = data[GetBasicInformation.GetBaseTypeId(cmode)];
                PageParams["operatorid"] = UserInfo.UserID;
                PageParams["parid"] = PageParams["sztypeid"];
                ChangeTreeViewToDBClick();
                MainForm.Grid.Pager.Refresh(PageParams, () => { });
                return;
            }
            // Leaf editing is blocked while ordering mode or batch mode is on.
            if (PageParams.GetValue<Boolean>("OrderFlag", false)) { return; }
            if (BatchMod){ return;}
            var code = MainForm.Grid.SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(cmode));
            // An empty parent id from GetBaseParid is replaced by "00000", the value this file
            // also uses as the parent of five-character top-level codes.
            var parid = GetBasicInformation.GetBaseParid(code);
            IHashObject param = new HashObject();
            param["flag"] = "son";
            param["rowIndex"] = MainForm.Grid.SelectedRowIndex;
            param["mode"] = BaseTypePageStatus.Modify;
            param["parid"] = parid == "" ? "00000" : parid;
            param["typeid"] = code;
            // For modes F, FM, S and C the Modify limit alone decides between the Modify and View
            // edit pages.
            if ((cmode == "F" || cmode == "FM" || cmode == "S" || cmode=="C") && CheckLimit(OperatorLimit.Modify))
            {
                EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.Modify);
                param["readonly"] = false;
            }
            else if ((cmode == "F" || cmode == "FM" || cmode == "S" || cmode=="C"))
            {
                EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.View);
                param["readonly"] = true;
            }
            else if (CheckLimit(OperatorLimit.Delete))
            {
                if (cmode == "FDU" || cmode == "LX" || cmode == "FDC")
                {
                    // In FDU mode without the finance version the handler returns without opening
                    // any page.
                    if (!SysData.FINANCE && cmode == "FDU")//没财务版权限
                    {
                        return;
                    }
                    // In LX mode, rows flagged sysrow are passed to UIUtils.CheckError together
                    // with the message that system rows cannot be modified.
                    UIUtils.CheckError(data.GetValue<bool>("sysrow", false) && cmode == "LX", "系统行不能修改！");
                }
                if (GetBasicInformation.GetParamMode(cmode) == "A" || cmode == "F")
                {
                    // With FixedMode set to "1", codes starting with this prefix are passed to
                    // CheckError with the message that card-style fixed assets cannot be edited
                    // here.
                    UIUtils.CheckError(SysData.GetSysData("FixedMode").ToString() == "1" && code.StartsWith("0000100002"), "卡片式固定资产不能在此修改！");
                }
                // KW rows with ismen "1", and XJ types the service reports as used, open in View
                // even though the Delete limit is held.
                if (cmode == "KW" && data.GetValue<string>("ismen", "0") == "1")
                {
                    EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.View);
                    param["readonly"] = true;
                    return;
                }
                else if (cmode == "XJ" && base.Service.CheckXJTypeIsUsed(code))
                {
                    EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.View);
                    param["readonly"] = true;
                    return;
                }
                EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.Modify);
                param["readonly"] = false;
            }
            else
            {
                EditPageAction(param, GetBasicInformation.GetParamMode(cmode), BaseTypePageStatus.View);
                param["readonly"] = true;
            }

        }

       

        /// <summary>
        /// 改变Cell时触发该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCellClick(object sender, EventArgs e)
        {
            // A cell click only refreshes the stop/enable button state for the selected row.
            IHashObject curRow = MainForm.Grid.SelectedRowData;
            IsStopUse(curRow);
        }

        /// <summary>
        /// 改变选中行时触发该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // An empty grid or no selection (index -1) clears the class-path label and skips the
            // button update.
            if (MainForm.Grid.DataSource.Count <= 0 || MainForm.Grid.SelectedRowIndex == -1)
            {
                MainForm.FindControl<Label>("ClassPath").Label = string.Empty;
                return;
            }
            string cmode = PageParams.GetValue<string>("cmode");
            // In SL mode the class-path label is left unchanged; in other modes a missing id
            // produces an empty label.
            if (cmode != "SL")
            {
                string code = MainForm.Grid.SelectedRowData.GetValue<string>(GetBasicInformation.GetBaseTypeId(cmode), string.Empty);
                MainForm.FindControl<Label>("ClassPath").Label = string.IsNullOrEmpty(code) ? "" : GetBasicInformation.GetBaseFullPath(code, cmode);
            }
            IHashObject curRow = MainForm.Grid.SelectedRowData;
            IsStopUse(curRow);
        }

        /// <summary>
        /// 取价格   
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {

            // The ListShow button's caption is the switch: in grouped view the tree and its spacer
            // are hidden.
            var sss = MainForm.FindControl<Button>("ListShow").Text;


            if (sss == "分组")
            {
                MainForm.BaseInfoTreeView.IsVisible = false;
                MainForm.BaseInfoTreeSpacer.IsVisible = false;
            }
            else if (
                PageParams.GetValue<string>("oldmode") != "M"
                && PageParams.GetValue<string>("oldmode") != "Z"
                && PageParams.GetValue<string>("oldmode") != "S"
                && PageParams.GetValue<string>("oldmode") != "FM"
                && PageParams.GetValue<string>("oldmode") != "ZC"
                && PageParams.GetValue<string>("oldmode") != "FD"
                && PageParams.GetValue<string>("oldmode") != "FDC"
                && PageParams.GetValue<string>("oldmode") != "FDU"
                && PageParams.GetValue<string>("oldmode") != "KW"
                && PageParams.GetValue<string>("oldmode") != "XJ"
                && PageParams.GetValue<string>("oldmode") != "SL"
                )
            {
                MainForm.BaseInfoTreeView.IsVisible = SysCon.DirBoard;
                MainForm.BaseInfoTreeSpacer.IsVisible = SysCon.DirBoard;
            }
            // With no rows there is no record to stop or enable, so the Stopuse button is reset to
            // the enable caption, disabled, and the handler returns.
            if (MainForm.Grid.DataSource.Count == 0)//数据为空时启用按纽变灰
            {
                var stopUseBtn = MainForm.FindControl<Button>("Stopuse");
                stopUseBtn.Text = "启用";
                stopUseBtn.IsEnabled = false;
                return;
            }
            // Before binding, the button state is taken from the first row of the grid's saved
            // data, not from the selection.
            IHashObject curRow = (IHashObject)MainForm.FindControl<XWGrid>("Grid").SaveData()[0];
            IsStopUse(curRow);
        }

        /// <summary>
        /// 取价格、取负数转正，关闭按钮网格隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoAfterDataBind(object sender, EventArgs e)
        {
            int status = PageParams.GetValue<int>("status", -1);
            // The tree is rebuilt after binding when status is 3 or the mode is A; status defaults
            // to -1 when absent.
            if (status == 3 || PageParams.GetValue<string>("cmode") == "A")
            {
                RefreshTreeView(status);
            }
            ShowGoBackButtonText();
            if (MainForm.Grid.DataSource.Count == 0)
            {
                return;
            }
            // After binding, the first row of the data source drives the stop/enable button.
            IHashObject curRow = MainForm.Grid.DataSource[0] as HashObject;
            IsStopUse(curRow);
            if (IsDeleteButtonClicked)
            {
                // Focus goes back to the Delete button through Dispatcher.BeginInvoke, so it runs
                // after the current binding work; the flag is cleared at once, so this happens
                // only for the bind that follows a delete.
                MainForm.Grid.Dispatcher.BeginInvoke(() =>
                {
                    MainForm.FindControl<Button>("Delete").Focus(true);
                });
                IsDeleteButtonClicked = false;
            }
            String field = PageParams.GetValue<string>("orderfield", string.Empty);
            #region 排序状态
            // A pending sort is shown once on the grid header: if the column exists, its sort
            // arrow is set and orderfield is cleared in both PageParams and the pager's query
            // params, so later refreshes do not apply it again. If the column is missing the
            // request stays pending.
            if (!String.IsNullOrEmpty(field))
            {
                Column column = MainForm.Grid.FindColumn(field);
                if (column != null)
                {
                    var ascending = PageParams.GetValue<bool>("ascending", true);
                    column.SortOrder = ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending;
                    PageParams["orderfield"] = string.Empty;
                    MainForm.Grid.Pager.QueryParams["orderfield"] = string.Empty;
                }
            }
            #endregion
        }

        /// <summary>
        /// 右键菜单添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Without view permission for limit 444 no items are added to the context menu.
            if (!CarpaClient.Common.LimitUtils.Limit(444, OperatorLimit.View)) { return; }
            string cmode = PageParams.GetValue<string>("cmode");

            var items = new List<IHashObject>();
            // Only modes P, B and K get the Excel import item; other modes leave the menu
            // untouched.
            if (cmode == "P" || cmode == "B" || cmode == "K")
            {
                items.Add(new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled" }, new object[] { "导入(Excel)", Shortcut.None, false, true }));
            }

            PopupMenu popuMenu = e.PopupMenu;
            for (int i = 0; i < items.Count; i++)
            {
                IHashObject item = items[i];
                var menu = new MenuItem();
                menu.BeginGroup = item.GetValue<bool>("begingroup");
                menu.Text = item.GetValue<string>("text");
                menu.Shortcut = item.GetValue<Shortcut>("shortcut");
                menu.IsEnabled = item.GetValue<bool>("IsEnabled");
                menu.Click += new EventHandler(GridPopopMenuClick);
                // The menu loads again on each right-click, so the duplicate check stops the
                // import item from being added more than once.
                if (!ClientBillUtils.CheckContainsMenuItem(popuMenu, menu))
                {
                    popuMenu.Items.Add(menu);
                }
            }
        }

        /// <summary>
        /// Dispatches context-menu clicks by caption; only the import item is handled, and only for
        /// modes P, B and K.
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            string cmode = PageParams.GetValue<string>("cmode");

            switch (item.Text)
            {
                case "导入(Excel)":
                    switch (cmode)
                    {
                        case "P":
                            string pfile = string.Empty;
                            // Goods import picks its template file by TraDevVersion, with the
                            // default template for versions not listed.
                            switch ((TraDevVersion)SysData.TraDevVersion)
                            {
                                case TraDevVersion.五金建材:
                                    pfile = "五金建材(商品).xml";
                                    break;
                                case TraDevVersion.布匹皮件:
                                    pfile = "布匹皮革(商品).xml";
                                    break;
                                case TraDevVersion.淘宝3C:
                                    pfile = "电脑通讯(商品).xml";
                                    break;
                                case TraDevVersion.快消品:
                                    pfile = "快消品(商品).xml";
                                    break;
                                default:
                                    pfile = "辉煌2(商品).xml";
                                    break;
                            }
                            ImportOcx.RunImport(string.Empty, pfile);
                            // Each import is followed by a pager refresh so the grid shows the new
                            // records.
                            MainForm.Grid.Pager.Refresh();

                            break;
                        case "B":
                            ImportOcx.RunImport(string.Empty, "单位.xml");
                            MainForm.Grid.Pager.Refresh();
                            break;
                        case "K":
                            ImportOcx.RunImport(string.Empty, "仓库.xml");
                            MainForm.Grid.Pager.Refresh();
                            break;
                   
                    }
                    break;
            }
        }

        /// <summary>
        /// 删除键删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard deletion is ignored in ordering mode, batch mode, and FDU mode without the
            // finance version, matching the checks in DoChangeView.
            if (PageParams.GetValue<Boolean>("OrderFlag", false)) { return; }
            if (BatchMod){ return;}
            if (!CarpaClient.SysData.FINANCE && PageParams.GetValue<string>("cmode") == "FDU")
            {
                return;
            }
            switch (e.PlatformKeyCode)
            {
                // Key code 46 is handed to DoDelete with the key event's sender and args; all
                // other keys are ignored.
                case 46:
                    DoDelete(sender, e);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Supplies row-number text only in ordering mode, adding ".." after the number of rows
        /// that have children.
        /// </summary>
        internal void DoGetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            if (!PageParams.GetValue<bool>("OrderFlag", false)) { return; }
            int count;
            String RowNo;
            // Normally each row's own sonnum is used; while OrderFlags is set, the selected row's
            // sonnum is used for every row, or 0 if nothing is selected.
            if (!GetGoodsBaseGroup.OrderFlags)
            {
                IHashObject rowData = (IHashObject)e.RowData;
                count = rowData.GetValue<int>("sonnum", 0);
            }
            else
            {
                count = MainForm.Grid.SelectedRowIndex < 0 ? 0 : MainForm.Grid.GetRowData(MainForm.Grid.SelectedRowIndex).GetValue<int>("sonnum", 0);
            }
            RowNo = (e.RowIndex + 1).ToString();
            if (count > 0)
            {
                RowNo = RowNo + "..";
            }
            e.RowNo = RowNo;
            // OrderFlags lasts for two row-number calls: starting at OrderNo 0, the first call
            // makes it 1 and keeps the flag; the second makes it 2, clears the flag and resets
            // OrderNo to 0.
            if (GetGoodsBaseGroup.OrderFlags)
            {
                GetGoodsBaseGroup.OrderNo++;

                GetGoodsBaseGroup.OrderFlags = GetGoodsBaseGroup.OrderNo != 2 && GetGoodsBaseGroup.OrderFlags;


                GetGoodsBaseGroup.OrderNo = (GetGoodsBaseGroup.OrderNo == 2) ? 0 : GetGoodsBaseGroup.OrderNo;
            }
        }

        /// <summary>
        /// 刷新其父节点及所在子节点组
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="isNoChild"></param>
        private void RefreshPNode(string parid, bool isNoChild = false)
        {
            // Reloads the children of the tree node whose id is parid; a missing node, or a
            // collapsed one when isNoChild is false, is left alone.
            ReportBasePageAction action = new ReportBasePageAction();
            TreeNode node = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, parid);
            if (node == null || (!node.IsExpanded && !isNoChild))
            {
                return;
            }
            // When isNoChild is false the existing children are cleared before ExpandTreeNode is
            // called, so the node is expanded from an empty child list.
            if (!isNoChild)
            {
                node.ChildNodes.Clear();
            }
            MainForm.BaseInfoTreeView.ExpandTreeNode(node);
        }

        /// <summary>
        /// 转向目录
        /// </summary>
        private void ChangeTreeView()
        {
            // Only acts when the tree is visible in mode A; TreeViewAction is set to GoBack before
            // the selection check.
            ReportBasePageAction action = new ReportBasePageAction();
            if ((MainForm.BaseInfoTreeView.IsVisible) && (PageParams.GetValue<string>("cmode") == "A"))
            {
                PageParams["TreeViewAction"] = "GoBack";
                IHashObject Da = MainForm.Grid.SelectedRowData;

                if (Da == null)
                {
                    return;
                }
                string str = MainForm.BaseInfoTreeView.TypeName;
                string typeid;
                // The id field prefix comes from the tree's TypeName: "lxtype" gives "lx", any
                // other name gives its first character, so "ptype" reads "ptypeid".
                if (str == "lxtype")
                {
                    typeid = str.Substring(0, 2);
                }
                else
                {
                    typeid = str.Substring(0, 1);
                }
                var code = Da.GetValue<string>(typeid + "typeid");
                // Codes grow by five characters per level: a five-character code has parent
                // "00000", and "0000100002" has parent "00001".
                var parid = code.Length == 5 ? "00000" : code.Substring(0, code.Length - 5);
                TreeNode node = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, parid);
                if (node == null)
                {
                    return;
                }
                // The tree moves to the parent of the row's parent node, one level above the group
                // now shown; a missing node or a root node stops the move.
                TreeNode n = node.ParentNode;
                if (n == null)
                {
                    return;
                }

                MainForm.BaseInfoTreeView.SelectedNode = n;
            }
        }

        /// <summary>
        /// Same lookup as ChangeTreeView, but marks the action as DBClick, keeps the row's id in
        /// treeTypeid, and selects the row's parent node itself instead of the level above it.
        /// </summary>
        private void ChangeTreeViewToDBClick()
        {
            ReportBasePageAction action = new ReportBasePageAction();
            if ((MainForm.BaseInfoTreeView.IsVisible) && (PageParams.GetValue<string>("cmode") == "A"))
            {
                PageParams["TreeViewAction"] = "DBClick";
                IHashObject da = MainForm.Grid.SelectedRowData;

                if (da == null)
                {
                    return;
                }
                string str = MainForm.BaseInfoTreeView.TypeName;
                string typeid;
                if (str == "lxtype")
                {
                    typeid = str.Substring(0, 2);
                }
                else
                {
                    typeid = str.Substring(0, 1);
                }
                treeTypeid = da.GetValue<string>(typeid + "typeid");
                var parid = treeTypeid.Length == 5 ? "00000" : treeTypeid.Substring(0, treeTypeid.Length - 5);
                TreeNode node = action.FindNode(MainForm.BaseInfoTreeView.ChildNodes, parid);
                if (node == null)
                {
                    return;
                }
                MainForm.BaseInfoTreeView.SelectedNode = node;
                // Node icons are reset across the whole tree after the selection moves.
                CarpaClient.Common.ReportCommon.SetNodeIcon(MainForm.BaseInfoTreeView, MainForm.BaseInfoTreeView.ChildNodes);
            }
        }
    }
}
