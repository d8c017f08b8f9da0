/*
 * Runs the main navigation page with two jobs. First, it builds icon canvases for eight business
 * sections from per-user icon configuration and opens pages from them after permission checks.
 * Second, it fills a home desk with summary captions, six grids and four charts, switched by a
 * clickable caption tab. `selectedDeskTab` decides which section `ExecRefresh` shows.
 * `ExecRefresh` reloads `myDeskCaptionData` first, and the grid callbacks use its totals as the
 * divisor for each row's rate. `rowindex` carries the selected row of `Grid_TotalState` across
 * rebinds. `InitHomePage` has to run before any argument-less refresh, because it sets
 * `selectedDeskTab` and wires the grid events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Browser;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Newtonsoft.Json;
using Carpa.Silverlight;
using CarpaClient.CreateMenu;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using System.Collections;
using System.Collections.Generic;
using Button = System.Windows.Controls.Button;
using Control = Galbenia.Windows.Controls.Control;
using Image = Galbenia.Windows.Controls.Image;
using Label = Galbenia.Windows.Controls.Label;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using Application = System.Windows.Application;
using CarpaClient.Vch;

namespace CarpaClient
{
    [WebServiceProxyType(typeof(NavPageServiceProxy))]
	public partial class NavigatePage : Form
	{
        /// <summary>
        /// Holds the data source of `Grid_TotalState` as captured by its `BeforeDataBind` handler;
        /// that handler is the only place that writes it.
        /// </summary>
        IList list;
        /// <summary>
        /// Row index of `Grid_TotalState` to select again after each rebind. It is set when a row
        /// is expanded or collapsed and when `ShowTotalContent` starts, and it is read in
        /// `Grid_TotalState_AfterDataBind`; it starts at 0, the first row.
        /// </summary>
        int rowindex = 0;
        /// <summary>
        /// Caption block whose integer `Tag` (0 to 4) picks the home section that `ExecRefresh()`
        /// shows. `InitHomePage` sets it to `deskTab0` and `TopCaptionClick` replaces it; before
        /// `InitHomePage` runs it is null, so `ExecRefresh()` cannot be used yet.
        /// </summary>
        private GridBlock selectedDeskTab;
        /// <summary>
        /// Caption totals from `GetMainPageCaption`, reloaded at the start of every
        /// `ExecRefresh(tag)`. The grid callbacks read `saletotal`, `buytotal` and `stocktotal`
        /// from it as the divisor for the `rate` column, and they skip that step while it is still
        /// null.
        /// </summary>
        IHashObject myDeskCaptionData;

        /// <summary>
        /// The `Loading` and `Loaded` handlers are attached before `InitializeComponent`, so the
        /// grid columns are added when the page starts loading and the host resize subscription is
        /// made once the page has loaded.
        /// </summary>
        public NavigatePage()
		    : base()
        {
            // `InitHomePageGridColumn` only appends columns, so this handler firing a second time
            // would give each grid a second set of identical columns.
            this.Loading += delegate { this.InitHomePageGridColumn(); };
            this.Loaded += this.PageLoaded;
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs after base initialisation. It hides the `Home` tab when limit 891 fails its
        /// visibility check, writes the banner text, selects tab 1 on both tab controls, sizes the
        /// canvases to the host, and in finance mode renames two report labels on the right panel.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            if (!LimitUtils.Limit(891, OperatorLimit.可见, 0))
            {
                this.Home.IsVisible = false;
            }
            // `SetBbText` must come before `CanvasSizeSet`, because the sizing reads
            // `BbText0.Text` to decide whether to reserve 40 extra pixels for the banner.
            this.SetBbText();
            // Both tab controls start at index 1, not at the home desk (index 0). The home data is
            // therefore first loaded only when `DoActiveTab` receives tag 0.
            this.pgNav.SelectedTabIndex = 1;
            this.pgRight.SelectedTabIndex = 1;
            this.CanvasSizeSet();

            if (SysData.FINANCE)
            {
                // Both labels are looked up by name in `pgRight` and their `Text` is set right
                // away, so the markup is expected to contain `TAccountJYQK` and `TAccountCashBank`
                // whenever `SysData.FINANCE` is on.
                var JYQK = pgRight.FindName("TAccountJYQK") as Galbenia.Windows.Controls.Label;
                var CashBank = pgRight.FindName("TAccountCashBank") as Galbenia.Windows.Controls.Label;
                JYQK.Text = "经营情况表(业务)";
                CashBank.Text = "资产负债表(业务)";
            }
        }

        /// <summary>
        /// Copies the string stored under "vtext" in the server context onto all ten banner labels.
        /// All labels get the same font, size 27, bold italic style, colour and one shared
        /// drop-shadow instance. The `as string` cast gives null when the key is missing or holds
        /// another type.
        /// </summary>
        private void SetBbText()
        {
            Label[] Lbs = { this.BbText0, this.BbText, this.BbText2, this.BbText3, this.BbText4, this.BbText5, this.BbText6, this.BbText7, this.BbText8, this.BbText9 };
            string vtext = base.ServerContext["vtext"] as string;
            FontFamily fontFamily = new FontFamily("Microsoft YaHei");
            DropShadowEffect dsEffect = new DropShadowEffect()
            {
                BlurRadius = 3,
                Opacity = 0.5,
                Color = Color.FromArgb(1, 173, 216, 230),
            };
            // The same `FontFamily` and `DropShadowEffect` objects are assigned to every label, so
            // all ten labels share one effect instance.
            foreach (Label lb in Lbs)
            {
                lb.Text = vtext;
                lb.FontFamily = fontFamily;
                lb.FontSize = 27;
                lb.BoldFont = true;
                lb.TextColor = "#3ecfff";
                lb.FontStyle = FontStyles.Italic;
                lb.Effect = dsEffect;
            }

            // The banner block is shown only when vtext is non-empty. That is the same test
            // `CanvasSizeSet` makes through `BbText0.Text` when it reserves height, so the two
            // stay in step.
            this.BbBlock0.IsVisible = !string.IsNullOrEmpty(vtext);
        }

        /// <summary>
        /// Shared by all six home grids. It adds a refresh item bound to F5 and `DoF5` to the
        /// grid's popup menu unless one is already there. It then aims the page's single
        /// `PrintReport` action at the grid whose menu opened, choosing the report name from that
        /// grid's name.
        /// </summary>
        private void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            PopupMenu PopUpMenu = e.PopupMenu;
            MenuItem menuItem = new MenuItem();
            menuItem.BeginGroup = true;
            menuItem.Text = "刷新数据";
            menuItem.Shortcut = Shortcut.F5;
            menuItem.IsEnabled = true;
            menuItem.Click += DoF5;
            // The popup menu raises this event each time it loads. Without the containment check,
            // every opening would append another refresh item.
            if (!ClientBillUtils.CheckContainsMenuItem(PopUpMenu, menuItem))
            {
                PopUpMenu.Items.Add(menuItem);
            }
            //打印功能
            var GridName = e.TargetGrid.Name;
            // There is one `ReportAction` for the whole page, so its `Grid` and `ReportName`
            // follow whichever grid's menu loaded last. A grid name not listed in the switch keeps
            // the previous report name.
            var print = this.FindControl<ReportAction>("PrintReport");
            print.Grid = GridName;
            switch (GridName)
            {
                case "Grid_S":
                    print.ReportName = "图形报表-销售状况";
                    break;
                case "Grid_Buy":
                    print.ReportName = "图形报表-进货状况";
                    break;
                case "Grid_Ktype":
                    print.ReportName = "图形报表-仓库库存状况";
                    break;
                case "Grid_KtypeP":
                    print.ReportName = "图形报表-商品库存状况";
                    break;
                case "Grid_TotalState":
                    print.ReportName = "图形报表-资金状况";
                    break;
                case "Grid_wl":
                    print.ReportName = "图形报表-往来状况";
                    break;
            }
        }

        //数据准备前
        private void Grid_Buy_BeforeDataBind(object sender, EventArgs e)
        {
            // This handler is registered for `Grid_Buy`, `Grid_Ktype` and `Grid_KtypeP`. It passes
            // `sender` rather than a fixed grid, so each call rewrites the `total` and `rate`
            // columns of the grid actually being bound.
            CarpaClient.Common.ReportCommon.ReplaceCostToMack(sender as XWGrid, "total", "rate");
        }

        /// <summary>
        /// Before `Grid_TotalState` binds, each row gets its account values set from its `atypeid`.
        /// The row also gets an `ltotal` field equal to `ttl` plus `ttl00`, each passed through
        /// `FormatData.FormatTotal` before and after adding. For example, ttl 500 and ttl00 -120
        /// give ltotal 380.
        /// </summary>
        private void Grid_TotalState_BeforeDataBind(object sender, EventArgs e)
        {
            list = (sender as XWGrid).DataSource;
            // An empty data source returns at once. The `list` field then still refers to that
            // empty source, and no row is touched.
            if (list.Count == 0)
            {
                return;
            }
            decimal ttl1;
            decimal ttl2;
            decimal total;
            foreach (IHashObject row in list)
            {
                CarpaClient.Vch.ClientBillUtils.SetAtypeValue(row, row.GetValue<string>("atypeid"));
                ttl1 = CarpaClient.FormatData.FormatTotal(row.GetValue<decimal>("ttl"));
                ttl2 = CarpaClient.FormatData.FormatTotal(row.GetValue<decimal>("ttl00"));
                total = ttl1 + ttl2;
                // `ltotal` is the field bound to the "累计金额" column and the value `ShowTotalChart`
                // plots, so this loop has to finish before binding for both to show the sum.
                row["ltotal"] = CarpaClient.FormatData.FormatTotal(total);
            }
        }
        
        private void Grid_TotalState_AfterDataBind(object sender, EventArgs e)
        {
            // Restores the selection stored in `rowindex`, which the toggle handler or
            // `ShowTotalContent` saved before the rows were rebound.
            this.Grid_TotalState.SelectedRowIndex = this.rowindex;
        }

        private void DoGridRowToggleExpanded(object sender, DataGridRowToggleExpandedEventArgs e)
        {
            // Records the row the user expanded or collapsed, so the next rebind of
            // `Grid_TotalState` reselects it instead of jumping elsewhere.
            this.rowindex = e.RowIndex;
        }

        /// <summary>
        /// Prefix test on account ids. It takes the first `atypeid.Length` characters of the row's
        /// `atypeid` (empty when missing) and compares them with the argument. For example, "00001"
        /// against a row id "0000100002" gives true. A row id shorter than the argument makes
        /// `Substring` throw `ArgumentOutOfRangeException`.
        /// </summary>
        private bool ContainKeyInAtypeid(IHashObject obj,string atypeid)
        {
            int num = atypeid.Length;
            string sub = obj.GetValue<string>("atypeid", string.Empty).Substring(0, num);
            return atypeid.Equals(sub);
        }

        internal void DoGridSaleBeforeBind(object sender, EventArgs e)
        {
            // Unlike the buy handler, this one always rewrites `Grid_S` by field, whatever the
            // sender.
            CarpaClient.Common.ReportCommon.ReplaceSaleToMack(Grid_S, "total", "rate");
        }

        /// <summary>
        /// One-time wiring of the home desk. All six grids get report mode 0 and the shared popup
        /// handler, and each grid gets its bind handlers. The caption masks are applied and
        /// `deskTab0` becomes the current section. Each call attaches the handlers again, so
        /// `DoActiveTab` only calls this while `txt_MSaleTotal` is still empty.
        /// </summary>
        internal void InitHomePage()
        {
            GraspGrid[] Grids = { Grid_S, Grid_Buy, Grid_Ktype, Grid_KtypeP, Grid_TotalState, Grid_wl };
            EventHandler<XWGridPopopMenuEventArgs> eh2 = this.Grid_PopopMenuLoaded;
            foreach (var Grid in Grids)
            {
                // Runs for every home grid before any data arrives, so each has its report mode
                // set before its first bind.
                CarpaClient.Common.ReportCommon.SetReportMode(Grid, 0);
                Grid.PopopMenuLoaded += eh2;
            }

            this.Grid_S.BeforeDataBind += this.DoGridSaleBeforeBind;
            this.Grid_Buy.BeforeDataBind += this.Grid_Buy_BeforeDataBind;
            this.Grid_Ktype.BeforeDataBind += this.Grid_Buy_BeforeDataBind;
            this.Grid_KtypeP.BeforeDataBind += this.Grid_Buy_BeforeDataBind;
            this.Grid_TotalState.AfterDataBind += this.Grid_TotalState_AfterDataBind;
            this.Grid_TotalState.BeforeDataBind += this.Grid_TotalState_BeforeDataBind;
            this.Grid_TotalState.RowToggleExpanded += this.DoGridRowToggleExpanded;
            // When the totals grid has loaded, its account-name column is made non-hideable and
            // the chart is drawn from whatever rows are already bound. `ShowTotalChart` does
            // nothing while the data source is null.
            this.Grid_TotalState.Loaded += (s, e) =>
            {
                this.Grid_TotalState.FindColumn("atypeid_afullname").AllowHide = false;
                ShowTotalChart();
            };
            // The totals grid is filled through its own pager in `ShowTotalContent`, and
            // filtering, base-info filtering and the pager's refresh button are switched off for
            // it.
            this.Grid_TotalState.AllowFilter = false;
            this.Grid_TotalState.AllowBaseInfoFilter = false;
            this.Grid_TotalState.PagerShowRefreshButton = false;

            // `InitPageCaption` marks `deskTab0` with the shadow effect, and the next line makes
            // that same tab current, so the highlighted tab and `selectedDeskTab` agree from the
            // start.
            InitPageCaption();
            this.selectedDeskTab = this.deskTab0;
            this.rgpDraft.Change += rgpDraft_Change;
        }
        /// <summary>
        /// Value "1" charts mode 4 and any other value charts mode 104. Only `Chart_wl` is redrawn;
        /// `Grid_wl` keeps the rows it already has.
        /// </summary>
        void rgpDraft_Change(object sender, EventArgs e)
        {
            string val = this.rgpDraft.Value.ToString();
            if (val == "1")
            {
                ShowWLContent(4);
            }
            else
            {
                ShowWLContent(104);
            }
        }

        /// <summary>
        /// Casts the base service to the proxy type named in the class attribute, so every server
        /// call on this page goes through `NavPageServiceProxy`.
        /// </summary>
        public NavPageServiceProxy Service
        {
            get
            {
                return (NavPageServiceProxy)base.Service;
            }
        }

        /// <summary>
        /// Subscribes to the host content's resize event once the page has loaded, so every browser
        /// resize re-runs `CanvasSizeSet`.
        /// </summary>
        internal void PageLoaded(object sender, EventArgs e)
        {
            Application.Current.Host.Content.Resized += this.Content_Resized;
        }

        internal void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The condition passed is the constant true, so every close attempt goes to
            // `CheckError` with the message that the navigation page cannot be closed.
            UIUtils.CheckError(true, "对不起，导航图不允许关闭！");
        }

        internal void Content_Resized(object sender, EventArgs e)
        {
            this.CanvasSizeSet();
        }

        /// <summary>
        /// Sizes everything from the host content size. With 1280 by 800 and a banner shown: the
        /// six section canvases are 1030 wide, finance and system canvases 1158, and all canvases
        /// 510 high. `grdLayoutHomePage` is 1118 by 570, the 3/5 widths 660.8, the 2/5 widths
        /// 437.2, the stock grids 549, most heights 422, and the `wl` chart and grid 392.
        /// </summary>
        private void CanvasSizeSet()
        {
            double width = System.Windows.Application.Current.Host.Content.ActualWidth;
            double height = System.Windows.Application.Current.Host.Content.ActualHeight;
            // Chained assignment: the six section canvases get `width - 250`, leaving room for the
            // right panel, while the finance and system canvases below get `width - 122`.
            buyCanvas.Width = saleCanvas.Width = stockCanvas.Width = moneyCanvas.Width = RetailCanvas.Width = ProductCanvas.Width = width - 250;
            financeCanvas.Width = sysCanvas.Width = width - 122;
            buyCanvas.Height = saleCanvas.Height = stockCanvas.Height = moneyCanvas.Height = financeCanvas.Height = sysCanvas.Height = RetailCanvas.Height = ProductCanvas.Height = height - 290;

            grdLayoutHomePage.Width = width - 162;
            // Subtracts 40 more pixels when `BbText0` has text, matching the banner block that
            // `SetBbText` shows in that case.
            grdLayoutHomePage.Height = height - 190 - (string.IsNullOrEmpty(BbText0.Text) ? 0 : 40);

            // Each home row is split into fifths with a 10-pixel gutter. The sales and buy rows
            // put a 3/5 chart beside a 2/5 grid; the totals and `wl` rows put a 2/5 chart beside a
            // 3/5 grid. The two stock grids share the row in halves.
            var CharWidth = grdLayoutHomePage.Width / 5d * 3 - 10;
            var CharWidth1 = grdLayoutHomePage.Width / 5d * 2 - 10;
            var CharWidth2 = grdLayoutHomePage.Width / 5d * 2 - 10;
            var CharWidth3 = grdLayoutHomePage.Width / 5d * 3 - 10;
            var CharWidth4 = grdLayoutHomePage.Width / 2d - 10;

            Chart_Sale.Width = Chart_Buy.Width = CharWidth;
            Chart_wl.Width = Char_TotalState.Width = CharWidth1;
            Grid_S.Width = Grid_Buy.Width = CharWidth2;
            Grid_TotalState.Width = Grid_wl.Width = CharWidth3;

            Grid_Ktype.Width = Grid_KtypeP.Width = CharWidth4;
            // Heights change only when more than 200 pixels remain after the 148-pixel allowance.
            // On a smaller window the charts and grids keep their previous heights instead of
            // shrinking further.
            if ((grdLayoutHomePage.Height - 148) > 200)
            {
                Chart_Sale.Height = Chart_Buy.Height = Char_TotalState.Height = Grid_S.Height = Grid_Buy.Height = Grid_TotalState.Height = Grid_Ktype.Height = Grid_KtypeP.Height = grdLayoutHomePage.Height - 148;
                // The `wl` chart and grid are 30 pixels shorter than the rest, matching the extra
                // 30 pixels subtracted for that row.
                Chart_wl.Height = Grid_wl.Height = grdLayoutHomePage.Height - 178;
            }

            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds all eight navigation canvases. It clears them, asks the service for each
        /// section's icon list for the current user and `TraDevVersion`, and places buttons. It
        /// then hides the finance section unless finance mode is on, hides the production section
        /// for versions 2 and 3, and reloads the logos. It also runs again after the customisation
        /// dialog closes.
        /// </summary>
        internal void RenderNavPageButtons(object sender, EventArgs e)
        {
            //清空CanvasChild
            buyCanvas.Children.Clear();
            saleCanvas.Children.Clear();
            stockCanvas.Children.Clear();
            moneyCanvas.Children.Clear();
            sysCanvas.Children.Clear();
            financeCanvas.Children.Clear();
            RetailCanvas.Children.Clear();
            ProductCanvas.Children.Clear();

            // The eight configuration calls return their lists directly, and each list goes
            // straight to `AddButtonIntoCanvas` below.
            var buttonList1 = Service.GetIconConfig(UserInfo.UserID, "进货管理", SysData.TraDevVersion);
            var buttonList2 = Service.GetIconConfig(UserInfo.UserID, "销售管理", SysData.TraDevVersion);
            var buttonList3 = Service.GetIconConfig(UserInfo.UserID, "库存管理", SysData.TraDevVersion);
            var buttonList4 = Service.GetIconConfig(UserInfo.UserID, "钱流管理", SysData.TraDevVersion);
            var buttonList5 = Service.GetIconConfig(UserInfo.UserID, "总账管理", SysData.TraDevVersion);
            var buttonList6 = Service.GetIconConfig(UserInfo.UserID, "系统维护", SysData.TraDevVersion);
            var buttonList7 = Service.GetIconConfig(UserInfo.UserID, "零售管理", SysData.TraDevVersion);
            var buttonList8 = Service.GetIconConfig(UserInfo.UserID, "生产组装", SysData.TraDevVersion);

            //加载导航图Canvas
            AddButtonIntoCanvas(buttonList1, buyCanvas, "进货管理");
            AddButtonIntoCanvas(buttonList2, saleCanvas, "销售管理");
            AddButtonIntoCanvas(buttonList3, stockCanvas, "库存管理");
            AddButtonIntoCanvas(buttonList4, moneyCanvas, "钱流管理");
            AddButtonIntoCanvas(buttonList5, financeCanvas, "总账管理");
            AddButtonIntoCanvas(buttonList6, sysCanvas, "系统维护");
            AddButtonIntoCanvas(buttonList7, RetailCanvas, "零售管理");
            AddButtonIntoCanvas(buttonList8, ProductCanvas, "生产组装");
            // Hiding happens after the canvases are filled, so the finance and production canvases
            // still get their buttons even when their tabs are hidden.
            if (!SysData.FINANCE)
            {
                this.Finance.IsVisible = false;
            }


            if (SysData.TraDevVersion == 2 || SysData.TraDevVersion == 3)
            {
                this.Product.IsVisible = false;
            }

            this.RefreshLogo();
        }

        //往canvas上添加按钮
        internal void AddButtonIntoCanvas(System.Collections.IList buttonList, Canvas canvas, string navName)
        {
            // An empty server list falls back to the built-in defaults for the section named by
            // `navName`. A name matching no case keeps the empty list, and only the customise link
            // is placed. `buttonList` itself must be non-null, since `Count` is read first.
            if (buttonList.Count == 0)
            {
                switch (navName)
                {
                    case "进货管理":
                        buttonList = DefaultIconConfig.CreateInstance().BuyCanvasConfig;
                        break;
                    case "销售管理":
                        buttonList = DefaultIconConfig.CreateInstance().SaleCanvasConfig;
                        break;
                    case "库存管理":
                        buttonList = DefaultIconConfig.CreateInstance().StockCanvasConfig;
                        break;
                    case "钱流管理":
                        buttonList = DefaultIconConfig.CreateInstance().MoneyCanvasConfig;
                        break;
                    case "总账管理":
                        buttonList = DefaultIconConfig.CreateInstance().FinanceCanvasConfig;
                        break;
                    case "系统维护":
                        buttonList = DefaultIconConfig.CreateInstance().SysCanvasConfig;
                        break;
                    case "零售管理":
                        buttonList = DefaultIconConfig.CreateInstance().RetailManageList;
                        break;
                    case "生产组装":
                        buttonList = DefaultIconConfig.CreateInstance().ProductMakaList;
                        break;
                }
            }

            // Each item is a hash of button settings: caption, left, top, image, tag, moduletag,
            // btnname and navigateurl. Missing coordinates default to 0, which puts the button at
            // the canvas's top-left corner.
            foreach (IHashObject item in buttonList)
            {
                //创建Button
                Button button = new Button();
                button.Style = this.Resources["ImageButtonStyle"] as Style;
                button.Tag = item.GetValue<string>("btncaption", string.Empty);
                button.Click += this.Button_Click;
                button.SetValue(Canvas.LeftProperty, item.GetValue<double>("btnleft", 0));
                button.SetValue(Canvas.TopProperty, item.GetValue<double>("btntop", 0));
                //创建Image，Image做button的content
                AlsaLixage img = new AlsaLixage();
                img.Height = 90;
                img.Width = 90;
                img.Url = item.GetValue<string>("image", string.Empty);
                img.UrlKind = UrlKind.File;
                img.Tag = item.GetValue<string>("tag", string.Empty);

                // `ModuleTag` is assigned only when the item has a non-empty value. Otherwise the
                // property keeps its default, and `Button_Click` tests for null to choose the
                // no-parameter branch of `ShowPage`.
                if (!string.IsNullOrEmpty(item.GetValue<string>("moduletag", string.Empty)))
                {              
                    img.ModuleTag = item.GetValue<string>("moduletag", string.Empty);
                }

                img.BtnName = item.GetValue<string>("btnname", string.Empty);
               
                img.Label = item.GetValue<string>("navigateurl", string.Empty);
                button.Content = img;

                canvas.Children.Add(button);
            }

            //添加导航设置按钮
            var hlb = new HyperlinkButton();
            hlb.Content = "导航自定义";
            hlb.FontSize = 12;
            hlb.Foreground = new SolidColorBrush(Colors.Green);
            hlb.SetValue(Canvas.LeftProperty, DefaultIconConfig.CreateInstance().EditLeft);
            hlb.SetValue(Canvas.TopProperty, DefaultIconConfig.CreateInstance().EditTop);
            hlb.MouseEnter += (hs, he) =>
            {
                hlb.Foreground = new SolidColorBrush(Colors.Red);
            };
            hlb.MouseLeave += (hs, he) =>
            {
                hlb.Foreground = new SolidColorBrush(Colors.Green);
            };
            // The dialog receives the list this method placed (defaults included), the canvas size
            // and the section name. When the dialog closes, all eight canvases are rebuilt, so
            // saved changes appear without reloading the page.
            hlb.Click += (sender,e) =>
            {
               var ns= new NavSetting(buttonList, canvas.Height,canvas.Width,navName);
               ns.PageParams["needDataSource"] = false;
               ns.ShowModal();
               ns.Closed += delegate
               {
                   RenderNavPageButtons(sender, e);
               };
            };
            canvas.Children.Add(hlb);
        }

      

        //设置选中状态
        internal void DoActiveTab(object sender, EventArgs e)
        {
            // Tags 0, 7, 8 and 9 hide the right panel and widen the centre to the host width minus
            // 132; any other tag shows the panel with width minus 260. At 1280 that gives 1148 or
            // 1020. The tag is then used as the selected index of both tab controls, so it must be
            // valid on both.
            int[] arr = { 0, 7, 8, 9 };
            var tag = Convert.ToInt32((sender as NavButton).Tag);

            if (arr.Contains(tag))
            {
                this.RightBlock.IsVisible = false;
                this.CenterBlock.Width = Application.Current.Host.Content.ActualWidth - 132;
                if (tag == 0)
                {
                    // `txt_MSaleTotal` stays empty until the first `LoadMyDeskCaptionData`. This
                    // test therefore runs `InitHomePage` only on the first visit to tab 0, and
                    // later visits just refresh.
                    if (string.IsNullOrEmpty(this.txt_MSaleTotal.Text))
                    {
                        this.InitHomePage();
                    }
                    this.ExecRefresh();
                }
            }
            else
            {
                this.RightBlock.IsVisible = true;
                this.CenterBlock.Width = Application.Current.Host.Content.ActualWidth - 260;

            }
            this.pgNav.SelectedTabIndex = tag;
            this.pgRight.SelectedTabIndex = tag;
        }

        /// <summary>
        /// One service call supplies the logo address, and the same value is given to all eight
        /// logo images, one per section tab.
        /// </summary>
        public void RefreshLogo()
        {
            string logoUrl = Service.GetLoge();
            this.Logo.Url = logoUrl;
            this.Logo2.Url = logoUrl;
            this.Logo3.Url = logoUrl;
            this.Logo4.Url = logoUrl;
            this.Logo5.Url = logoUrl;
            this.Logo6.Url = logoUrl;
            this.Logo7.Url = logoUrl;
            this.Logo8.Url = logoUrl;
        }

        //功能限制
        private void GetNavLimit(object sender, EventArgs e)
        {
            // Maps a control's `Tag` to a limit number, and for several bill kinds reads the exact
            // number from the parsed `ModuleTag` (key vchtype, nifup or cmode). For example, Tag
            // TBillSale with ModuleTag "vchtype$11" gives 11, and flag stays true. A tag or key
            // value not listed leaves `num` at 0, and no check is made.
            int num = 0;
            bool flag = true;
            string str = ((sender as Control).Tag).ToString();
           
            switch (str)
            {
                case "TBillOrder":

                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "7":
                            num = 7;
                            break;
                        case "8":
                            num = 8;
                            break;
                    }
                    break;
                case "TBillBuy":
                   
                    num = 34;
                    break;
                case "TBillSale":
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "6":
                            num = 6;
                            break;
                        case "11":
                            num = 11;
                            break;
                        case "45":
                            num = 45;
                            break;
                    }
                    break;
                case "TBillExpense":
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "4":
                            num = 4;
                            break;
                        case "66":
                            num = 66;
                            break;
                        case "93":
                            num = 93;
                            break;
                        case "35":
                            num = 35;
                            break;
                        case "36":
                            num = 36;
                            break;
                    }
                    break;
                case "TBillLend":
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "14":
                            num = 14;
                            break;
                        case "9":                           
                            num = 9;
                            break;
                    }
                    break;
                case "TBillProduce":
                    num = 16;
                    break;
                case "TBillChange":
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "17":
                            num = 17;
                            break;
                        case "21":
                            num = 21;
                            break;
                        case "57":
                            num = 57;
                            break;
                    }
                    break;
                case "TfrmDilgDBBackup":
                    num = 390;
                    flag = false;
                    break;
                case "TfrmDlgDBResor":
                    num = 391;
                    flag = false;
                    break;
                case "TGoodsWarnQueryUnit":
                    flag = false;
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("nifup"))
                    {
                        case "0":
                            num = 254;
                            break;
                        case "1":
                            num = 255;
                            break;
                    }
                    break;
                case "TBuyStat_Ptype":
                    num = 201;
                    flag = false;
                    break;
                case "TPkuCunList_Ptype":
                    num = 246;
                    flag = false;
                    break;
                case "TAccountWLFX_Btype":
                    num = 271;
                    flag = false;
                    break;
                case "TSaleQuery_Ptype":
                    num = 217;
                    flag = false;
                    break;
                case "TSaleOrder":
                    num = 223;
                    flag = false;
                    break;
                case "TSaleCost_Ptype":
                    num = 234;
                    flag = false;
                    break;
                case "TQueryQNJXCBDB":
                    num = 310;
                    flag = false;
                    break;
                case "TGoodsStockDist":
                    num = 249;
                    flag = false;
                    break;
                case "TfrmStockPtypeCheck":
                    num = 257;
                    flag = false;
                    break;
                case "TArAp_Btype":
                    num = 267;
                    flag = false;
                    break;
                case "TAccountCashBank":
                    flag = false;
                    switch (this.GetExecuteParm((sender as Control).ModuleTag.ToString()).GetValue<string>("cmode"))
                    {
                        case "c":
                            num = 283;
                            break;
                        case "e":
                            num = 286;
                            break;
                        case "o":
                            num = 284;
                            break;
                        case "t":
                            num = 293;
                            break;
                    }
                    break;
                case "TAccountJYQK":
                    num = 292;
                    flag = false;
                    break;
                case "TRetailQueryDly":
                    num = 332;
                    flag = false;
                    break;
                case "TRetailQuery_Ptype":
                    num = 333;
                    flag = false;
                    break;
                case "TfrmRetailPeriodTime":
                    num = 497;
                    flag = false;
                    break;
                case "TBom_Ptype_Det":
                    num = 706;
                    flag = false;
                    break;
                case "TBom_Ptype_Fin":
                    num = 513;
                    flag = false;
                    break;
                case "TBomPtypeCollect":
                    num = 526;
                    flag = false;
                    break;
                case "TBom_PtypeStat":
                    num = 512;
                    flag = false;
                    break;
                case "TfrmFtypeCollect":
                    num = 1417;
                    flag = false;
                    break;
                case "TAccountBalance":
                    num = 1418;
                    flag = false;
                    break;
                case "TfrmAllLedger":
                    num = 1419;
                    flag = false;
                    break;
                case "TAccountFtypeDayReport":
                    num = 1445;
                    flag = false;
                    break;
                case "TAccountYearDec":
                    num = 1444;
                    flag = false;
                    break;
            }

            // For a mapped number, the visibility check runs first with 1 as its last argument,
            // and a failure returns. Numbers 390 and 391 stop after that check. Only entries that
            // kept `flag` true (the bill kinds) also need either add or modify permission; without
            // either, `CheckError` gets the message from `GetVchLimit`.
            if (num != 0 )
            {
                if (!LimitUtils.Limit(num, OperatorLimit.可见, 1))
                {
                    return;
                }

                if (num == 390 || num == 391)
                {
                    return;
                }

                if (flag && (!LimitUtils.Limit(num, OperatorLimit.添加, 0) && !LimitUtils.Limit(num, OperatorLimit.修改, 0)))
                {
                    UIUtils.CheckError(true, LimitUtils.GetVchLimit(num));
                }
            }
        }

        ///   <summary>
        ///  鼠标按钮悬停事件
        ///   </summary>
        internal void DoMouseEnter(object sender, EventArgs e)
        {
            (sender as Control).TextColor = "#66B8EE";
        }

        ///   <summary>
        ///   鼠标按钮移开事件
        ///   </summary>
        internal void DoMouseLeave(object sender, EventArgs e)
        {
            (sender as Control).TextColor = "#7a7a7a";//暗灰色
        }

        //把字符串转化为哈希表格式
        private IHashObject GetExecuteParm(string ModuleTag)
        {
            // Turns a `ModuleTag` string into a hash: pairs are split at ',' and each pair at '$'
            // into key and value. For example, "vchtype$6,cmode$c" gives vchtype "6" and cmode
            // "c". Text after a second '$' in a pair is dropped. A pair with no '$' makes `p2[1]`
            // throw `IndexOutOfRangeException`.
            IHashObject InParm= new HashObject();
            char sp = ',';
            char sp2 = '$';
            string[] parms= ModuleTag.Split(sp);
            foreach (string p in parms)
            {
               string[] p2 = p.Split(sp2);
               InParm.Add(p2[0], p2[1]);
            }

            return InParm;
        }

        internal void DoOpenUrl(object sender, EventArgs e)
        {
            // Picks a web address by the control's `Tag`, and two pairs of tags share an address.
            // Any other tag leaves `url` as `string.Empty`, and `Navigate` is still called with
            // it.
            string btnname = ((sender as Control).Tag).ToString();
            string url = string.Empty;
            switch (btnname)
            {
                case "HHOL":
                    url = "http://www.vendor.example/hd/Online/HHOnline.htm";
                    break;
                case "HHIIJ":
                    url = "http://www.vendor.example/Pro/GetUrl.aspx?Product=FF2";
                    break;
                case "HHII":
                    url = "http://www.vendor.example/Pro/GetUrl.aspx?Product=FF2";
                    break;
                case "PJ":
                    url = "http://www.vendor.example/Pro/GetUrl.aspx?Product=PJB";
                    break;
                case "PP":
                    url = "http://www.vendor.example/Pro/GetUrl.aspx?Product=PJB";
                    break;
            }
            Galbenia.Windows.Controls.BrowserUtils.Navigate(url, string.Empty, string.Empty);
        }

        ///   <summary>
        ///   图片按钮被点击事件
        ///   </summary>
        private void ImageButton_Click(object sender, EventArgs e)
        {
            //先验证导航图处是否有权限（系统权限、功能权限）
            var Name = (sender as Control).Name;
            // The user and limit settings pages are for user ID "00000" only. This check runs
            // before the permission mapping in `GetNavLimit` and before `ShowPage`.
            UIUtils.CheckError(((Name == "UserSet" || Name == "Limit") && UserInfo.UserID != "00000"), "此功能只有管理员才能使用！");
            GetNavLimit(sender, e);
            // A null `ModuleTag` opens the page with no parameters; otherwise the tag string is
            // parsed with `GetExecuteParm` and passed along.
            if ((sender as Control).ModuleTag == null)
            {
                 CarpaClient.CreateMenu.MenuUtils.ShowPage(sender, e,((sender as Control).Tag).ToString(), null);
            }
            else
            {
                CarpaClient.CreateMenu.MenuUtils.ShowPage(sender, e,((sender as Control).Tag).ToString(), this.GetExecuteParm((sender as Control).ModuleTag.ToString()));
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks made while the pointer is over the button go on. A `Click` raised any
            // other way, such as from the keyboard with the pointer elsewhere, is ignored.
            if (!((sender as Button).IsMouseOver)) return;
            // The content is read as `AlsaLixage` for `BtnName` and as `Image` for `ModuleTag` and
            // `Tag`. Both casts refer to the same object that `AddButtonIntoCanvas` set as the
            // button's content.
            var Name=((sender as Button).Content as AlsaLixage).BtnName;
            UIUtils.CheckError(((Name == "UserSet" || Name == "Limit") && UserInfo.UserID != "00000"), "此功能只有管理员才能使用！");
            // Permission checks run before a page is opened, after the admin-only check for the
            // user and limit pages.
            this.GetNavigateLimitNew(sender, e);
            if (((sender as Button).Content as Image).ModuleTag == null)
            {
                // With no module parameters, one `BtnName` value opens a fixed web address in the
                // browser and returns at once instead of opening a program page.
                if (Name == "管家婆")
                {
                   string url = "http://www.vendor.example/";
                   Galbenia.Windows.Controls.BrowserUtils.Navigate(url, string.Empty, string.Empty);
                   return;
                }
                else
                {
                    // This `ShowPage` overload also receives the page itself as its second
                    // argument, unlike the call in `ImageButton_Click`.
                    CarpaClient.CreateMenu.MenuUtils.ShowPage(sender,this, e, ((sender as Button).Content as Image).Tag.ToString(), null);
                }
            }
            else
            {
                CarpaClient.CreateMenu.MenuUtils.ShowPage(sender,this, e, ((sender as Button).Content as Image).Tag.ToString(), this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()));
            }
        }

        private void GetNavigateLimitNew(object sender, EventArgs e)
        {
            // The image `Label` holds the item's navigate text. The part before the first '∮' is
            // parsed as a page number, and an empty part gives 0; for example "733∮…" gives 733. A
            // non-numeric part makes `Convert.ToInt32` throw `FormatException`.
            string NavPageName = ((sender as Button).Content as Image).Label;
            int num = string.IsNullOrEmpty(NavPageName.Split('∮')[0]) ? 0 : Convert.ToInt32(NavPageName.Split('∮')[0]);
            // `ArrayList.Contains` compares the boxed `num` with each boxed int literal by value,
            // so an int page number matches its entry.
            var GetVchLimitPageNumber=new System.Collections.ArrayList { 162,731,732,733};
            var PJBVersionLimitPageNumber=new System.Collections.ArrayList { 163,164,165,166,734,735,736,751,752,754,755,756,};
            var HHOnlineLimitPageNumber=new System.Collections.ArrayList{724,3001,3002,3003,3004,3005,3006,3007,3008,3009,1406,1407};
            var LimitDilgDBPageNumber=new System.Collections.ArrayList{705,780,152,153,154,155};
            var RetailVersionLimitPageNumber=new System.Collections.ArrayList{498,527,528};

            // Each rule below passes the constant true to `CheckError` with the same message. One
            // list is limited to user "00000", and two lists are gated by `SysCon` flags.
            if (HHOnlineLimitPageNumber.Contains(num) && UserInfo.UserID != "00000")
            {
                UIUtils.CheckError(true, "您没有此功能的权限！");
            }
            if (!SysCon.SysBillDist && GetVchLimitPageNumber.Contains(num))
            {
                UIUtils.CheckError(true, "您没有此功能的权限！");
            }
            if (!SysCon.SysPhysicalStocks && PJBVersionLimitPageNumber.Contains(num))
            {
                UIUtils.CheckError(true, "您没有此功能的权限！");
            }
            // For program versions 2 and 3, the pages in the `LimitDilgDBPageNumber` list are
            // refused as well.
            if (SysData.TraDevVersion == 3 || SysData.TraDevVersion == 2)
            {
                if (LimitDilgDBPageNumber.Contains(num))
                {
                    UIUtils.CheckError(true, "您没有此功能的权限！");
                }
                    
            }
            // Unlike the number lists, this menu-limit check applies to every button, using the
            // limit ID that `MenuUtils` derives from the full navigate text.
            if (!LimitUtils.CheckMenuLimit(CarpaClient.CreateMenu.MenuUtils.GetLimitID(NavPageName)))
            {
                UIUtils.CheckError(true, "您没有此功能的权限！");
            }
            //Pos数据包没有包含零售单 且没有未上传的pos数据
            if (!SysData.SupportPos || (!SysData.HadPosData()))
            {
                // The numbers in the retail list are refused unless POS is supported and
                // `SysData.HadPosData()` reports data.
                if (RetailVersionLimitPageNumber.Contains(num))
                {
                    UIUtils.CheckError(true, "您没有此功能的权限！");
                }
            }

        }

        /// <summary>
        /// Same mapping as `GetNavLimit`, but the tag and module parameters are read from the
        /// button's image content. It covers fewer tags, ending at TAccountJYQK, and for
        /// TGoodsWarnQueryUnit it reads vchtype rather than nifup. The checks after the switch are
        /// identical.
        /// </summary>
        private void GetNavigateLimit(object sender, EventArgs e)
        {
            int num = 0;
            bool flag = true;
            string str = ((((sender as Button).Content as Image).Tag).ToString());
            switch (str)
            {
                case "TBillOrder":

                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "7":
                            num = 7;
                            break;
                        case "8":
                            num = 8;
                            break;
                    }
                    break;
                case "TBillBuy":

                    num = 34;
                    break;
                case "TBillSale":
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "6":
                            num = 6;
                            break;
                        case "11":
                            num = 11;
                            break;
                        case "45":
                            num = 45;
                            break;
                    }
                    break;
                case "TBillExpense":
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "4":
                            num = 4;
                            break;
                        case "66":
                            num = 66;
                            break;
                        case "93":
                            num = 93;
                            break;
                        case "35":
                            num = 35;
                            break;
                        case "36":
                            num = 36;
                            break;
                    }
                    break;
                case "TBillLend":
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "14":
                            num = 14;
                            break;
                        case "9":
                            num = 9;
                            break;
                    }
                    break;
                case "TBillProduce":
                    num = 16;
                    break;
                case "TBillChange":
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "17":
                            num = 17;
                            break;
                        case "21":
                            num = 21;
                            break;
                        case "57":
                            num = 57;
                            break;
                    }
                    break;
                case "TfrmDilgDBBackup":
                    num = 390;
                    flag = false;
                    break;
                case "TfrmDlgDBResor":
                    num = 391;
                    flag = false;
                    break;
                case "TGoodsWarnQueryUnit":
                    flag = false;
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("vchtype"))
                    {
                        case "0":
                            num = 254;
                            break;
                        case "1":
                            num = 255;
                            break;
                    }
                    break;
                case "TBuyStat_Ptype":
                    num = 201;
                    flag = false;
                    break;
                case "TPkuCunList_Ptype":
                    num = 246;
                    flag = false;
                    break;
                case "TAccountWLFX_Btype":
                    num = 271;
                    flag = false;
                    break;
                case "TSaleQuery_Ptype":
                    num = 217;
                    flag = false;
                    break;
                case "TSaleOrder":
                    num = 223;
                    flag = false;
                    break;
                case "TSaleCost_Ptype":
                    num = 234;
                    flag = false;
                    break;
                case "TQueryQNJXCBDB":
                    num = 310;
                    flag = false;
                    break;
                case "TGoodsStockDist":
                    num = 249;
                    flag = false;
                    break;
                case "TfrmStockPtypeCheck":
                    num = 257;
                    flag = false;
                    break;
                case "TArAp_Btype":
                    num = 267;
                    flag = false;
                    break;
                case "TAccountCashBank":
                    flag = false;
                    switch (this.GetExecuteParm(((sender as Button).Content as Image).ModuleTag.ToString()).GetValue<string>("cmode"))
                    {
                        case "c":
                            num = 283;
                            break;
                        case "e":
                            num = 286;
                            break;
                        case "o":
                            num = 284;
                            break;
                        case "t":
                            num = 293;
                            break;
                    }
                    break;
                case "TAccountJYQK":
                    num = 292;
                    flag = false;
                    break;
            }

            // As in `GetNavLimit`: 0 skips the checks, a failed visibility check returns, 390 and
            // 391 stop after visibility, and flagged bill entries also need add or modify rights.
            if (num != 0)
            {
                if (!LimitUtils.Limit(num, OperatorLimit.可见, 1))
                {
                    return;
                }

                if (num == 390 || num == 391)
                {
                    return;
                }

                if (flag && (!LimitUtils.Limit(num, OperatorLimit.添加, 0) && !LimitUtils.Limit(num, OperatorLimit.修改, 0)))
                {
                    UIUtils.CheckError(true, LimitUtils.GetVchLimit(num));
                }
            }
        }

        private void GraspDropDownEdit_Change(object sender, EventArgs e)
        {
        }

        private void GraspButton_Click(object sender, EventArgs e)
        {
        }

        private void Image_Click(object sender, EventArgs e)
        {
        }

        private void TopCaptionClick(object sender, EventArgs e)
        {
            // The clicked caption's `Tag` must convert to an integer; only 0 to 4 show a section
            // in `ExecRefresh`.
            GridBlock gridBlock = sender as GridBlock;
            int tag = Convert.ToInt32(gridBlock.Tag);
            // The shadow moves off the old tab only when a different tab is clicked. Clicking the
            // current tab keeps its highlight and simply refreshes that section.
            if (gridBlock != this.selectedDeskTab) {
                this.ClearDeskTabHoverStyleByTab(this.selectedDeskTab);
                this.selectedDeskTab = gridBlock;
            }

            this.ExecRefresh(tag);
        }

        //初始化我的桌面-顶部显示栏-命令与Grid数据绑定
        private void InitHomePageGridColumn()
        {
            // Adds the column sets for all six home grids, each with its own `ConfigID` from 1501
            // to 1506. Quantity and amount columns sum at the footer. The `rate` columns are
            // filled later by the refresh callbacks or `ReportCommon`, not by the server rows
            // themselves.
            this.Grid_S.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            Column column5 = HHColumn.QtyColumn("销售数量", "qty", true, true);
            column5.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_S.Columns.Add(column5);
            Column column3 = HHColumn.TotalColumn("销售金额", "total", true, true);
            column3.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_S.Columns.Add(column3);
            this.Grid_S.Columns.Add(HHColumn.CentRateColumn("金额占比(%)", "rate", true, true));
            this.Grid_S.ConfigID = 1501;

            this.Grid_Buy.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            Column column6 = HHColumn.QtyColumn("进货数量", "qty", true, true);
            column6.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_Buy.Columns.Add(column6);
            Column column7 = HHColumn.TotalColumn("进货金额", "total", true, true);
            column7.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_Buy.Columns.Add(column7);
            this.Grid_Buy.Columns.Add(HHColumn.CentRateColumn("金额占比(%)", "rate", true, true));            
            this.Grid_Buy.ConfigID = 1502;
            
            this.Grid_Ktype.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
            Column column8 = HHColumn.QtyColumn("库存数量", "qty", true, true);
            column8.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_Ktype.Columns.Add(column8);
            Column column9 = HHColumn.TotalColumn("库存金额", "total", true, true);
            column9.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_Ktype.Columns.Add(column9);
            this.Grid_Ktype.Columns.Add(HHColumn.CentRateColumn("金额占比(%)", "rate", true, true));            
            this.Grid_Ktype.ConfigID = 1503;
            
            this.Grid_KtypeP.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            Column column10 = HHColumn.QtyColumn("库存数量", "qty", true, true);
            column10.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_KtypeP.Columns.Add(column10);
            Column column11 = HHColumn.TotalColumn("库存金额", "total", true, true);
            column11.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_KtypeP.Columns.Add(column11);
            this.Grid_KtypeP.Columns.Add(HHColumn.CentRateColumn("金额占比(%)", "rate", true, true));
            this.Grid_KtypeP.ConfigID = 1504;
            
            // The account column expands rows on `afullname`. Expanding or collapsing raises
            // `RowToggleExpanded`, whose handler records the row in `rowindex`.
            XWBaseInfoColumn col2 = (XWBaseInfoColumn)HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true);
            col2.RowExpandField = "afullname";
            this.Grid_TotalState.Columns.Add(col2);
            Column column12 = HHColumn.TotalColumn("本月发生额", "total", true, true);
            column12.Width = 150;
            this.Grid_TotalState.Columns.Add(column12);
            // `ttl` and `ttl00` are added with empty captions and false as the third argument,
            // because they are inputs that `Grid_TotalState_BeforeDataBind` adds into `ltotal`.
            this.Grid_TotalState.Columns.Add(HHColumn.TotalColumn(string.Empty, "ttl", false, true));
            this.Grid_TotalState.Columns.Add(HHColumn.TotalColumn(string.Empty, "ttl00", false, true));
            // `ltotal` only has values after `BeforeDataBind` computes them, since the server rows
            // supply `ttl` and `ttl00`.
            Column column13 = HHColumn.TotalColumn("累计金额", "ltotal", true, true);
            column13.Width = 200;
            this.Grid_TotalState.Columns.Add(column13);
            this.Grid_TotalState.ConfigID = 1505;

            this.Grid_wl.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
            Column column14 = HHColumn.TotalColumn("应收余额", "artotal", true, true);
            column14.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_wl.Columns.Add(column14);
            Column column15 = HHColumn.TotalColumn("应付余额", "aptotal", true, true);
            column15.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_wl.Columns.Add(column15);
            Column column16 = HHColumn.TotalColumn("预收余额", "yrtotal", true, true);
            column16.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_wl.Columns.Add(column16);
            Column column17 = HHColumn.TotalColumn("预付余额", "yptotal", true, true);
            column17.SummaryKind = ColumnSummaryKind.Sum;
            this.Grid_wl.Columns.Add(column17);
            this.Grid_wl.ConfigID = 1506;
        }
        
        //初始化页面显示的文字(控制空白)
        private void InitPageCaption()
        {
            // Highlights `deskTab0` to match the tab that `InitHomePage` makes current. Each
            // caption whose limit fails its visibility check gets a masked `ReplaceText`.
            this.AddDeskTabHoverStyleByTab(this.deskTab0);
            if (!LimitUtils.Limit(846, OperatorLimit.可见, 0))
            {
                this.txt_MSaleTotal.ReplaceText = "￥ ***";
            }
            if (!LimitUtils.Limit(403, OperatorLimit.可见, 0))
            {
                //成本毛利率合在一起
                this.txt_MSaleGross.ReplaceText = "￥ ***";
                this.txt_MBuyTotal.ReplaceText = "￥ ***";
                this.txt_KTotal.ReplaceText = "￥ ***";
            }
            // Checks can overlap on one label: if limit 846 passes but 217 fails, `txt_MSaleTotal`
            // is still masked here. A label stays unmasked only when every check covering it
            // passes.
            if (!LimitUtils.Limit(217, OperatorLimit.可见, 0))
            {//销售需要单独的权限
                this.txt_MSaleTotal.ReplaceText = "￥ ***";
                this.txt_MSaleGross.ReplaceText = "￥ ***";
            }
            if (!LimitUtils.Limit(201, OperatorLimit.可见, 0))
            {//采购需要单独的权限
                this.txt_MBuyTotal.ReplaceText = "￥ ***";
                this.txt_MBuyQty.ReplaceText = "***";
            }
            if (!LimitUtils.Limit(246, OperatorLimit.可见, 0))
            {//商品库存统计需要单独的权限
                this.txt_KTotal.ReplaceText = "￥ ***";
                this.txt_KQty.ReplaceText = "***";
            }

            if (!LimitUtils.Limit(283, OperatorLimit.可见, 0))
            {//资产负债表：现金+银行存款+欠款
                this.txt_TotalSum.ReplaceText = "￥ ***";
                this.txt_BlankTotal.ReplaceText = "￥ ***";
            }

            if (!LimitUtils.Limit(267, OperatorLimit.可见, 0))
            {//往来表：客户欠款+供应商欠款
                this.txt_ReceivedTotal.ReplaceText = "￥ ***";
                this.txt_ShouldTotal.ReplaceText = "￥ ***";
            }
        }

        //加载主页顶部数据：销售、采购、库存汇总等
        private void LoadMyDeskCaptionData()
        {
            this.myDeskCaptionData = this.Service.GetMainPageCaption();

            //销售信息
            this.txt_MSaleTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["saletotal"])).ToString();
            this.txt_MSaleGross.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["salerate"])).ToString();

            //进货信息
            this.txt_MBuyQty.Text = Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["buyqty"])).ToString();
            this.txt_MBuyTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["buytotal"])).ToString();

            //库存信息
            this.txt_KQty.Text = Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["stockqty"])).ToString();
            this.txt_KTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["stocktotal"])).ToString();

            //现金/银行存款
            this.txt_BlankTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["bank"])).ToString();
            this.txt_TotalSum.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["cash"])).ToString();

            //应收/应付合计
            this.txt_ShouldTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["gystotal"])).ToString();
            this.txt_ReceivedTotal.Text = "￥ " + Convert.ToDecimal(Convert.ToDouble(this.myDeskCaptionData["khtotal"])).ToString();
        }

        //鼠标进入时边框样式
        private void AddDeskTabHoverStyle(object sender, EventArgs e)
        {
            // Hover handler for a caption block; the cast assumes the sender is a `GridBlock`.
            this.AddDeskTabHoverStyleByTab(sender as GridBlock);
        }

        private void AddDeskTabHoverStyleByTab(GridBlock gridBlock)
        {
            // A new shadow object is made on every hover, so each caption block has its own effect
            // instance.
            DropShadowEffect effect = new DropShadowEffect();
            effect.BlurRadius = 3.0;
            effect.ShadowDepth = 3.0;
            effect.Opacity = 0.5;
            gridBlock.Effect = effect;
        }

        //清除时边框样式
        private void ClearDeskTabHoverStyle(object sender, EventArgs e)
        {
            GridBlock gridBlock = sender as GridBlock;
            // The selected tab keeps its shadow when the mouse leaves, so the current section
            // stays marked; the other tabs lose theirs.
            if (gridBlock != this.selectedDeskTab) {
                this.ClearDeskTabHoverStyleByTab(gridBlock);
            }
        }

        //清除时边框样式
        private void ClearDeskTabHoverStyleByTab(GridBlock gridBlock)
        {
            // Clearing the effect removes the hover shadow that `AddDeskTabHoverStyleByTab` set.
            gridBlock.Effect = null;
        }
        //刷新我的桌面-顶部数据
        public void RefreshHomePageData()
        {
            // Does nothing unless the navigation tab control is on the home desk (index 0).
            // Otherwise it refreshes the section of `selectedDeskTab`.
            if (this.pgNav.SelectedTabIndex != 0) {
                return;
            }

            this.ExecRefresh();
        }

        private void ShowSaleContent()
        {
            // Without visibility of limit 217, the sales grid is cleared and the chart gets an
            // empty source. No service call is made in that case.
            if (!LimitUtils.Limit(217, OperatorLimit.可见, 0))
            {
                this.Grid_S.Clear();
                this.Chart_Sale.DataSource = new ChartHomeDataSource(new List<IHashObject>(), 0);
                return;
            }

            // The current selection is saved before the request and restored through
            // `SelectOldIndex` once the new rows are bound.
            int oldIndex = this.Grid_S.SelectedRowIndex;
            this.Service.ShowWaiting(this);
            this.Service.GetMainPageGrid(0, delegate(IList data)
            {
                // Each row's `rate` becomes its `total` as a percentage of the caption sale total,
                // through `FormatCentRate`; for example 250 of 1000 gives 25. When the caption
                // data is null or the total is not above 0, `rate` is left as the server sent it,
                // which also avoids dividing by zero.
                if (this.myDeskCaptionData != null) {
                    decimal num = this.myDeskCaptionData.GetValue<decimal>("saletotal", new decimal(0));
                    if (num > 0) {
                        foreach(IHashObject obj in data) {
                            obj["rate"] = CarpaClient.FormatData.FormatCentRate(obj.GetValue<decimal>("total", new decimal(0)) / num * new decimal(100));
                        }
                    }
                }

                this.Grid_S.Refresh(data);
                CarpaClient.Common.ReportCommon.SelectOldIndex(Grid_S, oldIndex);
            });
            // The chart source is built from a separate `GetMainPageData(0)` call right after the
            // grid request, without waiting for the grid callback.
            this.Chart_Sale.DataSource = new ChartHomeDataSource(this.Service.GetMainPageData(0), 0);
        }

        private void ShowBuyContent()//出现查看权限
        {
            // Without visibility of limit 201, the buy grid is cleared and the chart emptied.
            // Otherwise it works like the sales section, with mode 1 and `buytotal` as the
            // divisor.
            if (!LimitUtils.Limit(201, OperatorLimit.可见, 0))
            {
                this.Grid_Buy.Clear();
                this.Chart_Buy.DataSource = new ChartHomeDataSource(new List<IHashObject>(), 1);
                return;
            }

            int oldIndex = this.Grid_Buy.SelectedRowIndex;
            this.Service.ShowWaiting(this);
            this.Service.GetMainPageGrid(1, delegate(IList data)
            {
                if (this.myDeskCaptionData != null) {
                    decimal num = this.myDeskCaptionData.GetValue<decimal>("buytotal", new decimal(0));
                    if (num > 0) {
                        foreach(IHashObject obj in data) {
                            obj["rate"] = CarpaClient.FormatData.FormatCentRate(obj.GetValue<decimal>("total", new decimal(0)) / num * new decimal(100));
                        }
                    }
                }

                this.Grid_Buy.Refresh(data);
                CarpaClient.Common.ReportCommon.SelectOldIndex(Grid_Buy, oldIndex);
            });
            this.Chart_Buy.DataSource = new ChartHomeDataSource(this.Service.GetMainPageData(1), 1);
        }

        private void ShowKtypeContent()
        {
            // Without visibility of limit 246, both stock grids are cleared. This section has no
            // chart, matching case 2 of `ChartHomeDataSource`, which adds no series.
            if (!LimitUtils.Limit(246, OperatorLimit.可见, 0))
            {
                this.Grid_Ktype.Clear();
                this.Grid_KtypeP.Clear();
                return;
            }

            int oldIndex0 = this.Grid_Ktype.SelectedRowIndex;
            int oldIndex1 = this.Grid_KtypeP.SelectedRowIndex;
            this.Service.ShowWaiting(this);
            // Two requests fill the two stock grids, mode 2 for `Grid_Ktype` and mode 102 for
            // `Grid_KtypeP`. Each has its own callback and saved selection, and both use
            // `stocktotal` as the rate divisor.
            this.Service.GetMainPageGrid(2, delegate(IList data)
            {
                if (this.myDeskCaptionData != null) {
                    decimal num = this.myDeskCaptionData.GetValue<decimal>("stocktotal", new decimal(0));
                    if (num > 0) {
                        foreach(IHashObject obj in data) {
                            obj["rate"] = CarpaClient.FormatData.FormatCentRate(obj.GetValue<decimal>("total", new decimal(0)) / num * new decimal(100));
                        }
                    }
                }

                this.Grid_Ktype.Refresh(data);
                CarpaClient.Common.ReportCommon.SelectOldIndex(Grid_Ktype, oldIndex0);
            });
            this.Service.GetMainPageGrid(102, delegate(IList data)
            {
                if (this.myDeskCaptionData != null) {
                    decimal num = this.myDeskCaptionData.GetValue<decimal>("stocktotal", new decimal(0));
                    if (num > 0) {
                        foreach(IHashObject obj in data) {
                            obj["rate"] = CarpaClient.FormatData.FormatCentRate(obj.GetValue<decimal>("total", new decimal(0)) / num * new decimal(100));
                        }
                    }
                }

                this.Grid_KtypeP.Refresh(data);
                CarpaClient.Common.ReportCommon.SelectOldIndex(Grid_KtypeP, oldIndex1);
            });
        }

        private void ShowTotalContent()
        {
            // The chart is emptied first, so the previous figures are not shown while the grid
            // reloads or when permission is missing.
            this.Char_TotalState.DataSource = new ChartHomeDataSource(new List<IHashObject>(), 3);
            if (!LimitUtils.Limit(283, OperatorLimit.可见, 0))
            {
                // Without visibility of limit 283, the pager source is cleared as well as the
                // rows, so a later pager refresh has nothing to reload.
                this.Grid_TotalState.PagerDataSource = null;
                this.Grid_TotalState.Clear();
                return;
            }

            // Saves the current row into the field that `Grid_TotalState_AfterDataBind` reads, so
            // the rebind keeps the selection.
            this.rowindex = this.Grid_TotalState.SelectedRowIndex;
            // The pager refresh is queued through the dispatcher, and the chart is redrawn in the
            // refresh completion callback. The chart therefore reflects the newly bound rows,
            // including the `ltotal` values set before binding.
            this.Grid_TotalState.Dispatcher.BeginInvoke(delegate
            {                        
                            this.Grid_TotalState.Pager.Refresh(delegate
                            {
                                ShowTotalChart();
                            });               
            });
        }

        private void ShowTotalChart()
        {
            if (this.Grid_TotalState.DataSource != null)
            {
                // Only rows whose `sonnum` is 0 (or missing) are charted, which keeps parent rows
                // out of the chart. Each point plots `afullname` against `ltotal`.
                List<IHashObject> filter = ClientBillUtils.TransformList(this.Grid_TotalState.DataSource).Where(row => row.GetValue<int>("sonnum", 0) == 0).ToList();
                this.Char_TotalState.DataSource = new ChartHomeDataSource(filter, 3);
            }
        }

        private void ShowWLContent()//出现查看权限
        {
            // Resets the option group to its first item whenever the `wl` section is shown, before
            // the permission check.
            this.rgpDraft.SelectedIndex = 0;
            // Without visibility of limit 267, the grid is cleared and the chart emptied. The
            // grid's rows get no computed rate, unlike the sales, buy and stock sections.
            if (!LimitUtils.Limit(267, OperatorLimit.可见, 0))
            {
                this.Grid_wl.Clear();
                this.Chart_wl.DataSource = new ChartHomeDataSource(new List<IHashObject>(), 4);
                return;
            }

            int oldIndex = this.Grid_wl.SelectedRowIndex;
            this.Service.ShowWaiting(this);
            this.Service.GetMainPageGrid(4, delegate(IList data)
            {
                this.Grid_wl.Refresh(data);
                CarpaClient.Common.ReportCommon.SelectOldIndex(Grid_wl, oldIndex);
            });
            this.Chart_wl.DataSource = new ChartHomeDataSource(this.Service.GetMainPageData(4),4);
        }

        private void ShowWLContent(int mode)
        {
            // Used by the option group to switch the chart only. Without visibility of limit 267,
            // just the chart is emptied, and the grid is left as it is.
            if (!LimitUtils.Limit(267, OperatorLimit.可见, 0))
            {
                this.Chart_wl.DataSource = new ChartHomeDataSource(new List<IHashObject>(), 4);
                return;
            }
            this.Chart_wl.DataSource = new ChartHomeDataSource(this.Service.GetMainPageData(mode), 4);
        }
       
        
        private void ExecRefresh()
        {
            // Refreshes the section of the current caption tab; this needs `InitHomePage` to have
            // set `selectedDeskTab`.
            this.ExecRefresh(Convert.ToInt32(this.selectedDeskTab.Tag));
        }

        private void ExecRefresh(int tag)
        {
            // Captions are reloaded before any section runs, so the grid callbacks divide by the
            // current totals. Then all nine row blocks are hidden, and only those of the requested
            // section are shown.
            this.LoadMyDeskCaptionData();
            this.RowLeft0.IsVisible = false;
            this.RowRight0.IsVisible = false;
            this.RowLeft1.IsVisible = false;
            this.RowRight1.IsVisible = false;
            this.Rowleft2.IsVisible = false;
            this.Rowleft3.IsVisible = false;
            this.Rowright3.IsVisible = false;
            this.Rowleft4.IsVisible = false;
            this.Rowright4.IsVisible = false;

            // A tag outside 0 to 4 leaves every row block hidden and loads no grid, although the
            // captions were still reloaded.
            switch (tag) {
                case 0:
                    this.RowLeft0.IsVisible = true;
                    this.RowRight0.IsVisible = true;
                    this.ShowSaleContent();
                    break;
                case 1:
                    this.RowLeft1.IsVisible = true;
                    this.RowRight1.IsVisible = true;
                    this.ShowBuyContent();
                    break;
                // The stock section has only a left row block, which holds both stock grids.
                case 2:
                    this.Rowleft2.IsVisible = true;
                    this.ShowKtypeContent();
                    break;
                case 3:
                    this.Rowleft3.IsVisible = true;
                    this.Rowright3.IsVisible = true;
                    this.ShowTotalContent();
                    break;
                case 4:
                    this.Rowleft4.IsVisible = true;
                    this.Rowright4.IsVisible = true;
                    this.ShowWLContent();
                    break;
            }
        }

        private void DoF5(object sender, EventArgs e)
        {
            // The F5 item added to each grid's popup menu refreshes whichever section is current,
            // not only the grid whose menu was used.
            this.ExecRefresh();
        }

        /// <summary>
        /// Chart source for the home charts. `Flg` picks the series to build, and the data-taking
        /// constructor stores its arguments before calling `DoRefresh`, so the items exist as soon
        /// as the object is made. The parameterless constructor leaves `obj` null and `Flg` at 0.
        /// </summary>
        public class ChartHomeDataSource : ChartDataSource
        {
            /// <summary>
            /// Rows to plot, each an `IHashObject`. Case 0 of `DoRefresh` can replace it with an
            /// empty list.
            /// </summary>
            private IList obj;
            private int Flg;// 0-销售数据；1-进货数据；2-库存数据；3-资金状况；4-往来状况
            public ChartHomeDataSource(IList data,int flag)
            {
                this.obj = data;
                this.Flg = flag;
                this.DoRefresh();
            }

            public ChartHomeDataSource()
            {
                this.DoRefresh();
            }

           
            /// <summary>
            /// Rebuilds the series from scratch each time, since `ClearItems` runs first. Sales
            /// plots total and costtotal by datamonth, with the data emptied when limit 846 fails.
            /// Buy plots qty and an amount series. Totals plots ltotal by afullname, and `wl` plots
            /// total by name.
            /// </summary>
            protected override void DoRefresh()
            {
                base.ClearItems();
            
                switch (Flg)
                {
                    case 0:
                        if (!LimitUtils.Limit(846, OperatorLimit.可见, 0))
                        {
                            obj = new List<IHashObject>();
                        }
                        Add(base.AddItem("销售金额"), this.obj, "datamonth", new string[] { "total" });
                        Add(base.AddItem("销售毛利"), this.obj, "datamonth", new string[] { "costtotal" });
                        break;
                    case 1:
                        // Without visibility of limit 403, the amount series reads an empty key in
                        // place of `total`.
                        string num ="total";
                        if (!LimitUtils.Limit(403, OperatorLimit.可见, 0))
                        {
                            num = "";
                        }
                        Add(base.AddItem("进货数量"), this.obj, "datamonth", new string[] { "qty" });
                        Add(base.AddItem("进货金额"), this.obj, "datamonth", new string[] { num });
                        break;
                    case 2:
                        break;
                    case 3:
                        // Passing single strings picks the second `Add` overload, which shortens
                        // long titles; the sales and buy series use the array overload.
                        Add(base.AddItem( "资金状况"),this.obj,"afullname", "ltotal");
                        break;
                    case 4:
                        Add(base.AddItem("金额"), this.obj, "name", "total");
                        break;
                }
            }
            /// <summary>
            /// For each row, adds one coordinate per listed field, all under the row's title, so a
            /// two-name array adds two points per row to this one series. No defaults are passed,
            /// so missing fields give whatever `GetValue` returns without one.
            /// </summary>
            public void Add(ChartItem chartItem, IList list, string titlteName, string[] itemNames)
            {
                foreach (IHashObject obj in list)
                {
                    string title = obj.GetValue<string>(titlteName);
                    for (int i=0;i<itemNames.Length;i++)
                        chartItem.AddCoordinate(title, obj.GetValue<decimal>(itemNames[i]));
                }
            }

            /// <summary>
            /// Titles longer than 15 characters are cut to their first 15 plus "…"; for example, a
            /// 20-character account name shows 15 characters and the ellipsis. A missing title
            /// becomes empty and a missing value 0.
            /// </summary>
            public void Add(ChartItem chartItem, IList list, string titlteName = "name", string itemName = "total")
            {
                string title;
                foreach (IHashObject obj in list)
                {
                    title = obj.GetValue<string>(titlteName, string.Empty);
                    if (title.Length > 15)
                    {
                        title = title.Substring(0, 15) + "…";
                    }
                    chartItem.AddCoordinate(title, obj.GetValue<decimal>(itemName, new decimal(0)));
                }
            }

        }
    }
}
