/*
 * Drives a stock-by-location report page: a grid of products with a quantity and reference-amount
 * total column, shown either as a product-class tree (groupmode "N") or as a flat list (groupmode
 * "L"). Button and grid handlers open modal dialogs, copy the user's choices into PageParams and
 * the page's own price, unit and group fields, then reload the grid through LoadBrGridData or
 * Pager.RefreshPage. On each bind, DoBeforeBind masks amount columns, relabels the form and sets
 * the back button to match the current mode and tree level. InitPage must run first, because it
 * creates the named controls that later handlers look up with FindControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Other;
using CarpaServer.Common.Proxy;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page whose data comes from StockLocationDistServiceProxy; the grid, pager and
    /// PageParams are held by the ReportPage base and shared by every handler below.
    /// </summary>
    public class StockLocationDist : ReportPage<StockLocationDistServiceProxy>
    {
        #region 属性
        /// <summary>
        /// Current price mode; the values 1 to 6 match the labels in ChangeForm and the results of
        /// GetPubPriceByLimit, and 0 means no price mode is set.
        /// </summary>
        public int nPubPrice { get; set; }
        /// <summary>
        /// Unit mode kept as text: "0", "1" or "2" select the unit column in DoBtypeChoose and
        /// DoAfterReset. DoBtypeChoose parses it with int.Parse, so it must hold a number before
        /// that button is used.
        /// </summary>
        public string NunitType { get; set; }
        /// <summary>
        /// Query group id sent to the server as "groupid"; DoConditionQuery resets it to "0", and
        /// DoMyQuery sets it to the chosen group.
        /// </summary>
        public string NewGroupID { get; set; }
        /// <summary>
        /// True only when PageParams "groupmode" is "L"; a missing value defaults to "N", so the
        /// page starts in tree mode.
        /// </summary>
        private bool IsList
        {
            get { return PageParams.GetValue<string>("groupmode", "N") == "L"; }
        }
        /// <summary>
        /// Holds the parent id most recently passed to LoadBrGridData.
        /// </summary>
        public string fParid = "";
        /// <summary>
        /// Chooses the grid configuration by mode, so the list and tree layouts keep separate
        /// column setups; it reads IsList, so groupmode must already be in PageParams.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.MainForm.Grid.ConfigID = IsList ? 1512 : 1511;
        }

        public override int Limit()
        {
            int nValue = 0;
            nValue = 551;
            return nValue;
        }

        /// <summary>
        /// Initialize runs first so that the grid's ConfigID matches the current mode before the
        /// columns are built. The "合计" header groups two children, "qty" and "total"; DoChartShow
        /// relies on the short length of these names to leave them out of the chart.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();
            var columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "", "ptypeid", true, true,"*@#$%8", false));
            var totalColumns = new Column() { Caption = "合计", ColumnName = "Customer" };
            var qtyColumn = HHColumn.QtyColumn("数量", "qty", true, true);
            var totalColumn = HHColumn.TotalColumn("参考金额", "total", true, true);
            totalColumns.Children.Add(qtyColumn);
            totalColumns.Children.Add(totalColumn);
            columns.Add(totalColumns);
            return columns;
        }
        /// <summary>
        /// 载入
        /// </summary>
        /// <param name="atypeid">子节点多部门编码</param>
        public void LoadBrGridData(string atypeid = "", string controlName = "")
        {
            fParid = atypeid;
            PageParams["parid"] = atypeid;
            PageParams["custom2"] = PageParams.GetValue<string>("groupmode");
            PageParams["custom3"] = nPubPrice;
            PageParams["ordid"] = NunitType;
            PageParams["groupid"] = NewGroupID;
            // The row index and page are read before the refresh, so the user stays on the same
            // page and row after the reload.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int oldpage = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.MainForm.PageParams, oldpage, () =>
                  {
                      ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                      // A non-empty controlName gives focus back to that control once the data is
                      // loaded; the Filter dropdown passes its own name so that focus returns to
                      // it after it triggers a reload.
                      if (controlName != string.Empty)
                      {
                          this.MainForm.FindControl<DropDownEdit>(controlName).Focus();
                      }
                  });
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// Builds a chart of the selected row's per-location figures: one series of quantities and,
        /// when permission 403 is granted, one series of amounts.
        /// </summary>
        internal void DoChartShow(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (!CarpaClient.Common.LimitUtils.Limit(316, OperatorLimit.Query, 1)) return;
            ChartShowAction action = new ChartShowAction();
            action.Title = "图形对比";
            action.Form.LabTitle.IsVisible = false;
            IList source = new ArrayList();

            var qtyData = new HashObject();
            qtyData["title"] = "数量";
            foreach (string item in data.Keys)
            {
                // Per-location keys hold a location id after their first four characters: a key
                // such as "qty_00003" gives "00003", which is then resolved to a location name.
                // Keys containing "合计" are skipped, and the length test skips the plain "qty"
                // total column.
                if (item.Contains("qty") && !item.Contains("合计") && item.Length > 4)
                {
                    var ktypename = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", item.Substring(4, item.Length - 4), "slfullname").ToString();
                    qtyData[ktypename] = FormatData.FormatQty(data.GetValue<decimal>(item));
                }
            }
            source.Add(qtyData);

            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.Query, 0))
            {
                var totalData = new HashObject();
                totalData["title"] = "金额";
                foreach (string item in data.Keys)
                {
                    // Same scheme as for quantities, but the first six characters are dropped, so
                    // "total_00003" gives "00003". The length test of more than six leaves out the
                    // summary "total" column.
                    if (item.Contains("total") && !item.Contains("合计") && item.Length > 6)
                    {
                        var ktypename = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", item.Substring(6, item.Length - 6), "slfullname").ToString();
                        totalData[ktypename] = FormatData.FormatTotal(data.GetValue<decimal>(item));
                    }
                }
                source.Add(totalData);
            }
            action.ChartDataSource = source;
            action.ExecuteModal();
        }
        /// <summary>
        /// Opens the detail ledger in three steps: pick a storage location inside the current
        /// warehouse, then fill an input dialog, then open TfrmBookBasedetail for the selected
        /// product. Each later step runs only from the previous dialog's Ok handler.
        /// </summary>
        internal void DoShowDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1, 0)) return;
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.Query, 1)) return;
            var action = new TcBasePageAction();
            GraspXWSelectorEdit ktype2 = new GraspXWSelectorEdit();
            ktype2.TypeName = "sltype";
            // The selector is cloned before its warehouse id is set, so the shared registered
            // selector is left unchanged.
            SelectorMode selector = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
            selector.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            ktype2.Mode = selector;
            action.Form.Tag = ktype2;
            action.PageParams["basetype"] = "sl";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "slalltypemode";
            action.PageParams["displaystop"] = 1;
            action.PageParams["sltypeid"] = string.Empty;
            action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "");
            action.Form.Ok += (sender1, e1) =>
            {
                 var from = action.Form.Action as TcBasePageAction;
                 IHashObjectList list = from.ReturnRowDataList;
                 string ktypeId = PageParams.GetValue<string>("ktypeid", "");
                 // Only the first returned row is used, so only one location is passed on even if
                 // several were picked.
                 string sltypeId = list[0].GetValue<string>("sltypeid", "").ToString();
                 var inputAction = new InputBasePageAction();
                 var inputMode = new InputMode();
                 inputMode.DataMode = InputDataMode.KSLMode;
                 inputMode.Lable.Add(InputUnit.btype);
                 inputAction.PageParams["mode"] = inputMode;
                 inputAction.Form.Ok += (sender2, e2) =>
                 {
                     // The grid row is read again when the second dialog closes, so the product is
                     // whatever row is selected at that moment.
                     IHashObject row = MainForm.Grid.SelectedRowData;
                     IHashObject tempData = new HashObject();
                     // The dialog's own result is copied first and the fixed keys are written
                     // after it, so any key with the same name ends up with the value set here.
                     inputAction.result.CopyTo(tempData);
                     tempData["mode"] = "KSL";
                     tempData["typeMode"] = TypeMode.KSLMode;
                     tempData["atypeid"] = "0000100001";
                     tempData["vchtype"] = 0;
                     tempData["ptypeid"] = row.GetValue<string>("ptypeid");
                     // Ids not chosen in this flow are set to "00000", the same value used
                     // elsewhere on this page as the root or "none" id.
                     tempData["etypeid"] = "00000";
                     tempData["ktypeid"] = ktypeId;
                     tempData["sltypeid"] = sltypeId;
                     tempData["dtypeid"] = "00000";
                     tempData["ztypeid"] = "00000";
                     tempData["ktypeid2"] = "00000";
                     tempData["period"] = SysData.Period;
                     tempData["operator"] = UserInfo.UserID;
                     tempData["btypeid"] = "00000";
                     TfrmBookBasedetail frm = new TfrmBookBasedetail();
                     tempData.CopyTo(frm.PageParams);
                     frm.ExecuteMDI();
                 };
                 inputAction.ExecuteModal();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Lets the user change the price mode. The error check stops the action when
        /// SysConUserPrice is on and no price mode is set. The current mode is passed in as both
        /// PriceValue and oldprice.
        /// </summary>
        internal void DoPriceType(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysCon.SysConUserPrice && nPubPrice == 0, "没有相应的价格字段权限！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1, 0)) return;
            var UnitQtyAction = new UnitQtyModeAction();
            UnitQtyAction.PageParams["cmode"] = "D";
            UnitQtyAction.PageParams["Deal_TYPE"] = "DEAL_GoodsStockDist";
            UnitQtyAction.PageParams["PriceValue"] = nPubPrice;
            UnitQtyAction.PageParams["oldprice"] = nPubPrice;
            UnitQtyAction.PageParams["islocation"] = 1;
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                // PriceValue is read back from the dialog's PageParams and becomes the new mode.
                // oldprice is updated even when the value is unchanged.
                int Nvalue = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                PageParams["oldprice"] = Nvalue;
                // The grid reloads only when the mode changed. It is forced back to tree mode
                // ("N") and reloads at the current parid.
                if (nPubPrice != Nvalue)
                {
                    PageParams["groupmode"] = "N";
                    nPubPrice = Nvalue;
                    LoadBrGridData(PageParams.GetValue<string>("parid"));
                }
            };
        }
        /// <summary>
        /// 单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBtypeChoose(object sender, EventArgs e)
        {
            var UnitQtyAction = new UnitQtyModeAction();
            UnitQtyAction.PageParams["cmode"] = "U2"; //全部只显示单位列表
            UnitQtyAction.PageParams["PriceValue"] = int.Parse(NunitType);
            UnitQtyAction.PageParams["oldprice"] = int.Parse(NunitType) + 1;
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                int Nvalue = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                PageParams["oldprice"] = Nvalue + 1;
                NunitType = Nvalue.ToString();
                // columnName holds the unit column's current data field, so FindColumn can locate
                // the column after earlier switches. Each case then renames the column, rebinds it
                // and stores the new field name for the next switch.
                Column column = this.MainForm.Grid.FindColumn(columnName);
                column.AllowHide = false;
                switch (NunitType)
                {
                    case "0":
                        column.Caption = "基本单位";
                        column.DataField = "ptypeid_unit1";
                        columnName = "ptypeid_unit1";
                        (this.MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
                        break;
                    case "1":
                        column.Caption = "辅助单位1";
                        column.DataField = "uassname1";
                        columnName = "uassname1";
                        (this.MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "unit1,unit2";
                        break;
                    case "2":
                        column.Caption = "辅助单位2";
                        column.DataField = "uassname2";
                        columnName = "uassname2";
                        (this.MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "unit1,unit2";
                        break;
                    // Any other value leaves the column as it was, but the grid still reloads.
                    default:
                        break;
                }
                LoadBrGridData(PageParams.GetValue<string>("parid"));
            };
        }

        /// <summary>
        /// Asks for a warehouse through a one-warehouse selector with "usesl" set to "1". The
        /// choice replaces the query conditions, and the grid reloads from the top.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputBasePageAction();
            var mode = new InputMode();
            action.Form.Ktype.ModeName = "konestop";
            action.Form.Ktype.Mode = GraspSelectorManager.FindSelector(action.Form.Ktype.TypeName, action.Form.Ktype.ModeName);
            action.Form.Ktype.Mode.Param["usesl"] ="1";
            mode.Units.Add(InputUnit.ktype);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                var item = action.result;
                // A blank warehouse or "00000" is rejected, so every later query has a concrete
                // warehouse id.
                UIUtils.CheckError(item.GetValue<string>("ktypeid") == "" || item.GetValue<string>("ktypeid") == "00000", "必须填入仓库全名！");
                // The dialog result is copied into PageParams, then parid and groupid are cleared.
                // This order makes the refresh start at the tree root with no saved group,
                // whatever the dialog returned.
                item.CopyTo(PageParams);
                PageParams["parid"] = "";
                NewGroupID = "0";
                PageParams["groupid"] = NewGroupID;
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int oldpage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(PageParams, oldpage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Switches to list mode for the selected row. List style 0 lists everything (ptypeid
        /// "00000"), and style 1 lists only the selected product class.
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1, 0)) return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            var action = new GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int nvalue = action.Form.ListStyle.SelectedIndex;
                // Style 1 needs a row with child items (sonnum greater than 0); for a leaf row the
                // dialog is closed and the error check is raised.
                if (data.GetValue<int>("sonnum") <= 0 && nvalue == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                PageParams["groupmode"] = "L";
                PageParams["ptypeid"] = nvalue == 0 ? "00000" : data.GetValue<string>("ptypeid");
                PageParams["oldprice"] = nPubPrice;
                // The chosen ptypeid is also used as the parid for the reload.
                LoadBrGridData(PageParams.GetValue<string>("ptypeid"));
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 我的查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoMyQuery(object sender, EventArgs e)
        {
            // Opens the saved-query chooser limited to the current warehouse. The Ok handler is
            // attached before GroupShow so that it is in place when the chooser closes.
            var queryAction = new CarpaClient.Report.ReportPage.MyQueryAction();
            queryAction.zsKtypeid = PageParams.GetValue<string>("ktypeid", "");
            queryAction.Form.Ok += (sender2, e2) =>
            {
                // Reloads only when reflag is 0. An empty group id becomes "0", and LoadBrGridData
                // with no argument clears parid, so the reload starts at the root.
                if (queryAction.reflag == 0)
                {
                    queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
                    NewGroupID = queryAction.szGroupId;
                    LoadBrGridData();
                }
            };
            string szHtml = string.Empty;
            queryAction.GroupShow(ref szHtml, false, "H", 1);
        }
        #endregion
        #region 事件
        /// <summary>
        /// A double-click opens the detail ledger only for a leaf row (sonnum 0); rows with
        /// children are left to the grid's own handling wired in InitPage.
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1, 0)) return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (data.GetValue<int>("sonnum") == 0)
                DoShowDetail(sender, e);
        }
        /// <summary>
        /// 加载完毕后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Once the grid is loaded, the base-unit column, if present, is made impossible to
            // hide, and the grid menu is set up for the current mode.
            var column = this.MainForm.Grid.FindColumn("ptypeid_unit1");
            if (column != null)
            {
                column.AllowHide = false;
            }
            ReportCommon.SetFBBGridMenuFFH(this.MainForm.Grid, IsList, false);
        }

        /// <summary>
        /// 绑定前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            ReportCommon.SetReportMode(this.MainForm.Grid, 0);
            CheckLimit();
            ChangeForm();
            MainAction.isTree = !IsList;
            IsShowBack();
            MainForm.FindControl<TextLabel>("KtypeLable").Text = PageParams.GetValue<string>("kfullname", "全部仓库");
            // The chart button is enabled only when permission 316 is granted. DoChartShow checks
            // the same permission again when clicked.
            MainForm.FindControl<GraspButton>("ChartShow").IsEnabled = CarpaClient.Common.LimitUtils.Limit(316, OperatorLimit.Query, 0);
        }

        /// <summary>
        /// 保存设置后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterReset(object sender, EventArgs e)
        {
            switch (NunitType)
            {
                case "0":
                    this.MainForm.Grid.FindColumn(columnName).Caption = "基本单位";
                    this.MainForm.Grid.FindColumn(columnName).DataField = "ptypeid_unit1";
                    columnName = "ptypeid_unit1";
                    break;
                case "1":
                    this.MainForm.Grid.FindColumn(columnName).Caption = "辅组单位1";
                    this.MainForm.Grid.FindColumn(columnName).DataField = "uassname1";
                    columnName = "uassname1";
                    break;
                case "2":
                    this.MainForm.Grid.FindColumn(columnName).Caption = "辅组单位2";
                    this.MainForm.Grid.FindColumn(columnName).DataField = "uassname2";
                    columnName = "uassname2";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Data field of the unit column as it is currently bound; it starts at the base unit and
        /// is updated by DoBtypeChoose and DoAfterReset.
        /// </summary>
        private string columnName = "ptypeid_unit1";

        #endregion
        #region 辅助函数
        /// <summary>
        /// In list mode the close button always reads "返回". In tree mode it reads "返回" only below
        /// the root, that is, when parid is neither empty nor "00000". GetGoBack uses this text to
        /// decide between going back and closing.
        /// </summary>
        public void IsShowBack()
        {
            if (IsList)
            {
                MainForm.Close.Text = "返回(C)";
                return;
            }
            string parid = MainForm.PageParams.GetValue<string>(MainForm.Grid.ParentIdParam, "00000");
            bool goBackEable =(parid != "" && parid != "00000");
            MainForm.Close.Text = goBackEable ? "返回(C)" : "关闭(C)";
        }
        /// <summary>
        /// When permission 403 is granted, nothing is changed. Otherwise the data fields of every
        /// column whose caption contains "金额" are collected and passed to one of two ReportCommon
        /// masking calls.
        /// </summary>
        private void CheckLimit()
        {
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.Query, 0))
                return;
            IList<string> nameColumns = new List<string>();
            foreach (var column in this.MainForm.Grid.Columns)
            {
                if (column.Caption != null && column.Caption.Contains("金额"))
                    nameColumns.Add(column.DataField);
            }
            // Price modes 1 and 6, labelled in ChangeForm as reference cost price and latest
            // discounted purchase price, use ReplaceToMack; all other modes use ReplaceMack.
            if (nPubPrice == 1 ||nPubPrice == 6)
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, nameColumns);
            }
            else
            {
                ReportCommon.ReplaceMack(MainForm.Grid, nameColumns);
            }
        }
        /// <summary>
        /// 界面布局
        /// </summary>
        public void ChangeForm()
        {
            //界面布局
            MainForm.Title = IsList ? "货位状况分布列表" : "货位状况分布";
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PageTitle.Text = Form.Title;
            MainForm.FindControl<GraspButton>("ShowList").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("PriceType").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("MyQuery").IsVisible = !IsList;
            MainForm.FindControl<DropDownEdit>("Filter").IsVisible = !IsList;
            var label = MainForm.FindControl<TextLabel>("PriceLable");
            // Price mode 0, or any value outside 1 to 6, leaves the price label text as it was.
            switch (nPubPrice)
            {
                case 1:
                    label.Text = "参考成本价";
                    break;
                case 2:
                    label.Text = "预设售价1";
                    break;
                case 3:
                    label.Text = "预设售价2";
                    break;
                case 4:
                    label.Text = "预设售价3";
                    break;
                case 5:
                    label.Text = "零售价";
                    break;
                case 6:
                    label.Text = "最近折后进价";
                    break;
            }
        }
        #endregion
        #region 页面初始化
        /// <summary>
        /// Builds the page once: info labels, the filter dropdown, the bottom buttons and the
        /// grid's tree settings, then it wires the grid events. Controls get fixed names here
        /// because other handlers find them by those names.
        /// </summary>
        protected override void InitPage()
        {
            //核心部分
            MainForm.Title = IsList ? "货位状况分布列表" : "货位状况分布";
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            //布局
            var ktypeLable = new TextLabel();
            ktypeLable.Label = "仓库全名:";
            ktypeLable.Width = 150;
            ktypeLable.Name = "KtypeLable";
            MainForm.Controls.Add(ktypeLable);
            MainForm.SecondLeft.Items.Add(ktypeLable);
            var priceLable = new TextLabel();
            priceLable.Label = "价格方式:";
            priceLable.Width = 150;
            priceLable.Name = "PriceLable";
            MainForm.Controls.Add(priceLable);
            MainForm.SecondLeft.Items.Add(priceLable);
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            // The filter stores the item's SelectedIndex, not its Value, in PageParams, so index 0
            // ("显示全部") is sent as 0. The reload then keeps the current parent by passing an empty
            // parid.
            filter.Change += (serder, e) =>
            {
                 PageParams["filter"] = filter.SelectedIndex;
                 LoadBrGridData(string.Empty, "Filter");
            } ;
            ListItem item1 = new ListItem();
            item1.Text = "显示全部";
            item1.Value = 1;
            filter.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "显示不为0";
            item2.Value = 0;
            filter.Items.Add(item2);
            MainForm.Controls.Add(filter);
            MainForm.SecongRight.Items.Add(filter);
            //按纽区域
            GraspButton buttonChartShow = new GraspButton();
            buttonChartShow.Text = "图形对比";
            buttonChartShow.Name = "ChartShow";
            buttonChartShow.Click += new EventHandler(DoChartShow);
            MainForm.Controls.Add(buttonChartShow);
            MainForm.BottomFirst.Items.Add(buttonChartShow);
            MainForm.BottomFirst.Width = UIUtils.ApplicationHostSize.Width - 30;
            MainForm.BottomFirst.ShowBorder = true;
            GraspButton buttonConditionQuery = new GraspButton();
            buttonConditionQuery.Text = "查询条件";
            buttonConditionQuery.Name = "ConditionQuery";
            buttonConditionQuery.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(buttonConditionQuery);
            MainForm.BottomLeft.Items.Add(buttonConditionQuery);
            GraspButton buttonShowList = new GraspButton();
            buttonShowList.Text = "列表";
            buttonShowList.Name = "ShowList";
            buttonShowList.Click += new EventHandler(DoShowList);
            MainForm.Controls.Add(buttonShowList);
            MainForm.BottomLeft.Items.Add(buttonShowList);
            GraspButton buttonShowDetail = new GraspButton();
            buttonShowDetail.Text = "明细账本";
            buttonShowDetail.Name = "ShowDetail";
            buttonShowDetail.Click += new EventHandler(DoShowDetail);
            MainForm.Controls.Add(buttonShowDetail);
            MainForm.BottomLeft.Items.Add(buttonShowDetail);
            GraspButton buttonPriceType = new GraspButton();
            buttonPriceType.Text = "价格方式";
            buttonPriceType.Name = "PriceType";
            buttonPriceType.Click += new EventHandler(DoPriceType);
            MainForm.Controls.Add(buttonPriceType);
            MainForm.BottomLeft.Items.Add(buttonPriceType);
            GraspButton buttonBtypeChoose = new GraspButton();
            buttonBtypeChoose.Text = "单位选择";
            buttonBtypeChoose.Name = "BtypeChoose";
            buttonBtypeChoose.Click += new EventHandler(DoBtypeChoose);
            MainForm.Controls.Add(buttonBtypeChoose);
            MainForm.BottomLeft.Items.Add(buttonBtypeChoose);
            //我的查询
            GraspButton buttonMyQuery = new GraspButton();
            buttonMyQuery.Text = "我的查询";
            buttonMyQuery.Name = "MyQuery";
            buttonMyQuery.Click += new EventHandler(DoMyQuery);
            MainForm.Controls.Add(buttonMyQuery);
            MainForm.BottomLeft.Items.Add(buttonMyQuery);
            // Sets "parid" as the tree's parent parameter and "ptypeid" as the row id. GetGoBack
            // and IsShowBack read these to move up one level.
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            MainForm.BaseInfoTreeView.TypeName = "ptype";
            // The close-button handler is attached here, once, so every later click shares its
            // logic.
            GetGoBack();
            MainForm.Grid.PagerShowAll = true; 
            CarpaClient.Common.ReportCommon.GetRowDoubleClickId(MainForm);   
            CarpaClient.Common.ReportCommon.GetTreeClickId(MainForm); 
            //事件
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            MainForm.Grid.AfterReset += new EventHandler(DoAfterReset);
        }

        /// <summary>
        /// 获取返回键操作
        /// </summary>
        public void GetGoBack()
        {
            MainForm.Close.Click += (serder1, e1) =>
             {
                 if (!MainForm.Close.Text.Contains("关闭"))
                 {
                     if (IsList)
                     {
                         PageParams["groupmode"] = "N";
                         LoadBrGridData();
                     }
                     else
                     {
                          string parid = PageParams.GetValue<string>(MainForm.Grid.ParentIdParam);
                         // Tree ids grow by five characters per level, so the parent is found by
                         // dropping the last five: "0000100002" becomes "00001". An id of five
                         // characters or fewer goes to the root, "00000".
                         PageParams[MainForm.Grid.ParentIdParam] = parid.Length > 5 ? parid.Substring(0, parid.Length - 5) : "00000";
                         MainForm.Grid.Pager.Refresh(PageParams, () =>
                         {
                             // After the refresh the rows are scanned for the id of the level just
                             // left. The grid's Typeid is used when set, otherwise TypeIdField. If
                             // no row matches, the first row is selected; if there are no rows,
                             // the selection is left as it was.
                             int setIndex = 0;
                             var dataSource = MainForm.Grid.DataSource;
                             if (dataSource == null || dataSource.Count == 0)
                                 return;
                             for (int dataIndex = 0; dataIndex < dataSource.Count; dataIndex++)
                             {
                                 var row = (IHashObject)dataSource[dataIndex];
                                 var typeid = string.IsNullOrEmpty(MainForm.Grid.Typeid) ? MainForm.Grid.TypeIdField : MainForm.Grid.Typeid;
                                 var rowData = row.GetValue<string>(typeid);
                                 if (rowData == parid)
                                 {
                                     setIndex = dataIndex;
                                     break;
                                 }
                             }
                             MainForm.Grid.SelectedRowIndex = setIndex;
                         });
                     }
                 }
             };
        }
        #endregion
        #region 辅助函数
        /// <summary>
        /// 根据用户权限获得单价权限
        /// </summary>
        /// <returns></returns>
        public int GetPubPriceByLimit()
        {
            var datas = base.Service.GetUserPriceLimitData(UserInfo.UserID);
            bool MvalueBool = SysCon.SysConUserPrice;
            int Nlimit = 0;
            if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0014", MvalueBool))
            {
                Nlimit = 1;
            }
            else if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0002", MvalueBool))
            {
                Nlimit = 2;
            }
            else if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0003", MvalueBool))
            {
                Nlimit = 3;
            }
            else if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0004", MvalueBool))
            {
                Nlimit = 4;
            }
            else if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0001", MvalueBool))
            {
                Nlimit = 5;
            }
            else if (FunAppc.GetUserPriceLimit(datas, UserInfo.UserID, "0102", MvalueBool))
            {
                Nlimit = 6;
            }
            return Nlimit;
        }
        #endregion
    }
}
