/*
 * Drives a two-grid report page: the upper bill grid lists kits with how many of each can be
 * assembled, and the lower goods grid shows stock rows for the kit selected above. DoLoading
 * builds both grids' columns, applies the cost permission checks and wires the events. Selecting a
 * bill row, pressing F5, picking a warehouse or choosing the refresh menu item all reload through
 * the shared PageParams, which carry istypeid, operatorid and ktypeid to the pagers. A bill grid
 * refresh reselects the previous row before reloading the goods grid, which keeps the two grids in
 * step.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls.Tc;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    public class ItemStockQtyAction : ReportBase<ItemStockQtyForm, ItemStockQtyServiceProxy>
    {

        #region 构造

        public ItemStockQtyAction(ItemStockQtyForm form) : base(form) { }

        public ItemStockQtyAction() { }

        #region PageAction 成员

        protected override ItemStockQtyForm CreateForm()
        {
            return GamlReader.LoadForm<ItemStockQtyForm>("Report/ItemStockQty.gaml");
        }

        #endregion

        #endregion

        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            return 522;
        }

        public override string HelpFileName()
        {
            return "套件可配套库存查询";
        }

        #endregion

        #region 事件

        /// <summary>
        /// Goods columns are added before DoCostLimit runs, because that method passes the field
        /// names qty, P1 and total of those columns to ReportCommon.ReplaceMack.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            IniBillGridData();
            IniGoodsGridData();
            DoCostLimit(); //零成本、低成本权限过滤
            Form.PrintReport.ReportName = "组合套件可配套库存查询";

            // Both grids share one popup menu handler, so each grid's menu gets the same refresh
            // entry and copy handling.
            Form.GoodsGrid.BeforeDataBind += new EventHandler(DoGoodsGridBeforeDataBind);
            Form.BillGrid.PopopMenuLoading += DoPopopMenuLoaded;
            Form.GoodsGrid.PopopMenuLoading += DoPopopMenuLoaded;
            Form.btnStock.Click += new EventHandler(btnStockClick);
        }

        public void IniBillGridData()
        {
            Form.BillGrid.ConfigID = 1118;
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("组合套件编号", "isusercode", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("组合套件全名", "isfullname", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("规格", "standard", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("型号", "type", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, System.Windows.HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.PriceColumn("价格", "price", true, true));
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("可配套数量", "isqty", true, true));
            Form.BillGrid.AllowDistributing = false;
            Form.BillGrid.AllowCollapse = false;
            Form.BillGrid.AllowGrouping = false;
            // Every selection change in the bill grid reloads the goods grid for the newly
            // selected kit.
            Form.BillGrid.SelectionChanged += DoBillGridSelectionChanged;
        }

        public void IniGoodsGridData()
        {
            Form.GoodsGrid.ConfigID = 1211;

            // The product column is bound to ptypeid and shows code, full name, barcode and
            // auxiliary unit.
            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,basebarcode,unit2", "商品编号,商品全名,条码,辅助单位", "ptypeid",
                                                       true, true, "*@#$%8", false));
            //是否出库调拨启用仓位
            if (SysData.TraDevVersion == 4)
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid",
                                                       true, true, false, false, false));
            }
            
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("辅助数量", "unitqty", true, true));
            // Cost price is computed from each row as total/qty rather than read from a field,
            // using price precision; for example, total 50 and qty 4 show 12.5.
            Form.GoodsGrid.Columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "P1", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("库存金额", "total", true, true));

            // Export stays available only when the LimitUtils check for 426 passes.
            if (!LimitUtils.Limit(426, OperatorLimit.Disabled, 0))
            {
                Form.GoodsGrid.AllowExport = false;
            }

            Form.GoodsGrid.AllowFilter = false;
            Form.GoodsGrid.AllowLocate = false;
        }

        /// <summary>
        /// A noload_down page parameter equal to 1 skips the load entirely. With no bill row
        /// selected, istypeid is sent empty. After the page loads, the callback puts focus back on
        /// the bill grid.
        /// </summary>
        public void LoadGoodsGridData()
        {
            if (this.PageParams.GetValue<int>("noload_down", 0) == 1)
                return;
            var billdata = Form.BillGrid.SelectedRowData;
            var istypeid = billdata == null ? "" : billdata.GetValue<String>("istypeid");
            // These values are written into the shared PageParams, so they also travel with later
            // bill grid refreshes that reuse the same dictionary.
            this.PageParams["operatorid"] = UserInfo.UserID;
            this.PageParams["istypeid"] = istypeid;
            this.Form.GoodsGrid.Pager.RefreshPage(this.PageParams, () => Form.BillGrid.Focus());
        }

        /// <summary>
        /// Each failed permission check passes a fresh, empty parameter list and a set of goods
        /// grid field names to ReplaceMack. The zero-cost check covers qty, P1 and total, and the
        /// low-cost check covers only P1 and total. When both checks fail, both calls run.
        /// </summary>
        internal void DoCostLimit()
        {
            //零成本
            if (!LimitUtils.Limit(246, OperatorLimit.Disabled, 0))
            {
                IList<String> limitParams = new List<string>();
                ReportCommon.ReplaceMack(Form.GoodsGrid, limitParams, "qty", "P1", "total");
            }

            //低成本
            if (!LimitUtils.Limit(403, OperatorLimit.Disabled, 0))
            {
                IList<String> limitParams = new List<string>();
                ReportCommon.ReplaceMack(Form.GoodsGrid, limitParams, "P1", "total");
            }
        }

        /// <summary>
        /// This runs before every bind of the goods grid: it resolves unit names into uname and
        /// derives unitqty from qty.
        /// </summary>
        public void DoGoodsGridBeforeDataBind(object sender, EventArgs e)
        {
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name", "uname");
            ReportCommon.NewAddUnitQtyColumn(Form.GoodsGrid, "unitqty", "qty", -1);
        }

        /// <summary>
        /// Row and page index are captured first, so the pager reloads the same page and the
        /// callback reselects the old row before the goods grid reloads for it. For example, with
        /// row 3 on page 2 selected, page 2 is reloaded and row 3 is selected again.
        /// </summary>
        public void RefershBillGrid()
        {
            var rowindex = Form.BillGrid.SelectedRowIndex;
            var pageindex = Form.BillGrid.Pager.PageIndex;
            Form.BillGrid.Pager.RefreshPage(this.PageParams, pageindex,
                                () => 
                                {
                                    ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                                    LoadGoodsGridData();
                                });
        }

        internal void DoBillGridSelectionChanged(object sender, EventArgs e)
        {
            LoadGoodsGridData();
        }

        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }

        /// <summary>
        /// Opens a modal warehouse picker (basetype k) and hands it the selector edit through
        /// Form.Tag. On OK, the first returned row's ktypeid goes into PageParams and its kfullname
        /// into the Ktype box, with the text 全部仓库 shown when the name is empty. The bill grid is
        /// then refreshed with the new warehouse.
        /// </summary>
        private void btnStockClick(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspControls.GraspXWSelectorEdit txt = new GraspControls.GraspXWSelectorEdit();
            txt.TypeName = "ktype";
            GraspControls.Tc.SelectorMode Mode = GraspSelectorManager.FindSelector("ktype", "kalltypemode").Clone();
            txt.Mode = Mode;
            action.Form.Tag = txt;
            action.PageParams["basetype"] = "k";
            action.Form.Ok += (sender1, e1) =>
            {
                var rows = (action.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                this.PageParams["ktypeid"] = rows[0].GetValue<string>("ktypeid").ToString();
                Form.Ktype.Text = rows[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : rows[0].GetValue<string>("kfullname").ToString();
                this.RefershBillGrid();
            };
            action.ExecuteModal();
        }

        #endregion

        #region 数据方法
        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Opens the help topic with the same name that HelpFileName returns.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm("套件可配套库存查询");
        }

        /// <summary>
        /// Rows whose rowfontcolor field is "T" are drawn with red text. Null row data or any other
        /// value keeps the default color.
        /// </summary>
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            var row = (IHashObject)e.RowData;
            if (row == null)
            {
                return;
            }
            var fontColor = row.GetValue<string>("rowfontcolor");
            //绘制字体颜色
            if (fontColor == "T")
            {
                e.TextColor = "red";
            }
        }

        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Writes a log entry with the form title and the 关闭 action text.
            BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }

        internal void DoF5(object sender, EventArgs e)
        {
            RefershBillGrid();
        }

        #endregion

        #region  自定义菜单
        /// <summary>
        /// Menu entries are described as hash objects with the keys text, shortcut, begingroup and
        /// IsEnabled; there is one entry, a refresh item on F5 that starts a new group. An entry is
        /// added only when ClientBillUtils.CheckContainsMenuItem finds no match already in the
        /// popup.
        /// </summary>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            IList<IHashObject> menulist = new List<IHashObject>();
            menulist.Add(new HashObject("text,shortcut,begingroup,IsEnabled".Split(','), new object[] { "刷新数据", Shortcut.F5, true, true }));

            var menu = e.PopupMenu;
            for (int i = 0; i < menulist.Count; i++)
            {
                var val = menulist[i];
                var mitem = new MenuItem();
                mitem.BeginGroup = val.GetValue<bool>("begingroup");
                mitem.Text = val.GetValue<string>("text");
                mitem.Shortcut = val.GetValue<Shortcut>("shortcut");
                mitem.IsEnabled = val.GetValue<bool>("IsEnabled");
                mitem.Click += GridPopopMenuClick;
                if (!ClientBillUtils.CheckContainsMenuItem(menu, mitem))
                    menu.Items.Add(mitem);
            }
            // The copy reorder and the optional paste item apply to the grid that raised the menu
            // event.
            ChangeCopy(e.TargetGrid, e.PopupMenu);
        }

        /// <summary>
        /// Finds the 复制 item through FindMenu and moves it to the last position. A paste item is
        /// appended only when the selected column is non-null and neither IsReadOnly nor IsEnabled
        /// is set.
        /// </summary>
        private void ChangeCopy(object sender, PopupMenu gridMenu)
        {
            MenuItem menu = FindMenu(gridMenu, "复制");
            gridMenu.Items.Remove(menu);
            gridMenu.Items.Insert(gridMenu.Items.Count, menu);
            var column = (sender as XWGrid).SelectedColumn;
            if (column == null || column.IsReadOnly || column.IsEnabled)
                return;
            MenuItem pastemenu = new MenuItem { Text = "粘贴" };
            // The lambda captures the grid, so the click reads that grid's current column and row
            // at click time.
            pastemenu.Click += (s, args) => pastemenuclick(sender, args);
            gridMenu.Items.Add(pastemenu);
        }

        /// <summary>
        /// Repeats the column check, then writes clipboard text into the selected row's field. If
        /// the assignment throws, the field is set to an empty string. Empty clipboard text leaves
        /// the row unchanged, but the row is still passed back through ModifySelectedRowData.
        /// </summary>
        private void pastemenuclick(object sender, EventArgs e)
        {
            var column = (sender as XWGrid).SelectedColumn;
            var rowData = (sender as XWGrid).SelectedRowData;
            if (column == null || column.IsReadOnly || column.IsEnabled)
                return;
            var coltext = System.Windows.Clipboard.GetText();
            if (!string.IsNullOrEmpty(coltext))
            {
                try
                {
                    rowData[column.DataField] = coltext;
                }
                catch
                {
                    rowData[column.DataField] = string.Empty;
                }
            }
            (sender as XWGrid).ModifySelectedRowData(rowData);
        }

        /// <summary>
        /// Checks each top-level item, then that item's direct children through the ItemCollection
        /// overload, which does not recurse. The search therefore reaches at most two levels and
        /// returns the first match, or null when nothing matches.
        /// </summary>
        private MenuItem FindMenu(PopupMenu menus, string menutext)
        {
            foreach (MenuItem menu in menus.Items)
            {
                if (menu.Text == menutext)
                {
                    return menu;
                }
                if (menu.Items.Count > 0)
                {
                    var tmpitem = FindMenu(menu.Items, menutext);
                    if (tmpitem != null)
                    {
                        return tmpitem;
                    }
                }
            }
            return null;
        }

        private MenuItem FindMenu(System.Windows.Controls.ItemCollection menus, string menutext)
        {
            foreach (MenuItem menu in menus)
            {
                if (menu.Text == menutext)
                {
                    return menu;
                }
            }
            return null;
        }


        /// <summary>
        /// Dispatches on the item text; only 刷新数据 is handled, and it triggers the same bill grid
        /// refresh as F5.
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            switch (item.Text)
            {
                case "刷新数据":
                    RefershBillGrid();
                    break;
            }
        }
        #endregion
    }
}
