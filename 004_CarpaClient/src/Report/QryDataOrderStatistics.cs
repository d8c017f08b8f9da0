/*
 * Drives an order statistics report page whose columns, titles and drill-downs depend on three
 * page parameters: vchtype 7 selects the buy side and any other value the sale side, flag 1
 * selects the flat list view, and mode picks grouping by product (TP/DP), by unit (TB/DB) or by
 * handler (TE). InitPage sets the titles and, on first load, builds the header labels, filter
 * drop-down and buttons and hooks the grid events. AppendGridColumns reruns Initialize to choose
 * the grid config and then builds columns through GetColumns. Before each bind the labels are
 * filled and amount columns may be masked. The filter, condition and unit dialogs write into
 * PageParams and refresh the grid at its current page, while drill-downs open a new instance of
 * this page in list view with copied parameters.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using System.Windows;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;
using Galbenia.Windows.Common;
using CarpaClient;
using System.Windows.Controls;

namespace CarpaClient.Report
{
    /// <summary>
    /// Summary pages (flag not 1) act as trees and can drill into list pages of the same class;
    /// list pages drop the filter, condition and details controls and ignore double clicks.
    /// </summary>
    public class QryDataOrderStatistics : ReportPage<QryDataOrderStatisticsServiceProxy>
    {
        /// <summary>
        /// Starts true; only DoConditionQuery sets it false, after which InitPage stops creating
        /// controls and hooking grid events and calls OnApplyTemplate instead.
        /// </summary>
        bool IsFirstLoad = true;

        /// <summary>
        /// True only when vchtype is exactly 7; every other value is handled as the sale side.
        /// </summary>
        private bool IsBuy
        {
            get
            {
                return PageParams.GetValue<int>("vchtype") == 7;
            }
        }
        /// <summary>
        /// flag defaults to 0, so a page opened without it is a summary page; IniList sets it to 1
        /// for drill-down pages.
        /// </summary>
        private bool IsList
        {
            get
            {
                return PageParams.GetValue<int>("flag", 0) == 1;
            }
        }

        /// <summary>
        /// Read from PageParams on every access rather than cached; a value outside the five known
        /// codes matches no case below and leaves config, columns and titles untouched.
        /// </summary>
        private string mode
        {
            get
            {
                return PageParams.GetValue<string>("mode");
            }
        }
        /// <summary>
        /// Unit choice kept as a numeric string: reset to "0" in Initialize, reloaded from the
        /// ordid parameter after a condition query, and parsed with int.Parse in DoBtypeChoose, so
        /// it must stay an integer string or that parse throws.
        /// </summary>
        public string NunitType
        {
            set;
            get;
        }

        public override void Initialize()
        {
            base.Initialize();
            NunitType = "0";
            // Summary pages are shown as a tree and list pages flat.
            MainAction.isTree = IsList ? false : true;

            // Each mode pairs with a grid config chosen by buy/sale and summary/list, e.g. a sale
            // list in TB mode uses 389. TE has no list variant, so only IsBuy matters there.
            switch (mode)
            {
                case "TP":
                case "DP":
                    MainForm.Grid.ConfigID = IsBuy ? (IsList ? 855 : 214) : (IsList ? 387 : 243);
                    break;
                case "TB":
                case "DB":
                   MainForm.Grid.ConfigID = IsBuy ? (IsList ? 856 : 215) : (IsList ? 389 : 244);
                    break;
                case "TE":
                   MainForm.Grid.ConfigID = IsBuy ? 216 : 245;
                    break;
            }
        }

        /// <summary>
        /// Returns 213 on the buy side and 242 otherwise; the value does not depend on mode or
        /// view.
        /// </summary>
        public override int Limit()
        {
            int limit = 0;
            limit = IsBuy ? 213 : 242;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs again here so ConfigID matches the current mode and flags before the
            // old data and columns are dropped and rebuilt.
            Initialize();
            MainForm.Grid.DataSource = null;
            MainForm.Grid.Columns.Clear();
            return GetColumns(false);
        }


        /// <summary>
        /// Builds a fresh column list for the current mode; a mode outside the three groups yields
        /// an empty list.
        /// </summary>
        public IList<Column> GetColumns(bool dynamic = false)
        {
            IList<Column> list = new List<Column>();

            switch (mode)
            {
                case "TP":
                case "DP":
                    // Product rows lead with the product column; list pages add the unit column
                    // and the order and arrival dates.
                    list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    if (IsList)
                    {
                        list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                        list.Add(HHColumn.DateColumn("订货日期", "date", true, true));
                        list.Add(HHColumn.DateColumn("到货日期", "todate", true, true)); 
                    }
                    list.Add(HHColumn.TextColumn("计量单位", "unit1", true, true, HorizontalAlignment.Left));
                    // Price is computed per row as total1/qty1, e.g. an order amount of 120 over 8
                    // units shows 15; the header reads as purchase price on the buy side and
                    // selling price otherwise.
                    list.Add(HHColumn.ExpressionNumberColumn(IsBuy ? "订货进价" : "订货售价", "qtyin", "total1/qty1", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                    list.Add(HHColumn.QtyColumn("订货数量", "qty1", true, true));
                    // Secondary-unit quantity columns are added only when SysData.TraDevVersion is
                    // 1, here and for the completed and unfinished quantities below.
                    if (SysData.TraDevVersion == 1)
                    {
                        list.Add(HHColumn.QtyColumn("订货副单位数量", "sideqty", true, true));
                    }
                    list.Add(HHColumn.QtyColumn("补订数量", "qty4", true, true));
                    list.Add(HHColumn.QtyColumn("完成数量", "qty2", true, true));
                    if (SysData.TraDevVersion == 1)
                    {
                        list.Add(HHColumn.QtyColumn("完成副单位数量", "sideqty2", true, true));
                    }
                    list.Add(HHColumn.QtyColumn("强制完成数量", "qty3", true, true));
                    list.Add(HHColumn.QtyColumn("未完成数量", "qty5", true, true));
                    if (SysData.TraDevVersion == 1)
                    {
                        list.Add(HHColumn.QtyColumn("未完成副单位数量", "sideqty5", true, true));
                    }
                    list.Add(HHColumn.TotalColumn("订货金额", "total1", true, true));
                    list.Add(HHColumn.TotalColumn("补订货金额", "total4", true, true));
                    list.Add(HHColumn.TotalColumn("完成金额", "total2", true, true));
                    list.Add(HHColumn.TotalColumn("强制完成金额", "total3", true, true));
                    list.Add(HHColumn.TotalColumn("未完成金额", "total5", true, true));
                    list.Add(HHColumn.QtyColumn("赠品数量", "presentqty", true, true));
                    break;
                case "TB":
                case "DB":
                    // Unit mode shows amounts only, no quantities; list pages add the product
                    // column and both dates.
                    list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    if (IsList)
                    {
                        list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                        list.Add(HHColumn.DateColumn("订货日期", "date", true, true));
                        list.Add(HHColumn.DateColumn("到货日期", "todate", true, true));
                    }
                    list.Add(HHColumn.TotalColumn("订货金额", "total1", true, true));
                    list.Add(HHColumn.TotalColumn("补订货金额", "total4", true, true));
                    list.Add(HHColumn.TotalColumn("完成金额", "total2", true, true));
                    list.Add(HHColumn.TotalColumn("强制完成金额", "total3", true, true));
                    list.Add(HHColumn.TotalColumn("未完成金额", "total5", true, true));
                    // The deposit column appears only on summary pages, labelled as paid deposit
                    // on the buy side and received deposit on the sale side.
                    if (IsList == false)
                        list.Add(HHColumn.TotalColumn(IsBuy ? "付订金" : "收订金", "djTotal", true, true));
                    break;
                case "TE":
                    // Handler mode has no list-specific columns, matching Initialize, which gives
                    // TE no list config.
                    list.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    list.Add(HHColumn.TotalColumn("订货金额", "total1", true, true));
                    list.Add(HHColumn.TotalColumn("补订货金额", "total4", true, true));
                    list.Add(HHColumn.TotalColumn("完成金额", "total2", true, true));
                    list.Add(HHColumn.TotalColumn("强制完成金额", "total3", true, true));
                    list.Add(HHColumn.TotalColumn("未完成金额", "total5", true, true));
                    if (IsList == false)
                        list.Add(HHColumn.TotalColumn(IsBuy ? "付订金" : "收订金", "djTotal", true, true));
                    break;
            }



            return list;
        }

        #region form事件
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Labels are refreshed and amounts masked before every bind, so each refresh reflects
            // the current parameters and rights.
            ShowLable();
            CheckLimit();
            // The product column is looked up by its generated key; when present its unit2 field
            // is disabled, and when absent, as in unit or handler mode, nothing happens.
            XWBaseInfoColumn com = MainForm.Grid.FindColumn("$ptype$ptypeid") as XWBaseInfoColumn;

            if (com != null)
                com.DisableFields = "unit2";
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
            // Grid features are enabled first so SetReportMode applies its settings on top of
            // them.
            ReportCommon.SetReportMode(MainForm.Grid);
        }

        /// <summary>
        /// The same right decides for every mode: 403 on the buy side, 846 on the sale side, each
        /// checked with NoSee.
        /// </summary>
        private void CheckLimit()
        {
            switch (mode)
            {
                case "TP":
                case "DP":
                    // If the check returns true nothing is masked; otherwise the amount columns go
                    // to ReplaceToMack, and in product mode the price column qtyin too, because it
                    // is derived from total1.
                    if ((IsBuy && LimitUtils.Limit(403, OperatorLimit.NoSee)) || (!IsBuy && LimitUtils.Limit(846, OperatorLimit.NoSee)))
                        return;
                    ReportCommon.ReplaceToMack(MainForm.Grid, "total1", "qtyin", "total4", "total2", "total3", "total5");
                    break;
                case "TB":
                case "DB":
                    if ((IsBuy && LimitUtils.Limit(403, OperatorLimit.NoSee)) || (!IsBuy && LimitUtils.Limit(846, OperatorLimit.NoSee)))
                        return;
                    ReportCommon.ReplaceToMack(MainForm.Grid, "total1", "total4", "total2", "total3", "total5");
                    break;
                case "TE":
                    // Same test as the other cases written with a negated condition: masking
                    // happens only when the right check is false.
                    if ((IsBuy && LimitUtils.Limit(403, OperatorLimit.NoSee) || (!IsBuy && LimitUtils.Limit(846, OperatorLimit.NoSee))) == false)
                        ReportCommon.ReplaceToMack(MainForm.Grid, "total1", "total4", "total2", "total3", "total5");
                    break;
            }
        }

        private void ShowLable()
        {
            // The four labels are looked up without null checks, so they must already exist;
            // InitPage creates them on first load.
            if (mode == "TP" || mode == "TB" || mode == "DP" || mode == "DB")
            {
                MainForm.FindControl<TextLabel>("PtypeLable").IsVisible = true;
                MainForm.FindControl<TextLabel>("BtypeLable").IsVisible = true;
                MainForm.FindControl<TextLabel>("EtypeLable").IsVisible = true;
                MainForm.FindControl<TextLabel>("KtypeLable").IsVisible = true;

                //判断是否有详情这个按钮
                if (MainForm.FindControl<GraspButton>("Details") != null)
                {
                    MainForm.FindControl<GraspButton>("Details").IsVisible = true;
                }

                // Label texts come straight from the name parameters, which IniList sets for the
                // selected product or unit on drill-down pages.
                MainForm.FindControl<TextLabel>("PtypeLable").Text = PageParams.GetValue<string>("pfullname");
                MainForm.FindControl<TextLabel>("BtypeLable").Text = PageParams.GetValue<string>("bfullname");
                MainForm.FindControl<TextLabel>("EtypeLable").Text = PageParams.GetValue<string>("efullname");
                MainForm.FindControl<TextLabel>("KtypeLable").Text = PageParams.GetValue<string>("kfullname");
            }
            else
            {
                // Handler mode hides the labels and the details button.
                MainForm.FindControl<TextLabel>("PtypeLable").IsVisible = false;
                MainForm.FindControl<TextLabel>("BtypeLable").IsVisible = false;
                MainForm.FindControl<TextLabel>("EtypeLable").IsVisible = false;
                MainForm.FindControl<TextLabel>("KtypeLable").IsVisible = false;

                //判断是否有详情这个按钮
                if (MainForm.FindControl<GraspButton>("Details") != null)
                {
                    MainForm.FindControl<GraspButton>("Details").IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Page title depends on buy/sale and list/summary; the window title adds a suffix naming
        /// the grouping: product, unit or handler.
        /// </summary>
        private void ShowTitle()
        {
            switch (mode)
            {
                case "TP":
                case "DP":
                    MainForm.PageTitle.Text = IsBuy ? (IsList ? "进货订单统计列表" : "进货订单统计") : (IsList? "销售订单统计列表":"销售订单统计");
                    Form.Title = MainForm.PageTitle.Text + "（商品方式）";
                    break;
                case "TB":
                case "DB":
                    MainForm.PageTitle.Text = IsBuy ? (IsList ? "进货订单统计列表" : "进货订单统计") :( IsList? "销售订单统计列表":"销售订单统计");
                    Form.Title = MainForm.PageTitle.Text + "（单位方式）";
                    break;
                case "TE":
                    MainForm.PageTitle.Text = IsBuy ? (IsList ? "进货订单统计列表" : "进货订单统计") :( IsList? "销售订单统计列表":"销售订单统计");
                    Form.Title = MainForm.PageTitle.Text + "（经手人方式）";
                    break;
            }
            // Summary print names get a trailing 表 (table); list names are used as they are.
            MainForm.PrintReport.ReportName = IsList ? this.Form.Title : this.Form.Title + "表";
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // List pages are the end of the drill-down, so double clicks do nothing there.
            if (IsList)
                return;

            AppUtilsClient.CheckGridRow(MainForm.Grid);

            // Row data is read before the index check; the method returns when no row is selected.
            IHashObject selectData = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            else if (mode == "TP" || mode == "TB" || mode == "DP" || mode == "DB")
            {
                // Only rows whose sonnum is zero or less open a list page, directly through
                // ShowList(2); other rows do nothing, and handler mode never drills.
                if (selectData.GetValue<int>("sonnum") <= 0)
                {
                    ShowList(2);
                }
            }
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            IsFirstLoad = false;
            TBuyOrderDlyCondFormAction action = new TBuyOrderDlyCondFormAction();
            InputMode Mode = new InputMode();
            // The dialog takes any-time dates plus fitter, person and depot units.
            Mode.DataMode = InputDataMode.AnyTime;
            Mode.Units.Add(InputUnit.Date1);
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            // When SysData.MenType is 1 the product selector gets mentype=1 as a parameter.
            if (SysData.MenType == 1)
            {
                action.Form.Ptype.Mode.Param["mentype"] = "1";
            }
            Mode.Units.Add(InputUnit.Fitter);
            Mode.Units.Add(InputUnit.Person);
            Mode.Units.Add(InputUnit.Depot);
            Mode.Lable.Add(InputUnit.Fitter_O );
            action.PageParams["mode"] = Mode;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = action.result;
                
                // Dialog results overwrite matching PageParams keys, so the next refresh queries
                // with the new conditions.
                result.CopyTo(PageParams);
                IsFirstLoad = false;
                // Row and page are captured before rendering so the refresh can return to the same
                // page and reselect the old row.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.FormPanle.Render();
                MainForm.Refresh();
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        // NunitType is re-read from ordid after the refresh, falling back to "0"
                        // when absent.
                        NunitType = PageParams.GetValue<string>("ordid", "0");
                    });
                // UpdateLable receives only the dialog result, not the merged PageParams.
                MainAction.UpdateLable(result);
            });
            action.ExecuteModal();
        }

        internal void DoDetails(object sender, EventArgs e)
        {
            ShowList(1);
        }

        /// <summary>
        /// type 1 asks for a list style first, while type 2 opens the list for the selected row
        /// directly; handler mode maps to neither prefix and does nothing.
        /// </summary>
        void ShowList(int type)
        {
            AppUtilsClient.CheckGridRow(MainForm.Grid);
            if (mode == "TP" || mode == "DP")
            {
                IniList(type, "p");
            }
            else if (mode == "TB" || mode == "DB")
            {
                IniList(type, "b");
            }
        }

        /// <summary>
        /// Here mode is the int drill type passed from ShowList, shadowing the mode property; type
        /// is the "p" or "b" prefix used to build keys such as ptypeid and pfullname.
        /// </summary>
        void IniList(int mode, string type)
        {
            if (mode == 1)
            {
                IHashObject selectData = MainForm.Grid.SelectedRowData;
                if (MainForm.Grid.SelectedRowIndex == -1)
                    return;
                GetListStyleAction action = new GetListStyleAction();
                // The dialog is shown with the display name of the selected product or unit,
                // resolved from the base-info cache.
                action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", selectData[type + "typeid"].ToString(), type + "fullname");
                action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                    {
                        // selectData is the row captured before the dialog opened, and the chosen
                        // style index decides between that row and all items.
                        int index = action.Form.ListStyle.SelectedIndex;
                        QryDataOrderStatistics page = new QryDataOrderStatistics();
                        // The new page inherits all current parameters, then is forced to list
                        // view (flag 1), all orders (finished 0) and the list mode for the prefix.
                        PageParams.CopyTo(page.PageParams);
                        page.PageParams["finished"] = 0;
                        page.PageParams["mode"] = type == "p" ? "DP" : "DB";
                        page.PageParams["flag"] = 1;
                        // Style index 0 means all items: the id becomes "00000" and the name the
                        // all-products or all-units text.
                        page.PageParams[type + "typeid"] = index == 0 ? "00000" : selectData[type + "typeid"];
                        page.PageParams[type + "fullname"] = index == 0 ? ((type == "p") ? "全部商品" : "全部单位") : AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", selectData[type + "typeid"].ToString(), type + "fullname");
                        // sztypeid is a prefix pattern: "00000" becomes "%", and any other id gets
                        // "%" appended, e.g. 00012 becomes 00012%.
                        page.PageParams["sztypeid"] = page.PageParams[type + "typeid"].ToString() == "00000" ? "%" : page.PageParams[type + "typeid"] + "%";
                        page.ExecuteMDI();
                    });
                action.ExecuteModal();
            }
            else if (mode == 2)
            {
                IHashObject selectData = MainForm.Grid.SelectedRowData;
                if (MainForm.Grid.SelectedRowIndex == -1)
                    return;
                // Same setup as the list-style branch, but always scoped to the selected row's id.
                QryDataOrderStatistics page = new QryDataOrderStatistics();
                PageParams.CopyTo(page.PageParams);
                page.PageParams["finished"] = 0;
                page.PageParams["mode"] = type == "p" ? "DP" : "DB";
                page.PageParams["flag"] = 1;
                page.PageParams[type + "typeid"] = selectData[type + "typeid"];
                page.PageParams[type + "fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(type + "type", selectData[type + "typeid"].ToString(), type + "fullname");
                page.PageParams["sztypeid"] = page.PageParams[type + "typeid"].ToString() == "00000" ? "%" : page.PageParams[type + "typeid"] + "%";
                page.ExecuteMDI();
            }
        }

        internal void DoFilterChange(object sender, EventArgs e)
        {
            // The selected index is stored as it is: 0 all, 1 completed, 2 unfinished, matching
            // the item values set in InitPage.
            PageParams["finished"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    // Focus returns to the filter after the refresh.
                    MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
        }

        internal void DoBtypeChoose(object sender, EventArgs e)
        {
            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();
            // The dialog opens in U2 mode, preselected with the current unit choice.
            UnitQtyAction.PageParams["cmode"] = "U2";
            UnitQtyAction.PageParams["PriceValue"] = int.Parse(NunitType);
            UnitQtyAction.ExecuteModal();
            // The Ok handler stores the chosen PriceValue as NunitType and as the ordid parameter,
            // then refreshes the current page and reselects the old row.
            UnitQtyAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    int nunittype = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                    NunitType = nunittype.ToString();
                    PageParams["ordid"] = NunitType;
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int pageindex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                });
        }

        #endregion

        protected override void InitPage()
        {
            // The title is set on every call; the controls below are created only on first load.
            ShowTitle();
            MainForm.Grid.ShowFooter = true;

            if (IsFirstLoad)
            {
                TextLabel ptypelable = new TextLabel
                {
                    Name = "PtypeLable",
                    Label = "商    品:",
                    Width = 150
                };
                // Each label is added to the form's controls and to the ThirdLeft strip, followed
                // by a spacer panel 10 wide.
                Form.Controls.Add(ptypelable);
                MainForm.ThirdLeft.Items.Add(ptypelable);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                TextLabel btypelable = new TextLabel
                {
                    Name = "BtypeLable",
                    Label = "往来单位:",
                    Width = 150
                };
                Form.Controls.Add(btypelable);
                MainForm.ThirdLeft.Items.Add(btypelable);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                TextLabel etypelable = new TextLabel
                {
                    Name = "EtypeLable",
                    Label = "经手人:",
                    Width = 150
                };
                Form.Controls.Add(etypelable);
                MainForm.ThirdLeft.Items.Add(etypelable);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                TextLabel ktypelable = new TextLabel
                {
                    Name = "KtypeLable",
                    Label = "仓    库:",
                    Width = 150
                };
                Form.Controls.Add(ktypelable);
                MainForm.ThirdLeft.Items.Add(ktypelable);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                // Filter, condition query and details are created only on summary pages.
                if (!IsList)
                {
                    // The filter starts at index 0 (show all), and its Change event drives
                    // DoFilterChange.
                    DropDownEdit Filter = new DropDownEdit
                    {
                        Label = "过滤",
                        Name = "Filter",
                        SelectedIndex = 0,
                        DropDownStyle = DropDownStyle.List
                    };
                    Filter.Change += new EventHandler(DoFilterChange);
                    ListItem Filter1 = new ListItem();
                    Filter1.Text = "全部显示";
                    Filter1.Value = 0;
                    Filter.Items.Add(Filter1);
                    ListItem Filter2 = new ListItem();
                    Filter2.Text = "已经完成订单";
                    Filter2.Value = 1;
                    Filter.Items.Add(Filter2);
                    ListItem Filter3 = new ListItem();
                    Filter3.Text = "未完成订单";
                    Filter3.Value = 2;
                    Filter.Items.Add(Filter3);
                    MainForm.Controls.Add(Filter);
                    MainForm.ThirdRight.Items.Add(Filter);

                    GraspButton ConditionQuery = new GraspButton();
                    ConditionQuery.Text = "查询条件";
                    ConditionQuery.Name = "ConditionQuery";
                    ConditionQuery.Click += new EventHandler(DoConditionQuery);
                    MainForm.Controls.Add(ConditionQuery);
                    MainForm.BottomLeft.Items.Add(ConditionQuery);

                    GraspButton Details = new GraspButton();
                    Details.Text = "详情";
                    Details.Name = "Details";
                    Details.Click += new EventHandler(DoDetails);
                    MainForm.Controls.Add(Details);
                    MainForm.BottomLeft.Items.Add(Details);
                }


                // The unit choice button is created in both views, so the visibility line at the
                // end can always find it; it is shown only in the product modes.
                GraspButton BtypeChoose = new GraspButton();
                BtypeChoose.Text = "单位选择";
                BtypeChoose.Name = "BtypeChoose";
                BtypeChoose.Click += new EventHandler(DoBtypeChoose);
                MainForm.Controls.Add(BtypeChoose);
                MainForm.BottomLeft.Items.Add(BtypeChoose);


                if (IsFirstLoad)
                {
                    // Grid handlers are attached inside the first-load branch so they are not
                    // added twice.
                    MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
                    MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
                    MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
                }
            }
            
            // On later calls the grid template is reapplied instead of rebuilding controls.
            if(!IsFirstLoad)
                MainForm.Grid.OnApplyTemplate();
            MainForm.FindControl<GraspButton>("BtypeChoose").IsVisible = mode == "TP" || mode == "DP";
        }

    }
}
