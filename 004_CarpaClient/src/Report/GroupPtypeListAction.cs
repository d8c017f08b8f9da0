/*
 * Drives a two-grid list screen: the upper grid lists combo-kit records and the lower grid lists
 * the items of whichever upper row is selected. DoLoading seeds the shared PageParams, builds both
 * grids' columns and hooks their events. Selecting an upper row writes its istypeid into
 * PageParams and refreshes the lower pager with those same params. Add, modify and view open
 * GroupPtypeInputAction as a modal dialog, and add or modify reload the list when that dialog
 * reports a save. Delete and stop/enable call the service proxy and then refresh the grid or patch
 * the selected row. The query dialog feeds wheresql, conditem and condcontent into PageParams
 * before the upper grid is reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaClient.Common;
using System.Windows;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Common;
using CarpaClient.Base;
using CarpaClient.Vch;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Form, Service and PageParams used throughout are inherited members, typed here by the form
    /// and service proxy arguments.
    /// </summary>
    public class GroupPtypeListAction : ReportBase<GroupPtypeListForm, GroupPtypeListServiceProxy>
    {
        public GroupPtypeListAction(GroupPtypeListForm form) : base(form)
        {
        }

        public GroupPtypeListAction()
        {
        }

        protected override GroupPtypeListForm CreateForm()
        {
            // Builds the typed form from the gaml layout resource; the path must match the
            // resource the form class expects.
            return GamlReader.LoadForm<GroupPtypeListForm>("Report/GroupPtypeList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            // Permission number for this report. The literal 726 is repeated in the double-click,
            // add, modify, delete and stop handlers, so changing it here alone leaves those checks
            // on the old number.
            return 726;
        }

        public override OperatorLimit LimitType()
        {
            // Paired with Limit, this ties the report's permission check to the print right.
            return OperatorLimit.opPrint;
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // IniPage runs first so PageParams already holds operatorid, istypeid and wheresql
            // before any grid can page. IniBillGridData also subscribes SelectionChanged, so the
            // upper grid's handlers are not all wired here.
            IniPage();
            IniBillGridData();
            IniGoodsGridData();

            
            Form.PrintReport.ReportName = "组合套件设置报表";
            Form.BillGrid.RowDoubleClick += new EventHandler(DoBillGridRowDoubleClick);
            Form.GoodsGrid.BeforeDataBind += new EventHandler(DoGoodsGridBeforeDataBind);
            Form.BillGrid.PopopMenuLoading += DoPopopMenuLoaded;
            Form.GoodsGrid.PopopMenuLoading += DoPopopMenuLoaded;
        }

        public void IniPage()
        {
            // A blank istypeid means the lower grid has no parent row yet, and a blank wheresql
            // means no query filter.
            PageParams["operatorid"] = UserInfo.UserID;
            PageParams["istypeid"] = "";
            PageParams["wheresql"] = "";
        }

        public void IniBillGridData()
        {

            // Each column binds to a data field named in its second argument. isstoptext is the
            // field DoStop rewrites when a record's stop state changes.
            Form.BillGrid.ConfigID = 1026;
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("组合套件编号", "isusercode", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("组合套件全名", "isfullname", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("组合套件拼音码", "isnamepy", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("规格", "standard", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("型号", "type", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.PriceColumn("价格", "price", true, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("摘要", "iscomment", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("状态", "isstoptext", true, true, HorizontalAlignment.Left, 0));
            Form.BillGrid.AllowDistributing = false;
            // Every selection change in the upper grid reloads the lower grid through
            // DoBillGridSelectionChanged.
            Form.BillGrid.SelectionChanged += DoBillGridSelectionChanged;
            Form.BillGrid.ShowFooter = false;
        }

        void column_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Maps the raw value "1" to the stop label; any other value, including empty, shows
            // nothing.
            e.Text = (e.Text=="1")?"停用":string.Empty;
        }


        public void IniGoodsGridData()
        {
            Form.GoodsGrid.ConfigID = 1031;
            // The stock-location column is inserted only when SysData.TraDevVersion equals 4, so
            // column positions after it differ between versions.
            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            if (SysData.TraDevVersion == 4)
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false,false,false));
            }
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("单价", "price", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left, 0));
            // Export is turned off unless the operator holds the view right on permission 426.
            if (!LimitUtils.Limit(426, OperatorLimit.opView))
                Form.GoodsGrid.AllowExport = false;
            Form.GoodsGrid.AllowFilter = false;
            Form.GoodsGrid.AllowLocate = false;
        }

        public void LoadBrGridData()
        {
            // Reads the values that SetParamList stored from the query dialog. A blank label falls
            // back to "quick query" and a blank value falls back to "all".
            string wheresql = PageParams.GetValue("wheresql", "");
            Form.LabName.Text = PageParams.GetValue("conditem", "");
            Form.LabValue.Text = PageParams.GetValue("condcontent", "");
            if (Form.LabName.Text.Trim() == "")
            {
                Form.LabName.Text = "快速查询";
            }
            if (Form.LabValue.Text == "")
            {
                Form.LabValue.Text = "全部";
            }
            RefershBillGrid();
        }

        public void LoadGoodsGridData()
        {
            // When noload_down is 1, the lower grid is left as it is.
            if (PageParams.GetValue<int>("noload_down", 0) == 1)
            {
                return;
            }
            IHashObject row = Form.BillGrid.SelectedRowData;
            // With no selected row the id is empty, so the lower grid is queried with a blank
            // parent id.
            string istypeid = row == null ? "" : row.GetValue<string>("istypeid");
            PageParams["operatorid"] = UserInfo.UserID;
            PageParams["istypeid"] = istypeid;
            // The callback returns focus to the upper grid once the lower page has loaded.
            Form.GoodsGrid.Pager.RefreshPage(PageParams,()=>{Form.BillGrid.Focus();});
        }

        public void DoGoodsGridBeforeDataBind(object sender, EventArgs e)
        {
            // Resolves each lower-grid row's unit into the uname field shown by the unit column.
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name","uname");
        }
    	public void RefershBillGrid()
        {
            // The row index and page are captured before the refresh so both can be restored
            // afterwards. Example: row 3 on page 2 reloads page 2, reselects row 3, then loads
            // that row's items.
            int rowindex = Form.BillGrid.SelectedRowIndex;
            var pageindex = Form.BillGrid.Pager.PageIndex;
            Form.BillGrid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                LoadGoodsGridData();
            });
        }

        internal void DoBillGridSelectionChanged(object sender, EventArgs e)
        {
            // The lower grid is reloaded first. If isstop is 0 the button reads "stop", otherwise
            // "enable", so the button always offers the opposite of the current state.
            LoadGoodsGridData();
            IHashObject row = Form.BillGrid.SelectedRowData;
            if (row != null)
            {
                Form.bStop.Text = row.GetValue<int>("isstop", 0) == 0 ? "停用" : "启用";
            }
        }
        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }
        internal void DoBillGridRowDoubleClick(object sender, EventArgs e)
        {
            // Operators with the modify right get the editable dialog; everyone else gets the
            // read-only view.
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            else
            {
                if (LimitUtils.Limit(726, OperatorLimit.opModify))
                {
                    DoModify(sender, e);
                }
                else
                {
                    ViewRec();
                }
            }
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            // The Closed handler is attached after ExecuteModal returns. The log is written on
            // every close, but the list reloads only when the input action set isdatasave to 1.
            AppUtilsClient.CheckActiveThrowMessage();
            bool islimit = LimitUtils.Limit(726, OperatorLimit.opAdd, 1);
            IHashObject pageparams = new HashObject();
            pageparams["modalresult"] = -1;
            pageparams["bosstate"] = BillOpenState.New;

            GroupPtypeInputAction action = new GroupPtypeInputAction();
            action.listAction = this;
            action.PageParams = pageparams;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                BusinessComm.WriteLog(Form.Title, "新增清单", "");
                if (action.PageParams.GetValue<int>("isdatasave", 0) == 1)
                {
                    LoadBrGridData();
                }
            };
        }

        internal void DoModify(object sender, EventArgs e)
        {
            // Unlike add, a saved modify also invalidates and then refreshes the client-side ptype
            // cache entry for this id.
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            bool islimit = LimitUtils.Limit(726, OperatorLimit.opModify, 1);
            string typeid = data.GetValue<string>("istypeid","");
            IHashObject pageparams = new HashObject();
            pageparams["modalresult"] = -1;
            pageparams["bosstate"] = BillOpenState.Modify;
            pageparams["istypeid"] = typeid;

            GroupPtypeInputAction action = new GroupPtypeInputAction();
            action.listAction = this;
            action.PageParams = pageparams;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                BusinessComm.WriteLog(Form.Title, "修改", "");
                if (action.PageParams.GetValue<int>("isdatasave", 0) == 1)
                {
                    LoadBrGridData();
                    // Invalidation comes before UpdateCache so the refresh cannot reuse the stale
                    // entry.
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("ptype", typeid);
                    XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", typeid);
                }
            };
        }
        //单据查看
        public void ViewRec()
        {
            // Opens the same input action in View state, with no Closed handler, so nothing is
            // reloaded after viewing.
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string istypeid = data.GetValue<string>("istypeid","");
            IHashObject pageparams = new HashObject();
            pageparams["modalresult"] = -1;
            pageparams["bosstate"] = BillOpenState.View;
            pageparams["istypeid"] = istypeid;
            GroupPtypeInputAction action = new GroupPtypeInputAction();
            action.listAction = this;
            action.PageParams = pageparams;
            action.ExecuteModal();
        }
        internal void DoDelete(object sender, EventArgs e)
        {
            string amsg,afocus="";
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            bool islimit = LimitUtils.Limit(726, OperatorLimit.opModify, 1);
            // The confirm callback runs only after the user answers. On "yes" the service message
            // is shown if the delete fails, and the grid is refreshed whether or not the delete
            // succeeded.
            GraspMessageBox.Confirm("删除后不能恢复，确认删除吗？", (bool Ok) =>
            {
                if (!Ok)
                    return;
                string istypeid = data.GetValue<string>("istypeid","");
                if (!DealData(istypeid, afocus, out amsg))
                {
                    UIUtils.CheckError(true, amsg);
                }
                RefershBillGrid();
            });
        }

        public bool DealData(string istypeid, string afocus, out string amsg)
        {
            try
            {
                IHashObject args = new HashObject();
                args["operatorid"] = UserInfo.UserID;
                args["istypeid"] = istypeid;
                // The request sends retmsg and retfocus as blanks; the reply carries them back
                // under the @-prefixed keys read below.
                args["retmsg"] = "";
                args["retfocus"] = "";
                IHashObject result = Service.ItemSaleDel(args);
                int val = result.GetValue<int>("result", 0);
                if (val != 0)
                {
                    amsg = result.GetValue<string>("@retmsg", "");
                    afocus = result.GetValue<string>("@retfocus", "");
                    return false;
                }
                amsg = "";
                return true;
            }
            catch
            {
                amsg = "操作失败!";
                return false;
            }
        }

        internal void DoStop(object sender, EventArgs e)
        {
            string afocus = "";
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();
            // Flips the stop state. Example: isstop 1 sends 0, clears isstoptext and sets the
            // button to "stop"; isstop 0 sends 1.
            int istoped = data.GetValue<int>("isstop", 0) != 0 ? 0 : 1;
            string typeid = data.GetValue<string>("istypeid","");
            string amsg;
            if (!DealDataSTOP(typeid,istoped, afocus, out amsg))
            {
                UIUtils.CheckError(true, amsg);
            }
            // The selected row is patched in place rather than refetched, so the grid keeps its
            // page and position.
            data["isstop"] = istoped;
            data["isstoptext"] = istoped == 0 ? "" : "停用";
            Form.BillGrid.ModifySelectedRowData(data);
            Form.bStop.Text = istoped == 0 ? "停用" : "启用";
            BusinessComm.WriteLog(Form.Title, "停用/启用", "");
        }
        public bool DealDataSTOP(string istypeid, int iStop, string afocus, out string amsg)
        {
            try
            {
                IHashObject args = new HashObject();
                args["operatorid"] = UserInfo.UserID;
                args["istypeid"] = istypeid;
                args["isstop"] = iStop;
                args["retmsg"] = "";
                args["retfocus"] = "";
                IHashObject result = Service.ItemSaleStop(args);
                int val = result.GetValue<int>("result", 0);
                if (val != 0)
                {
                    amsg = result.GetValue<string>("@retmsg", "");
                    afocus = result.GetValue<string>("@retfocus", "");
                    return false;
                }
                amsg = "";
                return true;
            }
            catch
            {
                amsg = "操作失败!";
                return false;
            }
        }

        internal void DoQuery(object sender, EventArgs e)
        {
            // Setting openflag to 1 is what makes SetParamList open the selection dialog.
            PageParams["openflag"] = 1;
            SetParamList();
        }
        public void SetParamList()
        {
            // Opens the base-info selector in mode "IS". On Ok it copies the custom filter into
            // wheresql along with the label texts, then reloads the upper grid.
            if (PageParams.GetValue<int>("openflag") == 1)
            {
                BaseInfoSelectAction action = new BaseInfoSelectAction();
                action.PageParams["cmode"] = "IS";
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    PageParams["wheresql"] = action.PageParams.GetValue<string>("custom", "");
                    PageParams["conditem"] = action.Form.QueryConditions.Text;
                    PageParams["condcontent"] = action.Form.QueryInformation.Text;
                    LoadBrGridData();
                };
            }
        }
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helper = new HelpOcx();
            helper.UseHelpChm(Form.Title);
        }
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose rowfontcolor field is "T" are drawn in red; all others keep the default
            // colour.
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
            {
                return;
            }
            string val = row.GetValue<string>("rowfontcolor");
            if (val == "T")
            {
                e.TextColor = "red";
            }
        }

        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            BusinessComm.WriteLog(Form.Title, "关闭", "");
        }

        internal void DoF5(object sender, EventArgs e)
        {
            RefershBillGrid();
        }
        /// <summary>
        /// 表格弹出菜单
        /// </summary>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Menu entries are described as hash objects and turned into MenuItems in the loop. An
            // entry is skipped when CheckContainsMenuItem finds it already in the menu, and every
            // entry shares the GridPopopMenuClick handler.
            IList<IHashObject> menulist = new List<IHashObject>();
            menulist.Add(new HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" }
                , new object[] { "刷新数据", Shortcut.F5, true, true }));
            PopupMenu gridMenu = e.PopupMenu;
            for (int i = 0; i < menulist.Count; i++)
            {
                IHashObject newMenu = menulist[i];
                MenuItem defMenu = new MenuItem();
                defMenu.BeginGroup = newMenu.GetValue<bool>("begingroup");
                defMenu.Text = newMenu.GetValue<string>("text");
                defMenu.Shortcut = newMenu.GetValue<Shortcut>("shortcut");
                defMenu.IsEnabled = newMenu.GetValue<bool>("IsEnabled");
                defMenu.Click += GridPopopMenuClick;
                if (!ClientBillUtils.CheckContainsMenuItem(gridMenu, defMenu))
                {
                    gridMenu.Items.Add(defMenu);
                }
            }
            // Runs for both grids, because both subscribe this handler.
            ChangeCopy(e.TargetGrid, e.PopupMenu);
        }
        private void ChangeCopy(object sender, PopupMenu gridMenu)
        {
            // Moves the existing copy entry to the bottom of the menu.
            MenuItem copyItem = FindMenu(gridMenu, "复制");
            gridMenu.Items.Remove(copyItem);
            gridMenu.Items.Insert(gridMenu.Items.Count, copyItem);
            Column column = ((XWGrid)sender).SelectedColumn;
            // "Paste" is added only when a column is selected, it is not read-only and its
            // IsEnabled is false.
            if (column == null ||
                column.IsReadOnly || column.IsEnabled)
            {
                return;
            }
            var menu = new MenuItem() { Text = "粘贴" };
            menu.Click += (s, args) => pastemenuclick(sender, args);
            gridMenu.Items.Add(menu);
        }

        private void pastemenuclick(object sender, EventArgs e)
        {
            // Rechecks the same column condition at click time, because the selection may have
            // changed since the menu opened.
            var column = ((XWGrid)sender).SelectedColumn;
            var row = ((DataGrid)((XWGrid)sender)).SelectedRowData;
            if (column == null ||
                    column.IsReadOnly || column.IsEnabled)
            {
                return;
            }
            // Non-empty clipboard text is written into the column's data field; if the assignment
            // throws, the field is set to empty instead. The row is pushed back to the grid even
            // when the clipboard is empty.
            var text = Clipboard.GetText();
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    row[column.DataField] = text;
                }
                catch
                {
                    row[column.DataField] = string.Empty;
                }
            }
            ((DataGrid)((XWGrid)sender)).ModifySelectedRowData(row);
        }
        /// <summary>
        /// Searches top-level items first, then each item's children through the ItemCollection
        /// overload. That overload checks only direct children, so the search goes two levels deep
        /// and returns null when nothing matches.
        /// </summary>
        private MenuItem FindMenu(PopupMenu menus, string menutext)
        {
            foreach (MenuItem mi in menus.Items)
            {
                if (mi.Text == menutext)
                {
                    return mi;
                }
                if (mi.Items.Count > 0)
                {
                    MenuItem t = FindMenu(mi.Items, menutext);
                    if (t != null)
                    {
                        return t;
                    }
                }
            }
            return null;
        }
        private MenuItem FindMenu(ItemCollection menus, string menutext)
        {
            foreach (MenuItem mi in menus)
            {
                if (mi.Text == menutext)
                {
                    return mi;
                }
            }
            return null;
        }
        /// <summary>
        /// 表格菜单事件
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
              // Dispatches on the item text, so the case label must match the text used when the
              // item was built in DoPopopMenuLoaded.
              MenuItem menu = sender as MenuItem;
              switch (menu.Text)
              {
                  case "刷新数据": RefershBillGrid(); break;
              }
        }
    }
}
