/*
 * Drives an alert page where a navigation tree picks one of twelve alert kinds and a paged grid
 * lists the matching records. On first load DoLoading reads the start mode, fetches per-kind
 * counts, builds the tree from permissions, rebuilds the grid columns and writes the query
 * parameters into PageParams. Later tree or menu switches set PageReload and refresh the form,
 * which repeats only the last two steps. The integer field mode, which GetMode derives from a
 * node's Data string, chooses the branch in most methods. Warehouse, lead-day and BaoZhiQi choices
 * are saved as system data and read back by GetDefault.
 */
using CarpaClient.Vch;
using SelneFen.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using DataGridColumn = Galbenia.Windows.Controls.DataGridColumn;

namespace CarpaClient.Other
{
    /// <summary>
    /// Page controller bound to WarningListForm and WarningListServiceProxy; Form, Service,
    /// PageParams and ServerContext are reached through the PageAction base.
    /// </summary>
    public class WarningListAction : PageAction<WarningListForm, WarningListServiceProxy>
    {
        /// <summary>
        /// Current alert kind, 1 to 12 as mapped in GetMode; 0 matches no case in the mode
        /// switches, and DoLoading replaces a 0 from the page parameters with 1.
        /// </summary>
        private int mode;
        /// <summary>
        /// Warehouse id sent as ktypeid for modes 1, 2 and 10; GetDefault loads it from system
        /// data, and DoStockChange sets it to an empty string when the first, all-warehouse row is
        /// chosen.
        /// </summary>
        private string ktype;
        /// <summary>
        /// Lead days as already capped by GetDays; GetWrnOrderAlarm adds it to the login date.
        /// </summary>
        private int days;
        /// <summary>
        /// Warehouse list bound to Form.ktype with the synthetic all-warehouse row at index 0, so
        /// combo indexes and list indexes line up for KtypeIndex and DoStockChange.
        /// </summary>
        private IList ktypelist;
        /// <summary>
        /// Alert count per tree node key, filled from Service.ExistWarningcount; a count above zero
        /// gives a node the lit icon and makes it a candidate for NodeChecked.
        /// </summary>
        private Carpa.Collections.IHashObject noderesult = new Carpa.Collections.HashObject();
        //传入预警打印界面的权限
        private int PrintLimitID;

        //是否自动重新加载
        private bool PageReload = false;

        private bool FirstLoaded = false;
        private bool FirstAdd = true;


        /// <summary>
        /// Screening dialog state kept between openings: ColumnIndex is the chosen column, the two
        /// values hold a single value or a pair of bounds, and FilterType names the input panel
        /// that was visible on OK.
        /// </summary>
        public int ColumnIndex = 0;
        public string ScreeningValue1 = string.Empty;
        public string ScreeningValue2 = string.Empty;
        public string FilterType = string.Empty;

        /// <summary>
        /// BaoZhiQi settings: type 0 uses the day box, 1 the month box and 2 the date picker;
        /// BaoZhiQiDays holds the number for types 0 and 1, capped at 10000 on change, and
        /// BaoZhiQiDate the picked date text for type 2.
        /// </summary>
        public int BaoZhiQiType = 0;
        public string BaoZhiQiDate = string.Empty;
        public int BaoZhiQiDays = 1;
        /// <summary>
        /// True until the first parameter builder runs, so the initial load does not refetch tree
        /// counts that DoLoading has just read; IniGridData also ties ShowFooter to it for several
        /// modes, and nothing here sets it back to true.
        /// </summary>
        bool IsFirstLoad = true;

        /// <summary>
        /// Set while a lead-day or BaoZhiQi change refreshes the grid, so DoSelectionChanged puts
        /// the remembered node back instead of switching kind; the refresh callback clears it.
        /// </summary>
        private bool ChangeDayNow = false;

        /// <summary>
        /// Tree node that was selected when such a change began; the refresh callback sets it to
        /// null, and if no node was selected DoSelectionChanged ignores the event.
        /// </summary>
        private TreeNode ChangeDayNoed = new TreeNode();

        #region 预警打印权限

        /// <summary>
        /// Acts only when the operator lacks print permission for the current PrintLimitID; it then
        /// applies a PrintAndExportLimit with export flagged and print taken from Print(), which is
        /// false on this path.
        /// </summary>
        protected void ReportPrintLimit()
        {
            if (!Print())
            {
                PrintAndExportLimit ExLimit = new PrintAndExportLimit(this.Form);
                ExLimit.IsExport = true;
                ExLimit.IsPrint = this.Print();
                ExLimit.XWPrintAllow();
                ExLimit.GridAllowExport();
                ExLimit.VisiblePannel();
            }
        }

        /// <summary>
        /// Checks the print right for PrintLimitID, which IniGridData sets per mode, so the result
        /// depends on running after IniGridData; before that the id is 0.
        /// </summary>
        public Boolean Print()
        {
            return CarpaClient.Common.LimitUtils.Limit(PrintLimitID, OperatorLimit.Print, 0);
        }

        #endregion

        public WarningListAction()
        {
        }

        public WarningListAction(WarningListForm form)
            : base(form)
        {
        }

        protected override WarningListForm CreateForm()
        {
            return GamlReader.LoadForm<WarningListForm>("Other/WarningList.gaml");
        }

        /// <summary>
        /// Runs before the grid loads: mirrors the saved auto-alert switch into the checkbox, hooks
        /// the grid events and sets the form's limit values before logging the view.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.AutoWarn.IsChecked = SysCon.AutoWarn;

            // On a reload caused by a tree or menu switch, the grid template is applied again
            // before IniGridData rebuilds the columns for the new kind.
            if (PageReload)
            {
                Form.Grid.OnApplyTemplate();
            }
            //右键菜单
            Form.Grid.PopopMenuLoaded += DoPopopMenuLoaded;
            //报表绑定数据前
            Form.Grid.BeforeDataBind += DoBeforeDataBind;

            // DoGridLodeade switches the footer off for the modes whose columns IniGridData builds
            // with ShowFooter tied to IsFirstLoad.
            Form.Grid.Loaded += new RoutedEventHandler(DoGridLodeade);

            // The form carries the alert-view right and the detail limit type; the access log
            // written next pairs with the close entry written by DoFormClosing.
            Form.limit.Value = OperatorLimit.LookWarning;
            Form.limittype.Value = OperatorLimit.Detail;
            //写访问日志
            BusinessComm.WriteLog(Form.Caption.Text, "查看", "", 0);
        }

        #region 页面加载

        //************************************************************
        /// <summary>
        /// 表格第一次加载后设置合计行
        /// </summary>
        internal void DoGridLodeade(Object sender, EventArgs e)
        {
            // Modes 1, 2, 3, 6, 7, 8, 9, 11 and 12 lose the footer once the grid has loaded; modes
            // 4, 5 and 10, which IniGridData always gives a footer, keep it.
            switch (mode)
            {
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                case 12:
                    Form.Grid.ShowFooter = false;
                    break;
                default:
                    break;
            }
        }

        //************************************************************
        //报表绑定数据前
        internal void DoBeforeDataBind(Object sender, EventArgs e)
        {
            // Runs before each bind and takes the record count from the server-side DataCount
            // value rather than from the bound rows; the later refresh callbacks use the bound row
            // count instead.
            SetFormData((int)ServerContext["DataCount"]);
            Form.Grid.AllowFilter = true;
            Form.Grid.AllowBaseInfoFilter = true;
            CarpaClient.Common.ReportCommon.ReplaceToHideCostTotal(Form.Grid , "total", "PTTotal", "ArTotal", "APTotal");
        }

        #endregion

        #region 表格头右键菜单
        //*************************************************************************
        //右键菜单
        internal void DoPopopMenuLoaded(Object sender, XWGridPopopMenuEventArgs e)
        {

            // Each menu entry is described by a hash object with text, shortcut, begingroup and
            // IsEnabled keys; GridPopopMenuClick dispatches on the same text, so the two strings
            // must stay identical.
            IList<IHashObject> menus = new List<IHashObject>();
            menus.Add(new HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" }, new object[] { "刷新数据", Shortcut.F5, true, true }));

            // 表格自身的菜单
            PopupMenu popup = e.PopupMenu;

            for (int i = 0; i < menus.Count; i++)
            {
                IHashObject pageFunction = menus[i];
                MenuItem menu = new MenuItem();
                menu.BeginGroup = pageFunction.GetValue<bool>("begingroup");
                menu.Text = pageFunction.GetValue<string>("text");
                menu.Shortcut = pageFunction.GetValue<Shortcut>("shortcut");
                menu.IsEnabled = pageFunction.GetValue<bool>("IsEnabled");
                menu.Click += GridPopopMenuClick;

                // Skips the item when the popup already holds an equal one, so repeated loads of
                // the popup do not stack duplicate refresh entries.
                if (!ClientBillUtils.CheckContainsMenuItem(popup, menu))
                {
                    popup.Items.Add(menu);
                }
            }
        }

        //查找包含子菜单列表
        MenuItem FindMenu(PopupMenu menus, string menutext)
        {
            // Searches the top-level items and then, through the ItemCollection overload, only
            // their direct children, so the lookup reaches two levels; the first text match wins
            // and null means no match.
            foreach (MenuItem item in menus.Items)
            {
                if (item.Text == menutext) return item;

                if (item.Items.Count > 0)
                {
                    MenuItem submenu;
                    submenu = FindMenu(item.Items, menutext);
                    if (submenu != null) return submenu;
                }
            }
            return null;
        }

        //查找子菜单列表
        MenuItem FindMenu(ItemCollection menus, string menutext)
        {
            // Checks direct children only and does not descend any further.
            foreach (MenuItem item in menus)
            {
                if (item.Text == menutext) return item;
            }
            return null;
        }

        internal void GridPopopMenuClick(Object sender, EventArgs e)
        {
            // Refresh reads the mode again from the selected tree node, records it as warningmode
            // and reloads with PageReload set, so DoLoading rebuilds the columns and parameters
            // but not the tree.
            MenuItem item = sender as MenuItem;
            string treedata;
            switch (item.Text)
            {
                case "刷新数据": 
                    // Requires a selected node whose Data string is one of the keys GetMode knows;
                    // any other key gives mode 0.
                    treedata=Form.Tree.SelectedNode.Data.ToString();
                    mode = GetMode(treedata);
                    PageParams["warningmode"] = mode;
                    PageReload = true;
                    Form.Refresh();
                    break;
                default: break;
            }
        }        

        #endregion

        #region 报警导航栏
        /// <summary>
        /// 加载表格数据
        /// </summary>
        private void LoadBrGridData()
        {
            // Writes the current mode's query parameters into PageParams and fetches no rows
            // itself, so each caller follows it with a pager refresh or a form load; an unknown
            // mode adds nothing but still records warningmode.
            switch (mode)
            {
                case 1:  //仓库商品超上限
                case 2:  //仓库商品超下限
                    GetWrnGoodsData();
                    break;
                case 3:  //商品按单保质期
                    GetWrnBZQData();
                    break;
                case 4:  //超期应收款单
                    GetWrnVchArtotal();
                    break;
                case 5:  //超期应付款单
                    GetWrnVchAptotal();
                    break;
                case 6:  //应收上限报警单位
                    GetWrnArAp(0);
                    break;
                case 7:  //应付上限报警单位
                    GetWrnArAp(1);
                    break;
                case 8:  //到期进货订单列表
                    GetWrnOrderAlarm(0);
                    break;
                case 9:  //到期销售订单列表
                    GetWrnOrderAlarm(1);
                    break;
                case 10: //商品负数警告
                    GetMinusStock();
                    break;
                case 11://会员生日报警
                    GetWrnVIPBirthAlarm();
                    break;
                case 12: //会员有效期报警
                    GetWrnVIPValidityAlarm();
                    break;
                default:
                    break;
            }
            PageParams["warningmode"] = mode;
        }

        #region 各种预警

        //仓库商品超上下限
        private void GetWrnGoodsData()
        {
            //返回参数值
            IHashObject PageParas = new HashObject();
            #region  预警参数
            // nifup is derived from mode: mode 1 gives 0 and mode 2 gives 1.
            PageParas["ktypeid"] = ktype;
            PageParas["nifup"] = mode - 1;
            PageParas["operator"] = UserInfo.UserID;
            #endregion
            // Merges these keys into PageParams, which the callers pass to the pager's
            // RefreshPage.
            PageParas.CopyTo(this.PageParams);
            // Each builder refreshes the tree icons except on the very first call, when DoLoading
            // has just read the counts.
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        //商品按批次保质期记录
        private void GetWrnBZQData()
        {
            IHashObject PageParas = new HashObject();
            #region
            // This kind queries with the fixed ktypeid shown here, not the warehouse chosen in the
            // box.
            PageParas["ktypeid"] = "00000";
            // days comes from GetBaoZhiQiDays: for type 2 it is the day span between the saved
            // date and today, otherwise the stored number unchanged, and sort carries the type
            // alongside it.
            PageParas["days"] = GetBaoZhiQiDays(BaoZhiQiDays, BaoZhiQiType, BaoZhiQiDate);
            PageParas["sort"] = BaoZhiQiType;
            PageParas["operator"] = UserInfo.UserID;
            #endregion
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        private void GetWrnVchArtotal()
        {
            //返回参数值
            IHashObject PageParas = new HashObject();
            #region  预警参数
            PageParas["cmode"] = 0;
            // Dates are built from the login date, formatted yyyy-MM-dd, not from the machine
            // clock.
            PageParas["date"] = (Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            PageParas["btypeid"] = "00000";
            PageParas["operator"] = UserInfo.UserID;
            // Lead days are read from the Days box at call time through GetDays, capped at 10000.
            PageParas["days"] = GetDays();
            #endregion
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        private void GetWrnVchAptotal()
        {
            //返回参数值
            IHashObject PageParas = new HashObject();
            #region  预警参数
            // Same key set as the receivable builder, again with the lead days read from the Days
            // box when the call is made.
            PageParas["cmode"] = 0;
            PageParas["date"] = (Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            PageParas["btypeid"] = "00000";
            PageParas["operator"] = UserInfo.UserID;
            PageParas["days"] = GetDays();
            #endregion
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        private void GetWrnArAp(int iMode)
        {
            IHashObject PageParas = new HashObject();
            #region
            // iMode is 0 for the receivable limit kind (mode 6) and 1 for the payable one (mode
            // 7); no day count is sent for these kinds.
            PageParas["method"] = 0;
            PageParas["mode"] = iMode;
            PageParas["date"] = (Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            PageParas["operator"] = UserInfo.UserID;
            #endregion
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        private void GetWrnOrderAlarm(int iMode)
        {
            // The cutoff is the login date moved forward by the days field set in GetDefault or
            // DoDaysChange: with days 3 the query date is three days after the login date.
            DateTime dtDate = (Convert.ToDateTime(UserInfo.LoginDate)).AddDays(days);
            IHashObject PageParas = new HashObject();
            #region
            // iMode is 0 for purchase orders (mode 8) and 1 for sales orders (mode 9).
            PageParas["method"] = 0;
            PageParas["mode"] = iMode;
            PageParas["date"] = (dtDate).ToString("yyyy-MM-dd");
            PageParas["operator"] = UserInfo.UserID;
            #endregion
           PageParas.CopyTo(this.PageParams);
           if (!IsFirstLoad)
           RefreshTreeNode();
           IsFirstLoad = false;
        }

        #region 负库存报警
        /// <summary>
        /// 加载负库存报警
        /// </summary>
        private void GetMinusStock()
        {
            IHashObject retValues = new HashObject();
            // ptypeid is always sent empty, and ktype is empty when the all-warehouse row is
            // chosen.
            string ptypeid = string.Empty;
            retValues["ktypeid"] = ktype;
            retValues["ptypeid"] = ptypeid;
            retValues["operator"] = UserInfo.UserID;
            retValues.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;

        }
        #endregion

        private void GetWrnVIPBirthAlarm()
        {
            IHashObject PageParas = new HashObject();
            // Member kinds use the keys day and userid instead of days and operator; for mode 11
            // GetDays caps day at 365.
            PageParas["day"] = GetDays();
            PageParas["userid"] = UserInfo.UserID;
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }

        private void GetWrnVIPValidityAlarm()
        {
            IHashObject PageParas = new HashObject();
            // Same keys as the birthday builder; in this mode GetDays caps at 10000 instead of
            // 365.
            PageParas["day"] = GetDays();
            PageParas["userid"] = UserInfo.UserID;
            PageParas.CopyTo(this.PageParams);
            if (!IsFirstLoad)
                RefreshTreeNode();
            IsFirstLoad = false;
        }
        #endregion

        #endregion

        #region 表格数据绑定
        /// <summary>
        /// 绑定报警表格数据 
        /// </summary>
        /// <param name="iLists">数据列表</param>
        private void SetFormData(IList iLists)
        {
            // Binds the list directly and shows its count; for the bill and unit kinds, modes 4 to
            // 9, an empty list disables the row buttons through ChangeButtou.
            Form.Grid.DataSource = iLists;
            Form.GridInfo.Text = string.Format("总共有{0}条满足条件的记录", iLists.Count.ToString());

            switch (mode)
            {
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    ChangeButtou(iLists.Count == 0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same as the list overload but works from a count, so it updates the text and buttons
        /// without rebinding; the refresh callbacks and DoBeforeDataBind use it.
        /// </summary>
        private void SetFormData(int dcont)
        {
            Form.GridInfo.Text = string.Format("总共有{0}条满足条件的记录", dcont.ToString());

            // Modes 4 to 9 are exactly the kinds for which IniGridData shows the delay, cancel and
            // restore buttons.
            switch (mode)
            {
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    ChangeButtou(dcont == 0);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 不同预警表格设置
        /// <summary>
        /// 初始化表格数据
        /// </summary>
        private void IniGridData()
        {
            // The warehouse list must exist before GetDefault, which looks up the saved
            // warehouse's position in it; only modes 1, 2 and 10 use the warehouse box.
            if (mode == 1 || mode == 2 || mode == 10)
            {
                LoadKtype();
            }
            // Saved defaults load before the columns are built, so by the time LoadBrGridData
            // runs, the Days box, ktype and BaoZhiQi fields hold stored values.
            GetDefault();
            // Every case follows one pattern: button visibility, captions, a per-kind grid
            // ConfigID, PrintLimitID, a full column rebuild with a non-hideable selection column
            // first, UniqueKeyField for row identity, and which filter inputs show. Modes outside
            // 1 to 12 leave the grid as it is but still copy the caption into the title.
            switch (mode)
            {
                //导航集合栏为当前mode
                case 1:
                    #region 超上限仓库商品
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是库存商品超上限列表";
                    Form.Caption.Text = "库存商品上限报警";
                    // ConfigID differs for every kind; DoSelectionChanged calls SaveGridConfig
                    // before switching to another kind.
                    Form.Grid.ConfigID = 485;
                    Form.PrintReport.ReportName = "库存商品上限报警";

                    Form.ktype.Label = "上限报警仓库";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    // Stock kinds identify rows by ptypeid.
                    Form.Grid.UniqueKeyField = "ptypeid";
                    DataGridColumn colcode = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode.AllowHide = false;
                    Form.Grid.Columns.Add(colcode);
                    Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("库存上限", "warnup", true, true));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("调整数量", "adjustqty", true, true));
                    // Every case sets the same PrintLimitID, which Print and ReportPrintLimit
                    // check.
                    PrintLimitID = 389;
                    //按钮可见设置
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = true;
                    Form.Days.IsVisible = false;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 2:
                    #region  超下限仓库商品
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是库存商品超下限列表";
                    Form.Caption.Text = "库存商品下限报警";
                    Form.ktype.Label = "下限报警仓库";
                    Form.Grid.ConfigID = 486;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "库存商品下限报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "ptypeid";
                    DataGridColumn colcode1 = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode1.AllowHide = false;
                    Form.Grid.Columns.Add(colcode1);
                    Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("库存下限", "warndown", true, true));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("调整数量", "adjustqty", true, true));
                    //按钮可见设置
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = true;
                    Form.Days.IsVisible = false;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 3:
                    #region 保质期报警
                    // The BaoZhiQi panel replaces the Days box for this kind: Days gets a label
                    // but stays hidden.
                    Form.DateTypePanel.IsVisible = true;
                    Form.Days.Label = "保质期提前报警天数";
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是库存商品超有效期列表";
                    Form.Caption.Text = "库存商品保质期";
                    Form.Grid.ConfigID = 487;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "库存商品保质期";             
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "ptypeid";
                    DataGridColumn colcode2 = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode2.AllowHide = false;
                    Form.Grid.Columns.Add(colcode2);
                    Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("成本金额", "total", false, true));
                    Form.Grid.Columns.Add(HHColumn.PriceColumn("成本单价", "price", true, true));

                    // The cast to XWNumberColumn is needed to set DisplayEmptyForZero, so a zero
                    // shows as a number rather than a blank cell.
                    Galbenia.Windows.Controls.XWNumberColumn Column = HHColumn.QtyColumn("保质期", "usefullifeday", true, true) as XWNumberColumn;
                    Column.DisplayEmptyForZero = false;
                    Form.Grid.Columns.Add(Column);

                    Form.Grid.Columns.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
                    Form.Grid.Columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "todate", true, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = false;
                    break;
                #endregion

                case 4:
                    #region 超期应收款单列表
                    // Overdue bill kinds show all four action buttons and keep a footer whatever
                    // IsFirstLoad is.
                    Form.Days.Label = "提前报警天数";
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    Form.ShowBill.IsVisible = true;
                    Form.StatuInfo.Text = "当前是超期应收款的单据";
                    Form.Caption.Text = "超期应收款";
                    Form.Grid.ConfigID = 488;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "超期应收款";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    // Bill kinds identify rows by bill number.
                    Form.Grid.UniqueKeyField = "number";
                    DataGridColumn colcode3 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode3.AllowHide = false;
                    Form.Grid.Columns.Add(colcode3);

                    Form.Grid.Columns.Add(HHColumn.MemoColumn("单据编号", "number", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("价税合计", "total", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("已收金额", "ptotal", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("期限日期", "gatheringdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("欠款金额", "artotal", true, true));

                    // The unlabeled delayid and delaydate columns sit beside the row keys;
                    // SetDelayAlarm reads delaydate from each selected row.
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delayid", false, true));//后台传入数据
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delaydate", false, true));
                    Form.Grid.ShowFooter = true;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 5:
                    #region 超期应付款单列表
                    Form.Days.Label = "提前报警天数";
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    Form.ShowBill.IsVisible = true;
                    Form.StatuInfo.Text = "当前是超期应付款的单据";
                    Form.Caption.Text = "超期应付款";
                    Form.Grid.ConfigID = 489;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "超期应付款";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "number";
                    DataGridColumn colcode4 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode4.AllowHide = false;

                    Form.Grid.Columns.Add(colcode4);
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("单据编号", "number", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("价税合计", "total", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("已付金额", "ptotal", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("期限日期", "gatheringdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("未结金额", "aptotal", true, true));

                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delayid", false, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delaydate", false, true));
                    Form.Grid.ShowFooter = true;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 6:
                    #region 应收款上限报警
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    // ShowBill stays hidden for the unit limit kinds, whose rows are identified by
                    // btypeid, the value SetDelayAlarm and SetCancleAlarm send as the type id.
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是应收款上限列表";
                    Form.Caption.Text = "应收款上限报警";
                    Form.Grid.ConfigID = 490;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "应收款上限报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "btypeid";
                    DataGridColumn colcode5 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode5.AllowHide = false;
                    
                    Form.Grid.Columns.Add(colcode5);
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("应收金额", "artotal", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("应收上限", "r_warnup", true, true));
                    // Only delaydate is carried for these kinds; when it is empty SetDelayAlarm
                    // falls back to the login date.
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delaydate", false, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = false;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 7:
                    #region 应付款上限报警
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是应付款上限列表";
                    Form.Caption.Text = "应付款上限报警";
                    Form.Grid.ConfigID = 491;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "应付款上限报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "btypeid";
                    DataGridColumn colcode6 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode6.AllowHide = false;
                    Form.Grid.Columns.Add(colcode6);
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("应付金额", "aptotal", true, true));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("应付上限", "p_warnup", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("", "delaydate", false, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = false;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 8:
                    #region 到期进货订单列表
                    Form.Days.Label = "到期进货订单提前报警天数";
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    Form.ShowBill.IsVisible = true;
                    Form.StatuInfo.Text = "当前是到期进货订单列表";
                    Form.Caption.Text = "到期进货订单报警";
                    Form.Grid.ConfigID = 492;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "到期进货订单报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "number";
                    DataGridColumn colcode7 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode7.AllowHide = false;
                    Form.Grid.Columns.Add(colcode7);
                    Form.Grid.Columns.Add(HHColumn.DateColumn("制单日期", "date", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("单据编号", "number", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("交货日期", "todate", true, true));
                    Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("摘要", "summary", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("附加说明", "comment", true, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 9:
                    #region 到期销售订单列表
                    Form.Days.Label = "到期销售订单提前报警天数";
                    Form.DelayAlarm.IsVisible = true;
                    Form.CancleAlarm.IsVisible = true;
                    Form.RegainAlarm.IsVisible = true;
                    Form.ShowBill.IsVisible = true;
                    // Sales orders start with delay and cancel disabled; ChangeButtou enables them
                    // again once a non-zero count arrives.
                    Form.DelayAlarm.IsEnabled = false;
                    Form.CancleAlarm.IsEnabled = false;
                    Form.StatuInfo.Text = "当前是到期销售订单列表";
                    Form.Caption.Text = "到期销售订单报警";
                    Form.Grid.ConfigID = 493;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "到期销售订单报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "number";
                    DataGridColumn colcode8 = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
                    colcode8.AllowHide = false;
                    Form.Grid.Columns.Add(colcode8);
                    Form.Grid.Columns.Add(HHColumn.DateColumn("制单日期", "date", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("单据编号", "number", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("交货日期", "todate", true, true));
                    Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("摘要", "summary", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("附加说明", "comment", true, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 10:
                    #region 负库存报警
                    // Negative stock uses the warehouse box with a selection label, and its
                    // product column adds the base barcode.
                    Form.ktype.Label = "选择仓库";
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是负库存报警列表";
                    Form.Caption.Text = "负库存报警";
                    Form.Grid.ConfigID = 494;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "负库存报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "ptypeid";
                    DataGridColumn colcode9 = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode9.AllowHide = false;
                    Form.Grid.Columns.Add(colcode9);

                    Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,basebarcode", "", "ptypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
                    Form.Grid.ShowFooter = true;
                    Form.ktype.IsVisible = true;
                    Form.Days.IsVisible = false;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 11:
                    #region 会员生日报警
                    Form.Days.Label = "会员生日提前报警天数";
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是会员生日报警列表";
                    Form.Caption.Text = "会员生日报警";
                    // Member kinds identify rows by card number and show none of the action
                    // buttons.
                    Form.Grid.ConfigID = 642;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "会员生日报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "cardno";
                    DataGridColumn colcode10 = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode10.AllowHide = false;
                    Form.Grid.Columns.Add(colcode10);
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("会员卡号", "cardno", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("卡类型", "cardtypename", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("持卡人姓名", "holdername", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("证件号码", "holderid", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("出生日期", "holderbirthday", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("联系人电话", "holdertel", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("联系人地址", "holderadd", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("会员卡签发日期", "handoutdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("会员卡有效止期", "validdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("状态", "cardstatename", true, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion

                case 12:
                    #region 会员卡有效期到期报警
                    Form.Days.Label = "会员卡有效期到期报警天数";
                    Form.DelayAlarm.IsVisible = false;
                    Form.CancleAlarm.IsVisible = false;
                    Form.RegainAlarm.IsVisible = false;
                    Form.ShowBill.IsVisible = false;
                    Form.StatuInfo.Text = "当前是会员卡有效期到期报警列表";
                    Form.Caption.Text = "会员卡有效期到期报警";
                    Form.Grid.ConfigID = 1507;
                    PrintLimitID = 389;
                    Form.PrintReport.ReportName = "会员卡有效期到期报警";
                    Form.Grid.DataSource = null;
                    Form.Grid.Columns.Clear();
                    Form.Grid.UniqueKeyField = "cardno";
                    DataGridColumn colcode11 = HHColumn.MultSelectColumn(true, "选择", "selected", false, false);
                    colcode11.AllowHide = false;
                    Form.Grid.Columns.Add(colcode11);
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("会员卡号", "cardno", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("卡类型", "cardtypename", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("持卡人姓名", "holdername", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("证件号码", "holderid", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("出生日期", "holderbirthday", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("联系人电话", "holdertel", true, true));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("联系人地址", "holderadd", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("会员卡签发日期", "handoutdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("会员卡有效止期", "validdate", true, true));
                    Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.MemoColumn("状态", "cardstatename", true, true));
                    Form.Grid.ShowFooter = IsFirstLoad;
                    Form.ktype.IsVisible = false;
                    Form.Days.IsVisible = true;
                    Form.DateTypePanel.IsVisible = false;
                    break;
                #endregion
            }
            // The title follows the caption set above; DoRegainAlarmClick passes it on to the
            // restore dialog.
            Form.Title = Form.Caption.Text;
        }

        /// <summary>
        /// Returns the BaoZhiQi lead value as text. For type 2 it is DateUtils.GetDaysBetween of
        /// the chosen date (today when the text is empty) and today; for other types the number
        /// passes through, so type 1 sends a month count. Example: type 0 with days 30 gives "30".
        /// </summary>
        internal string GetBaoZhiQiDays(int days, int type, string strDate)
        {
            string preDays = days.ToString();
            if (type == 2)
            {
                DateTime nowDate = string.IsNullOrEmpty(strDate) ? Convert.ToDateTime(DateTime.Now.Date):Convert.ToDateTime(strDate);
                DateTime dateime = Convert.ToDateTime(DateTime.Now.Date);
                preDays = DateUtils.GetDaysBetween(nowDate, dateime).ToString();
            }
            return preDays;
        }

        /// <summary>
        /// Puts a saved BaoZhiQi choice into the radio buttons and shows only the matching input; a
        /// day count of 0 is shown as 1, and types other than 0, 1 and 2 change nothing.
        /// </summary>
        internal void InitRB(int days, int type, string strDate)
        {
            if (type == 0)
            {
                Form.RBDay.IsChecked = true;
                Form.RBMonth.IsChecked = false;
                Form.RBDate.IsChecked = false;
                Form.BaoZhiQiDays.Value = days == 0 ? 1 : days;
                Form.BaoZhiQiDays.IsVisible = true;
                Form.BaoZhiQiMonth.IsVisible = false;
                Form.BaoZhiQiDate.IsVisible = false;
            }
            else if (type == 1)
            {
                Form.RBDay.IsChecked = false;
                Form.RBMonth.IsChecked = true;
                Form.RBDate.IsChecked = false;
                Form.BaoZhiQiMonth.Value = days;
                Form.BaoZhiQiDays.IsVisible = false;
                Form.BaoZhiQiMonth.IsVisible = true;
                Form.BaoZhiQiDate.IsVisible = false;
                
            }
            else if (type == 2)
            {
                Form.RBDay.IsChecked = false;
                Form.RBMonth.IsChecked = false;
                Form.RBDate.IsChecked = true;
                Form.BaoZhiQiDays.IsVisible = false;
                Form.BaoZhiQiMonth.IsVisible = false;
                Form.BaoZhiQiDate.IsVisible = true;
                Form.BaoZhiQiDate.Value = strDate;
            }
        }

        /// <summary>
        /// Reacts to a radio switch by showing the matching input and resetting it to 1 day, 1
        /// month or now; nothing is saved until DoBaoZhiQiChange runs.
        /// </summary>
        internal void DoRBChange(Object sender, EventArgs e)
        {
            if (Form.RBDay.IsChecked)
            {
                Form.BaoZhiQiDays.IsVisible = true;
                Form.BaoZhiQiMonth.IsVisible = false;
                Form.BaoZhiQiDate.IsVisible = false;
                Form.BaoZhiQiDays.Value = 1;
            }
            else if (Form.RBMonth.IsChecked)
            {
                Form.BaoZhiQiDays.IsVisible = false;
                Form.BaoZhiQiMonth.IsVisible = true;
                Form.BaoZhiQiDate.IsVisible = false;
                Form.BaoZhiQiMonth.Value = 1;
            }
            else if (Form.RBDate.IsChecked)
            {
                Form.BaoZhiQiDays.IsVisible = false;
                Form.BaoZhiQiMonth.IsVisible = false;
                Form.BaoZhiQiDate.IsVisible = true;
                Form.BaoZhiQiDate.Value = DateTime.Now;
            }
        }

        internal void DoBaoZhiQiChange(Object sender, EventArgs e)
        {
            // The selected node is remembered and ChangeDayNow set first, so selection events
            // fired during the refresh restore that node instead of switching kind.
            ChangeDayNoed = Form.Tree.SelectedNode;
            this.ChangeDayNow = true;
            string type = "0"; string day="0";
            if (Form.RBDay.IsChecked)
            {
                type = "0";                
                day = Form.BaoZhiQiDays.Text;
                // Day and month types clear the picker, so BaoZhiQiDate below is stored as an
                // empty string.
                Form.BaoZhiQiDate.Value = null;
            }
            else if (Form.RBMonth.IsChecked)
            {
                type = "1";                
                day = Form.BaoZhiQiMonth.Text;
                Form.BaoZhiQiDate.Value = null;
            }
            else if (Form.RBDate.IsChecked)
            {
                type = "2";
                System.Nullable<DateTime> getdate = Form.BaoZhiQiDate.Date;
                // A cleared picker falls back to today before the span is taken.
                DateTime nowDate = getdate == null ? Convert.ToDateTime(DateTime.Now.Date):Convert.ToDateTime(Form.BaoZhiQiDate.Date);
                DateTime dateime = Convert.ToDateTime(DateTime.Now.Date);
                day = DateUtils.GetDaysBetween(nowDate, dateime).ToString();                
            }
            // Values above 10000 are capped and written back to the visible box: entering 12000
            // days stores 10000. For the date type the cap applies to the saved number only.
            if (Convert.ToInt32(day) > 10000)
            {
                if (Form.RBDay.IsChecked)
                {                    
                    Form.BaoZhiQiDays.Value = 10000;
                }
                else if (Form.RBMonth.IsChecked)
                { 
                    Form.BaoZhiQiMonth.Value = 10000;
                }
                day = "10000";
            }
            BaoZhiQiDays = Convert.ToInt32(day);
            BaoZhiQiType = Convert.ToInt32(type);
            // Type 2 keeps the picked date's text; the other types nulled the picker above and
            // save an empty string.
            BaoZhiQiDate = Form.BaoZhiQiDate.Value == null ? "" : Form.BaoZhiQiDate.Date.ToString();
            // All three keys are saved on every change so GetDefault can rebuild the choice on the
            // next load.
            BusinessCommServiceProxy service = new BusinessCommServiceProxy();
            //BaoZhiQiDays
            service.SaveSysData("WARN_BZQ_DAY", BaoZhiQiDays.ToString());
            //BaoZhiQiType
            service.SaveSysData("WARN_BZQ_TYPE", BaoZhiQiType.ToString());
            //BaoZhiQiDate
            service.SaveSysData("WARN_BZQ_DATE", BaoZhiQiDate);
            // Parameters are rebuilt before the refresh; the callback updates the count from the
            // bound rows and closes the ChangeDayNow window.
            LoadBrGridData();
            int pageindex = Form.Grid.Pager.PageIndex;
            Form.Grid.Pager.RefreshPage(PageParams, pageindex, () => { SetFormData(Form.Grid.DataSource.Count);ChangeDayNow = false;ChangeDayNoed =null;});
        }

        //加载仓库数据
        private void LoadKtype()
        {
            // Prepends an all-warehouse row with ktypeid "0" to the server list, binds it and
            // selects it; DoStockChange treats index 0 as all warehouses and stores an empty ktype
            // rather than that id.
            IList retValues = Service.LoadKtype();
            HashObject ktypelists = new HashObject();
            ktypelists["kfullname"] = "全部仓库";
            ktypelists["ktypeid"] = "0";
            retValues.Insert(0, ktypelists);
            ktypelist = retValues;
            Form.ktype.DataSource = ktypelist;
            Form.ktype.SelectedIndex = 0;
        }

        //获取系统参数默认值
        private void GetDefault()
        {
            // Loads this mode's saved settings from system data into fields and controls; modes 6
            // and 7 have none.
            BusinessCommServiceProxy Service = new BusinessCommServiceProxy();
            switch (mode)
            {
                case 1:
                    ktype = Service.GetSysData("WARNUP_KTYPE_ID").ToString();
                    // An empty saved warehouse selects the all-warehouse row; otherwise KtypeIndex
                    // finds its row, falling back to 0 when the id is no longer in the list.
                    if (string.IsNullOrEmpty(ktype))
                    {
                        Form.ktype.SelectedIndex = 0;
                    }
                    else
                    {
                        Form.ktype.SelectedIndex = KtypeIndex(ktype);
                    }
                    break;
                case 2:
                    ktype = Service.GetSysData("WARNDOWN_KTYPE_ID").ToString();
                    if (string.IsNullOrEmpty(ktype))
                    {
                        Form.ktype.SelectedIndex = 0;
                    }
                    else
                    {
                        Form.ktype.SelectedIndex = KtypeIndex(ktype);
                    }
                    break;
                case 3:
                    // A missing type reads as 0. For type 2 the date is loaded and the day count
                    // set to 0; otherwise a stored day count of 0 becomes 1.
                    BaoZhiQiType = Service.GetSysData("WARN_BZQ_TYPE")==null?0:Convert.ToInt32(Service.GetSysData("WARN_BZQ_TYPE").ToString());
                    if (BaoZhiQiType == 2)
                    {
                        BaoZhiQiDays = 0;
                        BaoZhiQiDate = Service.GetSysData("WARN_BZQ_DATE").ToString();
                    }
                    else
                    {
                        BaoZhiQiDays = Convert.ToInt32(Service.GetSysData("WARN_BZQ_DAY").ToString())==0?1:Convert.ToInt32(Service.GetSysData("WARN_BZQ_DAY").ToString());
                        BaoZhiQiDate = "";
                    }
                    // InitRB shows the loaded choice, so the radio buttons match the stored
                    // settings before the first query.
                    InitRB(BaoZhiQiDays, BaoZhiQiType, BaoZhiQiDate);
                    break;
                case 4:
                    // Saved lead days go into the Days box first, then GetDays reads them back
                    // with its caps, so the days field holds the capped value.
                    Form.Days.Text = Service.GetSysData("WARN_ARTOTAL_DAY").ToString();
                    days = GetDays();
                    break;
                case 5:
                    Form.Days.Text = Service.GetSysData("WARN_APTOTAL_DAY").ToString();
                    days = GetDays();
                    break;
                case 8:
                    Form.Days.Text = Service.GetSysData("WARN_BUYORDER_DAY").ToString();
                    days = GetDays();
                    break;
                case 9:
                    Form.Days.Text = Service.GetSysData("WARN_SALEORDER_DAY").ToString();
                    days = GetDays();
                    break;
                case 10:
                    ktype = Service.GetSysData("MIN_KTYPE_ID").ToString();
                    if (string.IsNullOrEmpty(ktype))
                    {
                        Form.ktype.SelectedIndex = 0;
                    }
                    else
                    {
                        Form.ktype.SelectedIndex = KtypeIndex(ktype);
                    }
                    break;
                case 11:
                    Form.Days.Text = Service.GetSysData("WARN_BIRTHDAY_DAY").ToString();
                    days = GetDays();
                    break;
                case 12:
                    Form.Days.Text = Service.GetSysData("WARN_VALIDATE_DAY").ToString();
                    days = GetDays();
                    break;
                default:
                    break;
            }
        }

        //获取仓库索引
        private int KtypeIndex(string ktypeid)
        {
            // Linear search by ktypeid over ktypelist; returns the first match's position, or 0,
            // the all-warehouse row, when nothing matches. LoadKtype must have run first.
            int i = 0;
            foreach (IHashObject item in ktypelist)
            {
                if (item.GetValue<string>("ktypeid", string.Empty) == ktypeid)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }

        /// <summary>
        /// 获取天数值
        /// </summary>
        /// <returns></returns>
        private int GetDays()
        {
            // Empty text is replaced by "0" in the box itself, so the parse below and any later
            // reads see a number.
            if (Form.Days.Text == string.Empty)
            {
                Form.Days.Text = "0";
            }
            int myday;
            // Mode 11 caps at 365 and every other mode at 10000; values under the cap pass
            // unchanged and negatives are not raised here. Example: 400 gives 365 in mode 11 but
            // 400 in mode 12.
            if (mode == 11) 
            {
                if (Convert.ToInt32(Form.Days.Text) > 365)
                {
                    myday = 365;
                }
                else
                {
                    myday = Convert.ToInt32(Form.Days.Text);
                }
            }
            else if (Convert.ToInt32(Form.Days.Text) > 10000)
            {
                myday = 10000;
            }
            else
            {
                myday = Convert.ToInt32(Form.Days.Text);

            }
            return myday;
        }

        /// <summary>
        /// Form load handler. The first load reads the start mode from PageParams, then fetches
        /// counts and builds the tree before columns and parameters; a reload after a tree or menu
        /// switch reuses the mode that the switch set and skips the first three steps.
        /// </summary>
        internal void DoLoading(Object sender, EventArgs e)
        {
            if (!PageReload)
            {
                mode = PageParams.GetValue<int>("mode");
                if (mode == 0)
                {
                    mode = 1;
                }
                // Counts must be read before AddTreeNode, whose GetNode picks each node's icon
                // from them.
                GetNodeResult();
                AddTreeNode();
                IniGridData();
                LoadBrGridData();
            }
            else
            {
                IniGridData();
                LoadBrGridData();
            }
        }

        #endregion

        #region 导航树控制

        private void GetNodeResult()
        {
           
             // Each returned hash object may carry several node keys; every value is copied as an
             // int with 0 as default, and a later entry overwrites an earlier one with the same
             // key.
             IList loList = Service.ExistWarningcount();
             foreach (IHashObject item in loList)
             {
                 foreach (string key in item.Keys)
                 {
                      noderesult[key] = item.GetValue<int>(key, 0);
                 }
             }
        }

        /// <summary>
        /// 刷新导航树
        /// </summary>
        private void RefreshTreeNode()
        {
            // Reads the counts again the same way, then sets each top-level node's icon from its
            // count, lit above zero; the parameter builders call it after the first load, and so
            // do the delay, cancel and restore refresh callbacks.
            IList loList = Service.ExistWarningcount();
            foreach (IHashObject item in loList)
            {
                foreach (string key in item.Keys)
                {
                    noderesult[key] = item.GetValue<int>(key, 0);
                }
            }
            foreach (TreeNode item in Form.Tree.ChildNodes)
            {
                item.Icon = noderesult.GetValue<int>(item.Data.ToString(), 0) > 0 ?
                            "Themes/Other/lighton.png" : "Themes/Other/lightoff.png";
            }
        }

        /// <summary>
        /// 设置菜单选
        /// </summary>
        private void NodeChecked()
        {
            // Checks the first node in tree order that has alerts; if no node has any, nothing is
            // checked.
            foreach (TreeNode item in Form.Tree.ChildNodes)
            {
                if (noderesult.GetValue<int>(item.Data.ToString(), 0) > 0)
                {
                    item.IsChecked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 获取节点信息
        /// </summary>
        /// <param name="text"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private TreeNode GetNode(string text, string data)
        {
            // Data is the key used both for the count lookup here and for GetMode when the node is
            // selected.
            TreeNode item = new TreeNode { Text = text, Data = data };
            item.Icon = noderesult.GetValue<int>(data, 0) > 0 ?"Themes/Other/lighton.png":"Themes/Other/lightoff.png";
            return item;
        }


        /// <summary>
        /// 添加树控制
        /// </summary>
        private void AddTreeNode()
        {            
            // This local mode holds the BalanceMode system value and hides the field; the overdue
            // receivable and payable nodes appear only when it is "0" or "2".
            string mode = CarpaClient.SysData.GetSysData("BalanceMode").ToString();
            //库存商品超上限
            if (CarpaClient.Common.LimitUtils.Limit(254))
            {
                Form.Tree.ChildNodes.Add(GetNode("库存商品上限", "warnup"));
            }
            //库存商品超下限
            if (CarpaClient.Common.LimitUtils.Limit(255))
            {
                Form.Tree.ChildNodes.Add(GetNode("库存商品下限", "warndown"));
            }
            //库存商品保质期
            if (CarpaClient.Common.LimitUtils.Limit(251))
            {
                Form.Tree.ChildNodes.Add(GetNode("库存商品保质期", "baozhiqi"));
            }
            //超期应收款 需要判断表结算下才显示
            if (CarpaClient.Common.LimitUtils.Limit(275))
            {
                if (mode == "0"  || mode == "2")//单据                
                {
                    Form.Tree.ChildNodes.Add(GetNode("超期应收款", "vchartotal"));                    
                }
            }
            //超期应付款
            if (CarpaClient.Common.LimitUtils.Limit(334))
            {
                if (mode == "0" || mode == "2")//单据                
                {
                    Form.Tree.ChildNodes.Add(GetNode("超期应付款", "vchaptotal"));
                }                
            }
            //应收应付上限报警
            if (CarpaClient.Common.LimitUtils.Limit(267))
            {
                // A single right controls both the receivable and the payable limit nodes.
                Form.Tree.ChildNodes.Add(GetNode("应收款上限", "ar"));
                Form.Tree.ChildNodes.Add(GetNode("应付款上限", "ap"));
            }
            //到期进货订单报警
            if (CarpaClient.Common.LimitUtils.Limit(212))
            {
                Form.Tree.ChildNodes.Add(GetNode("到期进货订单", "orderalarm0"));
            }
            //到期销售订单报警
            if (CarpaClient.Common.LimitUtils.Limit(241))
            {
                Form.Tree.ChildNodes.Add(GetNode("到期销售订单", "orderalarm1"));
            }
            //负库存报警
            if (CarpaClient.Common.LimitUtils.Limit(256))
            {
                Form.Tree.ChildNodes.Add(GetNode("负库存报警", "minusstock"));
            }

            //会员生日报警
            if (CarpaClient.Common.LimitUtils.Limit(443))
            {
                Form.Tree.ChildNodes.Add(GetNode("会员生日报警", "vipbirthday"));
            }

            //会员卡有效期到期报警
            if (CarpaClient.Common.LimitUtils.Limit(890))
            {
                Form.Tree.ChildNodes.Add(GetNode("会员卡有效期到期报警", "validdate"));
            }
        }
              
        #endregion

        #region 报警TreeNode控制
        /// <summary>
        /// Rendering hook that leaves nodes unchanged, so icons come only from GetNode and
        /// RefreshTreeNode.
        /// </summary>
        internal void DoTreeNodeRendering(Object sender, TreeNodeRenderingEventArgs e)
        {
        }

        #endregion

        #region 报警导航树切换
        internal void DoSelectionChanged(Object sender, EventArgs e)
        {
            // During a lead-day or BaoZhiQi refresh the remembered node is reselected and the
            // current kind kept; otherwise the node's Data picks the new mode, the grid config is
            // saved before the columns are replaced, and the form reloads with PageReload set.
            if (ChangeDayNow)
            {
                if (ChangeDayNoed == null)
                {
                    return;
                }
                Form.Tree.SelectedNode = ChangeDayNoed;
            }
            else
            {
                string treedata = Form.Tree.SelectedNode.Data.ToString();
                mode = GetMode(treedata);
                PageReload = true;
                Form.Grid.SaveGridConfig();
                Form.Refresh();
            }
        }
        #endregion

        #region 筛选

        //筛选按钮点击事件
        internal void DoScreening(Object sender, EventArgs e)
        {
            // Screening is refused while the grid is merged or grouped.
            XWGridState state = Form.Grid.XWGridState;
            //判断筛选时，表格是否处于合并状态
            UIUtils.CheckError(state == XWGridState.MergeAll, "合并状态时，不能使用筛选。");
            //判断筛选时，表格是否处于分组状态
            UIUtils.CheckError(state == XWGridState.GroupAttribute, "分组状态时，不能使用筛选。");
            // The dialog is seeded with the last accepted screening values so it reopens with
            // them.
            CarpaClient.Other.ScreeningAction action = new ScreeningAction();
            action.TargetGrid = this.Form.Grid;
            action.PageParams["ScreeningValue1"] = ScreeningValue1;
            action.PageParams["ScreeningValue2"] = ScreeningValue2;
            action.PageParams["FilterType"] = FilterType;

            action.PageParams["ColumnIndex"] = ColumnIndex;

            // On OK the visible panel decides FilterType and which values are kept; if none of the
            // listed panels is visible, only ColumnIndex changes and the previous values stay.
            action.Form.Ok += (sender1, e1) =>
            {
                ColumnIndex = action.Form.Columns.SelectedIndex;
                if (action.Form.PValue.IsVisible)
                {

                    ScreeningValue1 = action.Form.Value.Text;                  
                    FilterType = "PValue";
                }
                else if (action.Form.PNumber.IsVisible)
                {

                    ScreeningValue1 = action.Form.NumberValue1.Text;
                    ScreeningValue2 = action.Form.NumberValue2.Text;                   
                    FilterType = "PNumber";

                }
                else if (action.Form.PDate.IsVisible)
                {

                    ScreeningValue1 = action.Form.StartDate.Text;
                    ScreeningValue2 = action.Form.EndDate.Text;                 
                    FilterType = "PDate";

                }
                else if (action.Form.PEnum.IsVisible)
                {

                    // Enum filters keep the selected index as text.
                    ScreeningValue1 = action.Form.EnumValue.SelectedIndex.ToString();
                  
                    FilterType = "PEnum";

                }
                else if (action.Form.PBool.IsVisible)
                {

                    // Bool filters store "0" when the true box is checked and "1" otherwise.
                    ScreeningValue1 = (action.Form.TrueCheck.IsChecked ? 0 : 1).ToString();
                 
                    FilterType = "PBool";

                }
                else if (action.Form.PDateTime.IsVisible)
                {

                    // Date-time bounds join the date text and time text with a single space.
                    ScreeningValue1 = action.Form.StartDateTime.Text + " " + action.Form.StartTime.Text;
                    ScreeningValue2 = action.Form.EndDateTime.Text + " " + action.Form.EndTime.Text;
                    FilterType = "PDateTime";
                }

            };
            action.ExecuteModal();

        }

        #endregion

        #region 获取报警模式
        /// <summary>
        /// 获取报警模式
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private int GetMode(string nodeName)
        {
            // Maps a tree node's Data key to the mode number used throughout; an unknown key gives
            // 0, which matches no case in the mode switches.
            switch (nodeName)
            {

                case "warnup": return 1;//仓库商品超上限
                case "warndown": return 2;//仓库商品超下限
                case "baozhiqi": return 3;//商品按单保质期
                case "vchartotal": return 4;//超期应收款单
                case "vchaptotal": return 5;//超期应付款单                
                case "ar": return 6;//应收上限报警单位
                case "ap": return 7;//应付上限报警单位                
                case "orderalarm0": return 8;//到期进货订单列表
                case "orderalarm1": return 9;//到期销售订单列表
                case "minusstock": return 10;//商品负数警告
                case "vipbirthday": return 11;//会员生日报警
                case "validdate": return 12;//会员有效期报警
                default: return 0;
            }
        }
        #endregion

        #region 预警界面加载，导航树切换后，gird宽度控制

        //*************************************************************
        /// <summary>
        /// 改变列表宽度
        /// </summary>
        internal void OnLoaded(Object sender, EventArgs e)
        {
            // Grid width is the host width less the tree width and a margin of 30; the tree's
            // height then follows the grid's.
            Form.Grid.Width = UIUtils.ApplicationHostSize.Width - Form.Tree.Width - 30;
            Form.BarWidth.Width = UIUtils.ApplicationHostSize.Width - 400;
            Form.Tree.Height = Form.Grid.Height;
            // With auto alerts on and the page opened with auto set to 1, the node whose text
            // equals modeName is checked, and nothing is checked when no text matches; in every
            // other case the first node with alerts is checked.
            if (SysCon.AutoWarn)
            {
                if (PageParams.GetValue<int>("auto") == 1)
                {
                    if (mode > 0)
                    {
                        foreach (TreeNode item in Form.Tree.ChildNodes)
                        {
                            if (item.Text == PageParams.GetValue<string>("modeName", ""))
                            {
                                item.IsChecked = true;
                                break;
                            }
                        }

                    }
                }
                else 
                {
                    NodeChecked();
                }
            }
            else
            {
                NodeChecked();
            }
        }

        #endregion

        #region 关闭

        #region 帮助
        internal void DoHelp(Object sender, EventArgs e)
        {
            HelpOcx help = new HelpOcx();
            help.UseHelpChm("启动报警");
        }
        #endregion

        internal void DoClose(Object sender, EventArgs e)
        {
            this.Form.Close();
        }
        #endregion

        #region 修改报警参数

        #region 切换仓库

        internal void DoStockChange(Object sender, EventArgs e)
        {
            BusinessCommServiceProxy Service = new BusinessCommServiceProxy();
            // Blank text or the first row means all warehouses and stores an empty ktype; any
            // other row's ktypeid is read from ktypelist at the same index, which lines up because
            // that list is the combo's data source.
            int selectindex = Form.ktype.SelectedIndex;
            int pageindex = Form.Grid.Pager.PageIndex;
            if (Form.ktype.Text.Trim() == string.Empty || selectindex == 0)
            {
                ktype = string.Empty;
            }
            else
            {
                IHashObject item = (IHashObject)ktypelist[selectindex];
                ktype = item.GetValue<string>("ktypeid", string.Empty);
            }

            // Modes 1, 2, 3 and 10 each save under their own key, and GetDefault reads back the
            // keys for modes 1, 2 and 10; other modes save nothing.
            switch (mode)
            {
                case 1:
                    Service.SaveSysData("WARNUP_KTYPE_ID", ktype);
                    break;
                case 2:
                    Service.SaveSysData("WARNDOWN_KTYPE_ID", ktype);
                    break;
                case 3:
                    Service.SaveSysData("ZEMO_KTYPE_ID", ktype);
                    break;
                case 10:
                    Service.SaveSysData("MIN_KTYPE_ID", ktype);
                    break;
            }

            // The page index read above is passed back, so the requery returns to the same page.
            LoadBrGridData();
            Form.Grid.Pager.RefreshPage(PageParams, pageindex);
        }
        #endregion

        #region 修改提前报警天数

        internal void DoDaysChange(Object sender, EventArgs e)
        {
            // Remembers the node and opens the ChangeDayNow window so selection events during the
            // refresh keep the current kind.
            ChangeDayNoed = Form.Tree.SelectedNode;
            ChangeDayNow = true;
            BusinessCommServiceProxy Service = new BusinessCommServiceProxy();
            // A null value becomes 0, and negative values are raised to 0.
            if (Form.Days.Value == null)
            {
                Form.Days.Value = 0;
                Form.Days.Text = "0";
            }
            if (Convert.ToInt32(Form.Days.Value) < 0)
            {
                Form.Days.Value = 0;
            }
            // Mode 11 caps at 365; below the cap the value is parsed again from the text. GetDays
            // then reads the text and applies its own cap, 365 for mode 11 and 10000 otherwise.
            if (mode == 11)
            {
                if(Convert.ToInt32(Form.Days.Value) > 365)
                {
                    Form.Days.Value = 365;
                }
                else
                {
                    Form.Days.Value = Convert.ToInt32(Form.Days.Text);
                }
            }
            days = GetDays();

            // Each day-based kind saves under its own key, which GetDefault reads back; mode 3
            // writes WARN_BZQ_DAY, the key DoBaoZhiQiChange also writes. Modes 1, 2, 6, 7 and 10
            // save nothing but are still queried again.
            switch (mode)
            {
                case 3:
                    Service.SaveSysData("WARN_BZQ_DAY", days.ToString());
                    break;
                case 4:
                    Service.SaveSysData("WARN_ARTOTAL_DAY", days.ToString());
                    break;
                case 5:
                    Service.SaveSysData("WARN_APTOTAL_DAY", days.ToString());
                    break;
                case 8:
                    Service.SaveSysData("WARN_BUYORDER_DAY", days.ToString());
                    break;
                case 9:
                    Service.SaveSysData("WARN_SALEORDER_DAY", days.ToString());
                    break;
                case 11:
                    Service.SaveSysData("WARN_BIRTHDAY_DAY", days.ToString());
                    break;
                case 12:
                    Service.SaveSysData("WARN_VALIDATE_DAY", days.ToString());
                    break;
            }
            LoadBrGridData();
            int pageindex = Form.Grid.Pager.PageIndex;
            // The callback updates the count from the bound rows and closes the ChangeDayNow
            // window.
            Form.Grid.Pager.RefreshPage(PageParams, pageindex, () => { SetFormData(Form.Grid.DataSource.Count);ChangeDayNow = false;ChangeDayNoed = null;});
        }

        internal void DoShowBill(Object sender, EventArgs e)
        {
            ShowBillHelper.ShowBill(Form.Grid.SelectedRowData, BillOpenState.Query);
        }

        //双击预警单
        internal void DoRowDoubleClick(Object sender, EventArgs e)
        {
            // Double-click opens a bill only for modes 4, 5, 8 and 9, the kinds that show the
            // ShowBill button.
            switch (mode)
            {
                case 4:
                case 5:
                case 8:
                case 9:
                    DoShowBill(sender, e);
                    break;
            }
        }
        #endregion

        #region 设置单据列按钮状态
        internal void ChangeButtou(Boolean flag)
        {
            // flag is true when the list is empty: delay, cancel and show-bill are disabled, while
            // restore stays enabled since its dialog does not use the grid rows.
            if (flag)
            {
                Form.DelayAlarm.IsEnabled = false;
                Form.CancleAlarm.IsEnabled = false;
                Form.RegainAlarm.IsEnabled = true;
                Form.ShowBill.IsEnabled = false;
            }
            else
            {
                Form.DelayAlarm.IsEnabled = true;
                Form.CancleAlarm.IsEnabled = true;
                Form.RegainAlarm.IsEnabled = true;
                Form.ShowBill.IsEnabled = true;
            }
        }
        #endregion

        #region 延迟报警
        internal void DoDelayAlarmClick(Object sender, EventArgs e)
        {

            // An empty grid ends the action without a message.
            if (!CheckGridDataExist())
            {
                return;
            }
            //选择要延期报警的数据
            IList lists = Form.Grid.SelectedItems;
            // With no ticked rows the error message is raised.
            if (lists.Count <= 0)
            {
                //报错
                UIUtils.CheckError(lists.Count <= 0, "请勾选要延期报警的记录!");
            }
            // The login date, as yyyy-MM-dd, is both the dialog's default and the lower bound for
            // an absolute date.
            string date = Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd");
            WarningPostponedDateAction action = new WarningPostponedDateAction();
            //传入当是只日期
            action.PageParams["Date"] = date;
            // The dialog returns either a date or a day count: a hyphen marks a date (iFlag 0),
            // anything else is read as days to add (iFlag 1). Example: "7" moves each row seven
            // days past its own base date, while a hyphenated value is used as the exact date.
            action.Form.Ok += (sender1, e1) =>
            {
                //返回的是加几天还是当期报警的日期
                string outDate = action.PageParams.GetValue<string>("OutDate");
                //标记，只能是加某天或具体哪天
                int iFlag = outDate.IndexOf("-") > -1 ? 0 : 1;
                if (iFlag == 0)
                {
                    //具体哪天
                    if (Convert.ToDateTime(outDate)<Convert.ToDateTime(date))
                    {
                        UIUtils.CheckAlert(true, "延迟的日期不能比当前日期小！");
                        return;
                    }
                }
                Galbenia.Windows.Common.MessageBox.ConfirmOk("当前操作将影响所有选择的条目，您确定要继续吗？", () =>
                {
                    // Only modes 4 to 9 are updated; other modes confirm and then do nothing.
                    if (mode >= 4 && mode <= 9)
                    {
                        SetDelayAlarm(lists, iFlag, outDate, date);
                    }
                });

            };
            action.ExecuteModal();
        }


        /// <summary>
        /// Sends one update per selected row with mode 2 and the new alert date, then refreshes the
        /// page, the count and the tree icons.
        /// </summary>
        private void SetDelayAlarm(IList lists, int iFlag, string outDate, string inDate)
        {
            string vchcode = string.Empty;
            string inDelayDate = string.Empty;
            string curDelayDate = string.Empty;
            string deloutDate = string.Empty;
            int vchtype = 0;
            int pageindex = Form.Grid.Pager.PageIndex;
            foreach (IHashObject item in lists)
            {
                curDelayDate = item.GetValue<string>("delaydate", string.Empty);
                // Unit limit kinds key rows by btypeid, the others by vchcode.
                if (mode == 6 || mode == 7)
                {
                    vchcode = item.GetValue<string>("btypeid", string.Empty);
                }
                else
                {
                    vchcode = item.GetValue<string>("vchcode", string.Empty);
                }
                // For overdue bill kinds an absolute date must not precede the row's due date; on
                // failure the loop stops, rows handled earlier stay updated, and the refresh at
                // the end is skipped.
                if (mode == 4 || mode == 5)
                {
                    if (iFlag == 0)
                    {
                        inDelayDate = item.GetValue<string>("gatheringdate", string.Empty);
                        if (Convert.ToDateTime(outDate) < Convert.ToDateTime(inDelayDate))
                        {
                            UIUtils.CheckAlert(true, string.Format("({0})延迟的日期不能比当前日期小！", inDelayDate));
                            return;
                        }
                    }
                }

                // Base date for a row with no delay yet: order kinds use the bill date, overdue
                // kinds the due date, unit kinds nothing. An empty base, or one earlier than the
                // login date, becomes the login date.
                if (curDelayDate == string.Empty)
                {
                    if (mode == 8 || mode == 9)
                    {
                        curDelayDate = item.GetValue<string>("date", string.Empty);
                    }
                    else if (mode != 6 && mode != 7)
                    {
                        curDelayDate = item.GetValue<string>("gatheringdate", string.Empty);
                    }
                }
                if (curDelayDate == string.Empty)
                {
                    curDelayDate = inDate;
                }
                if (Convert.ToDateTime(curDelayDate) < Convert.ToDateTime(inDate))
                {
                    curDelayDate = inDate;
                }
                // Worked case: base empty, login date D and outDate "5": the base becomes D and
                // the stored date is D plus five days, as yyyy-MM-dd.
                if (iFlag == 1)
                {
                    //加几天
                    //报警数据原有日期
                    DateTime olddate = Convert.ToDateTime(curDelayDate);
                    //加上天数后日期
                    deloutDate = olddate.AddDays(Convert.ToInt32(outDate)).ToString("yyyy-MM-dd");
                }
                else
                {
                    //直接就是日期
                    deloutDate = outDate;
                }
                // sztype comes from GetTypeInfo; only mode 9 uses the row's own vchtype.
                vchtype = GetTypeInfo(item.GetValue<int>("vchtype", 0));
                HashObject PageParas = new HashObject();
                // id and mothod are 0 in both delay and cancel; mode 2 with the computed date is
                // the delay request, while SetCancleAlarm sends mode 1 with an empty date.
                PageParas["mothod"] = 0;
                PageParas["id"] = 0;
                PageParas["sztype"] = vchtype;
                PageParas["typeid"] = vchcode;
                PageParas["mode"] = 2;
                PageParas["date"] = deloutDate;
                Service.UpdateUnWarningList(PageParas);
            }


            //重新刷新 原来界面
             Form.Grid.Pager.RefreshPage(PageParams, pageindex, () => { SetFormData(Form.Grid.DataSource.Count);RefreshTreeNode(); });

        }

        /// <summary>
        /// Turns the page mode into the type code sent as sztype: 4 gives 4, 5 gives 3, 6 gives 5,
        /// 7 gives 6, 8 gives 7, mode 9 passes the row's vchtype through, and any other mode gives
        /// 0.
        /// </summary>
        private int GetTypeInfo(int vchtype)
        {
            switch (mode)
            {
                case 4:
                    return 4;
                case 5:
                    return 3;
                case 6:
                    return 5;
                case 7:
                    return 6;
                case 8:
                    return 7;
                case 9:
                    return vchtype;
                default:
                    return 0;
            }

        }

        #endregion

        /// <summary>
        /// False when the grid has no bound rows; delay and cancel use it to stop without a
        /// message.
        /// </summary>
        private bool CheckGridDataExist()
        {
            if (Form.Grid.DataSource.Count <= 0)
            {
                return false;
            }
            return true;
        }

        #region 取消报警
        internal void DoCancleAlarmClick(Object sender, EventArgs e)
        {
            if (!CheckGridDataExist())
            {
                return;
            }
            //选择要取消报警的单条数据
            IList lists = Form.Grid.SelectedItems;
            if (lists.Count <= 0)
            {
                //报错
                UIUtils.CheckError(lists.Count <= 0, "请勾选要取消报警的记录!");
            }
            // One confirmation covers all ticked rows; modes outside 4 to 9 do nothing after
            // confirming.
            Galbenia.Windows.Common.MessageBox.ConfirmOk("当前操作将影响所有选择的条目，您确定要继续吗？", () =>
            {
                if (mode >= 4 && mode <= 9)
                {
                    SetCancleAlarm(lists);
                }
            });
        }

        private void SetCancleAlarm(IList lists)
        {
            string vchcode = string.Empty;
            int vchtype = 0;
            // The page index is captured before the updates so the refresh after the loop returns
            // to the same page.
            int pageindex = Form.Grid.Pager.PageIndex;
            foreach (IHashObject item in lists)
            {
                //预警类型
                vchtype = GetTypeInfo(item.GetValue<int>("vchtype", 0));
                //获取预警的单据或单位ID               
                vchcode = vchtype == 5 || vchtype == 6 ? item.GetValue<string>("btypeid", string.Empty) : item.GetValue<string>("vchcode", string.Empty);
                HashObject PageParas = new HashObject();
                PageParas["mothod"] = 0;//取消报警
                PageParas["id"] = 0;
                PageParas["sztype"] = vchtype;
                PageParas["typeid"] = vchcode;
                // mode 1 with an empty date is the cancel request, so no date arithmetic is
                // needed.
                PageParas["mode"] = 1;
                PageParas["date"] = string.Empty;
                Service.UpdateUnWarningList(PageParas);
            }
            //重新加载
            Form.Grid.Pager.RefreshPage(PageParams, pageindex, () => { SetFormData(Form.Grid.DataSource.Count); RefreshTreeNode(); });

        }
        #endregion

        #region 恢复报警
        internal void DoRegainAlarmClick(Object sender, EventArgs e)
        {
            // Restoring happens in the WarningModifyDetailAction dialog, which receives the mode
            // and title; whatever is done there, closing it refreshes the page, the count and the
            // tree icons.
            WarningModifyDetailAction action = new WarningModifyDetailAction();
            action.PageParams["mode"] = mode;
            action.PageParams["title"] = Form.Title;
            int pageIndexs = Form.Grid.Pager.PageIndex;
            action.Form.Closed += (sender1, e1) =>
            {
                //重新加载
                Form.Grid.Pager.RefreshPage(PageParams, pageIndexs, () => { SetFormData(Form.Grid.DataSource.Count); RefreshTreeNode();});
            };
            action.ExecuteModal();
        }
        #endregion

        #region 自动报警设置
        internal void DoAutoWarnClick(Object sender, EventArgs e)
        {
            BusinessCommServiceProxy retService = new BusinessCommServiceProxy();
            // Saves the switch as 1 or 0 under SYS_ALARM_RUN and updates the in-memory SysCon
            // value that Initialize and OnLoaded read.
            int autowarn = Form.AutoWarn.IsChecked ? 1 : 0;
            retService.SaveSysData("SYS_ALARM_RUN", autowarn.ToString());
            SysCon.SetSysCon(SysParamName.AutoWarn, Form.AutoWarn.IsChecked);
        }
        #endregion

        #endregion

        internal void DoFormClosing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Writes the close entry that pairs with the view entry logged in Initialize.
            BusinessComm.WriteLog(Form.Caption.Text, "关闭", "", 0);
        }
    }
}
