/*
 * Drives a startup checklist screen with five picture-backed menu panels, one tab and one grid per
 * panel, and a text area that shows the explanation of the hovered item. Initialize first fills
 * the limits table and then sizes the panels, grids and the ischeck box from the host size.
 * Clicking a panel loads its items from the service into the matching grid, and each row's
 * permission flags come from the limits table. The name and flag fields are shared by the three
 * panel mouse handlers to track the hovered and the selected panel. Row links open a page chosen
 * by item name, and the checkboxes save their state back through the service.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaServer.Proxy;
using Carpa.Net;
using CarpaClient.Account;
using CarpaClient.LendBorrow;
using CarpaClient.Commission;
using DataGrid = System.Windows.Controls.DataGrid;
using CheckBox = System.Windows.Controls.CheckBox;

namespace CarpaClient
{
    [Carpa.Net.WebServiceProxyType(typeof(V1StartOkServiceProxy))]
    public partial class V1StartOk : Form
    {
        /// <summary>
        /// Casts the base Service to the proxy type given in the WebServiceProxyType attribute, so
        /// service calls here reach V1StartOk-specific methods.
        /// </summary>
        public new V1StartOkServiceProxy Service { get { return (V1StartOkServiceProxy)base.Service; } }

        /// <summary>
        /// Builds the permission table before any layout work, then sizes everything from the host
        /// size. For example, a 1366×768 host gives autoStackPanel a width of 1183 and a height of
        /// 499.2, and gives every grid a width of 876.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Must run before a panel click, because MouseLeftDown reads limits to fill each row's
            // limitscan and limitexport values.
            this.initlimit();
            Size appSize = UIUtils.ApplicationHostSize;
            double resolution = GetResolntion(appSize);
            this.autoStackPanel.Width = resolution;
            this.autoStackPanel.Height = appSize.Height * 0.65;
            double gridlength = this.GetResolntionGrid(appSize);
            this.initGrid_A(this.grid1, appSize, gridlength);
            this.initGrid_A(this.grid2, appSize, gridlength);
            this.initGrid_A(this.grid4, appSize, gridlength);
            this.initGrid_A(this.grid5, appSize, gridlength);
            this.initGrid_B(this.grid3, appSize, gridlength);
            this.initIsCheck(appSize);
            this.initImages();
        }

        /// <summary>
        /// Loads 1.png to 5.png as the resting backgrounds of stackpanel1 to stackpanel5. The loop
        /// bound of 6 is exclusive, which matches the five grids that MouseLeftDown indexes.
        /// </summary>
        private void initImages()
        {
            for (int i = 1; i < 6; i++)
            {
                string url = string.Format("~/images/V1/startOk/{0}.png", i);
                // Turns the "~/" relative path into a URL the browser host can load.
                url = BrowserUtils.GetResourceUrl(url);
                Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
                ImageSource imageSource = new BitmapImage(uri);
                ImageBrush ib = new ImageBrush();
                ib.ImageSource = imageSource;
                (this.FindName("stackpanel" + i) as StackPanel).Background = ib;
            }
        }

        /// <summary>
        /// The panel area width is the host width less a fixed 183. For example, 1366 gives 1183.
        /// </summary>
        private double GetResolntion(Size size)
        {
            double resolutionW = size.Width;
            return resolutionW - 183.0;
        }
        /// <summary>
        /// The grid width is the host width less a fixed 490. For example, 1366 gives 876, and a
        /// host narrower than 490 gives a negative value.
        /// </summary>
        private double GetResolntionGrid(Size size)
        {
            double resolutionW = size.Width;
            return resolutionW - 490.0;
        }

        /// <summary>
        /// For the two-column grids, 120 is held back for the unsized column 0, and the rest is
        /// split 0.65 to column 1 and 0.3465 or 0.345 to column 2. At 876 the rest is 756, so
        /// column 1 gets 491.4 and column 2 gets 261.954.
        /// </summary>
        private void initGrid_A(DataGrid grid, Size size, double gridlength)
        {
            grid.Width = gridlength;
            grid.Columns[1].Width = new DataGridLength((gridlength - 120.0) * 0.65);
            // Wider grids get the slightly larger ratio. The shares then add to 0.9965 instead of
            // 0.995.
            double ratio = gridlength > 800.0 ? 0.3465 : 0.345;
            grid.Columns[2].Width = new DataGridLength((gridlength - 120.0) * ratio);
        }

        /// <summary>
        /// The same idea for grid3, which has three sized columns split 0.4, 0.35 and about 0.245.
        /// At a width of 700 the rest is 580, giving 232, 203 and 142.1.
        /// </summary>
        private void initGrid_B(DataGrid grid, Size size, double gridlength)
        {
            grid.Width = gridlength;
            grid.Columns[1].Width = new DataGridLength((gridlength - 120.0) * 0.4);
            grid.Columns[2].Width = new DataGridLength((gridlength - 120.0) * 0.35);
            double ratio = gridlength > 800.0 ? 0.2465 : 0.245;
            grid.Columns[3].Width = new DataGridLength((gridlength - 120.0) * ratio);
        }

        /// <summary>
        /// Puts the ischeck box under the panel area. Hosts wider than 1300 use a fixed top of 500.
        /// Other hosts use 10 below the panel height set in Initialize, so a height of 700 gives
        /// 465.
        /// </summary>
        private void initIsCheck(Size size)
        {

            Canvas.SetLeft(this.ischeck, 0);
            if (size.Width > 1300)
            {
                Canvas.SetTop(this.ischeck, 500);
            }
            else
            {
                Canvas.SetTop(this.ischeck, size.Height * 0.65 + 10);
            }
        }

        /// <summary>
        /// name holds the Tag of the panel most recently entered or clicked. flag holds the Tag of
        /// the selected panel and stays empty until the first click.
        /// </summary>
        public string name = string.Empty;
        public string flag = string.Empty;
        /// <summary>
        /// Maps each permission key string to a Limit value. Row building looks these up by the
        /// limitscan and limitexport strings returned for each item.
        /// </summary>
        public HashObject limits = new HashObject();

        /// <summary>
        /// Asks the service for the saved ischeck state. The box is checked only when the callback
        /// result is non-null and its "isopen" value is true.
        /// </summary>
        public V1StartOk()
        {
            this.InitializeComponent();
            this.Service.GetIscheck(result =>
            {
                this.ischeck.IsChecked = result != null && result.GetValue<bool>("isopen");
            });
        }

        #region 权限过程初始化数据

        /// <summary>
        /// Keys are the constant names themselves. The goods entry switches to LIMIT_QP_PTYPE when
        /// produceName is "QP", so items using that key follow a different permission under that
        /// product.
        /// </summary>
        private void initlimit()
        {
            limits["LIMIT_CO_INFO"] = Limit.LIMIT_CO_INFO;
            limits["LIMIT_LIMIT"] = Limit.LIMIT_LIMIT;
            limits["LIMIT_USERCONFIGE"] = Limit.LIMIT_USERCONFIGE;
            limits["LIMIT_STYPE_BASE"] = Limit.LIMIT_STYPE_BASE;
            limits["LIMIT_GOODS_BASE"] = AppUtilsClient.produceName == "QP" ? Limit.LIMIT_QP_PTYPE : Limit.LIMIT_GOODS_BASE;
            limits["LIMIT_CLIENT_BASE"] = Limit.LIMIT_CLIENT_BASE;
            limits["LIMIT_SUPPLY_BASE"] = Limit.LIMIT_SUPPLY_BASE;
            limits["LIMIT_EMPLOYEE_BASE"] = Limit.LIMIT_EMPLOYEE_BASE;
            limits["LIMIT_STOCK_BASE"] = Limit.LIMIT_STOCK_BASE;
            limits["LIMIT_DEPARTMENT_BASE"] = Limit.LIMIT_DEPARTMENT_BASE;
            limits["LIMIT_AREA_BASE"] = Limit.LIMIT_AREA_BASE;
            limits["LIMIT_BANK_BASE"] = Limit.LIMIT_BANK_BASE;
            limits["LIMIT_AUDITING_SET"] = Limit.LIMIT_AUDITING_SET;
            limits["LIMIT_BillCode_Config"] = Limit.LIMIT_BillCode_Config;
            limits["LIMIT_INI_GOODS"] = Limit.LIMIT_INI_GOODS;
            limits["LIMIT_INI_AR"] = Limit.LIMIT_INI_AR;
            limits["LIMIT_INI_AP"] = Limit.LIMIT_INI_AP;
            limits["LIMIT_COMMISSION_STOCK_ST_START"] = Limit.LIMIT_COMMISSION_STOCK_ST_START;
            limits["LIMIT_COMMISSION_STOCK_WT_START"] = Limit.LIMIT_COMMISSION_STOCK_WT_START;
            limits["LIMIT_LENDSTAR"] = Limit.LIMIT_LENDSTAR;
            limits["LIMIT_START"] = Limit.LIMIT_START;
            limits["LIMIT_GOODS_BASE_EXPORTIN"] = Limit.LIMIT_GOODS_BASE_EXPORTIN;
            limits["LIMIT_SUPPLY_BASE_EXPORTIN"] = Limit.LIMIT_SUPPLY_BASE_EXPORTIN;
            limits["LIMIT_CLIENT_BASE_EXPORTIN"] = Limit.LIMIT_CLIENT_BASE_EXPORTIN;
            limits["LIMIT_AREA_BASE_EXPORTIN"] = Limit.LIMIT_AREA_BASE_EXPORTIN;
            limits["LIMIT_STOCK_BASE_EXPORTIN"] = Limit.LIMIT_STOCK_BASE_EXPORTIN;
            limits["LIMIT_EMPLOYEE_BASE_EXPORTIN"] = Limit.LIMIT_EMPLOYEE_BASE_EXPORTIN;
            limits["LIMIT_DEPARTMENT_BASE_EXPORTIN"] = Limit.LIMIT_DEPARTMENT_BASE_EXPORTIN;
            limits["LIMIT_INI_GOODS_REPORTIN"] = Limit.LIMIT_INI_GOODS_REPORTIN;
            limits["LIMIT_INI_AR_REPORTIN"] = Limit.LIMIT_INI_AR_REPORTIN;
            limits["LIMIT_INI_AP_REPORTIN"] = Limit.LIMIT_INI_AP_REPORTIN;
            limits["LIMIT_LENDSTAR_REPORINT"] = Limit.LIMIT_LENDSTAR_REPORINT;
            limits["LIMIT_COMMISSION_STOCK_WT_START_REPORTIN"] = Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORTIN;
            limits["LIMIT_COMMISSION_STOCK_ST_START_REPORTIN"] = Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORTIN;
        }
        #endregion
        #region 菜单的右侧部分显示效果处理
        /// <summary>
        /// Records the hovered panel's Tag in name and shows its "on" image. The Tag is parsed with
        /// Convert.ToInt32, so panel tags must be numeric. The selected panel is skipped so that it
        /// keeps its "click" image.
        /// </summary>
        private void MouseEnter(object sender, MouseEventArgs e)
        {
            name = ((StackPanel)sender).Tag.ToString();
            string url = string.Format("~/images/V1/startOk/{0}on.png", Convert.ToInt32(name));
            url = BrowserUtils.GetResourceUrl(url);
            if (name == flag) return;
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            ImageSource imageSource = new BitmapImage(uri);
            ImageBrush ib = new ImageBrush();
            ib.ImageSource = imageSource;
            (this.FindName("stackpanel" + name) as StackPanel).Background = ib;
        }

        /// <summary>
        /// Restores the resting image on the panel held in name, which MouseEnter set. Nothing is
        /// done when the panel being left is the selected one.
        /// </summary>
        private void MouseLeave(object sender, MouseEventArgs e)
        {
            string url = string.Format("~/images/V1/startOk/{0}.png", Convert.ToInt32(name));
            url = BrowserUtils.GetResourceUrl(url);
            if (flag == ((StackPanel)sender).Tag.ToString()) return;
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            ImageSource imageSource = new BitmapImage(uri);
            ImageBrush ib = new ImageBrush();
            ib.ImageSource = imageSource;
            (this.FindName("stackpanel" + name) as StackPanel).Background = ib;
        }

        /// <summary>
        /// Selects a panel by its numeric Tag. It resets the previously selected panel, shows the
        /// tab area in place of stackpanel11, selects tabN, and shows the "click" image. It then
        /// loads the items into the Nth grid. For example, Tag "3" selects tab3 and fills grid3,
        /// which is array index 2.
        /// </summary>
        private void MouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            name = ((StackPanel)sender).Tag.ToString();
            // Skipped on the first click, when flag is empty, and when the same panel is clicked
            // again, so that panel is not flashed back to its resting image.
            if (flag != name && !string.IsNullOrEmpty(flag))
            {
                string url = string.Format("~/images/V1/startOk/{0}.png", Convert.ToInt32(flag));
                url = BrowserUtils.GetResourceUrl(url);
                Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
                ImageSource imageSource = new BitmapImage(uri);
                ImageBrush ib = new ImageBrush();
                ib.ImageSource = imageSource;
                (this.FindName("stackpanel" + flag) as StackPanel).Background = ib;
            }
            // Must update flag before the hover handlers run again, since they compare against it
            // to leave the selected panel alone.
            flag = name;
            this.expain.Visibility = Visibility.Visible;
            this.tabcontrol.Visibility = Visibility.Visible;
            this.stackpanel11.Visibility = Visibility.Collapsed;
            var tab = this.FindName("tab" + name) as TabItem;
            tab.IsSelected = true;
            string url1 = string.Format("~/images/V1/startOk/{0}click.png", Convert.ToInt32(name));
            url1 = BrowserUtils.GetResourceUrl(url1);
            Uri uri1 = new Uri(url1, UriKind.RelativeOrAbsolute);
            ImageSource imageSource1 = new BitmapImage(uri1);
            ImageBrush ib1 = new ImageBrush();
            ib1.ImageSource = imageSource1;
            (this.FindName("stackpanel" + name) as StackPanel).Background = ib1;
            // A synchronous call. Each entry is read as an IHashObject with the keys used below.
            IList list = Service.GetStartOkItems(name);
            var objList = new List<V1StartOkClass>();
            // i is the displayed sequence number and goes up only for rows that are added, so
            // skipped items leave no gap. If the second item is skipped, the third item shows "2".
            int i = 1;
            for (int p = 0; p < list.Count; p++)
            {
                var obj = list[p] as IHashObject;
                V1StartOkClass model = new V1StartOkClass();
                model.xuhao = i.ToString();
                model.startokid = obj["startokid"].ToString();
                model.startokitemsid = obj["startokitemsid"].ToString();
                model.itemsname = obj["itemsname"].ToString();
                // The branch archive item ("分支机构档案") is dropped when SysData.IfSType is false,
                // even though its model was already partly filled.
                if (obj["itemsname"].ToString() == "分支机构档案" && !SysData.IfSType)
                {
                    continue;
                }
                model.otheritemsname = "";
                model.expain = obj["expain"].ToString();
                // The import link's visibility is stored as the enum name text, either "Visible"
                // or "Collapsed", taken from a "1"/other value.
                model.import = obj["import"].ToString() == "1" ? Visibility.Visible.ToString() : Visibility.Collapsed.ToString();
                model.complete = obj["complete"].ToString() == "1" ? true : false;
                // true is passed as the fallback argument for both flags when the item's key
                // string is looked up in limits.
                model.limitscan = limits.GetValue<bool>(obj["limitscan"].ToString(), true);
                model.limitexport = limits.GetValue<bool>(obj["limitexport"].ToString(), true);
                i++;
                objList.Add(model);
            }
            DataGrid[] grid = new[] { grid1, grid2, grid3, grid4, grid5 };
            grid[Convert.ToInt32(name) - 1].ItemsSource = objList;

        }

        /// <summary>
        /// Runs as each row is loaded. The row is disabled and given a faint dark tint when the
        /// item's limitscan is false. Otherwise the Background is cleared and the row is enabled
        /// again, so a row loaded again for another item does not keep the old state.
        /// </summary>
        private void dataGrid_LoadingRow(object serder, DataGridRowEventArgs e)
        {
            // Hovering a row makes it the grid's selected row and gives it focus. A new handler is
            // added on each LoadingRow call for that row.
            e.Row.MouseEnter += (s, a) =>
            {
                (serder as DataGrid).SelectedIndex = (s as DataGridRow).GetIndex();
                (s as DataGridRow).Focus();
            };
            bool flag = (e.Row.DataContext as V1StartOkClass).limitscan;
            if (!flag)
            {
                // Uses an alpha of 20 out of 255, so the tint is very light over the normal row.
                e.Row.Background = new SolidColorBrush(Color.FromArgb(20, 20, 0, 0));
                e.Row.IsEnabled = false;
            }
            else
            {
                e.Row.ClearValue(DataGridRow.BackgroundProperty);
                e.Row.IsEnabled = true;
            }
        }

        #endregion

        #region 菜单右侧详情区文字的背景变化处理
        /// <summary>
        /// Gives the link hover styling and shows the item's expain text in textblock. Inside that
        /// text, "AAA" becomes five spaces and "BBB" becomes a blank line, applied in that order.
        /// </summary>
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Cursor = Cursors.Hand;
            (sender as TextBlock).TextDecorations = System.Windows.TextDecorations.Underline;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Red);
            string value = (((sender as TextBlock).DataContext) as V1StartOkClass).expain;
            string itemsname = (((sender as TextBlock).DataContext) as V1StartOkClass).itemsname;

            // Without branch support, the phrase "分支机构和" is removed from the text of the two
            // consignment stock items only.
            if (!SysData.IfSType && (itemsname == "受托库存期初" || itemsname == "委托库存期初"))
            {
                value = value.Replace("分支机构和", "");
            }
            string str1 = value.Replace("AAA", "     ");
            string str2 = str1.Replace("BBB", "\r\n\r\n");
            textblock.Text = str2;
        }

        /// <summary>
        /// The same hover styling for the import link, without changing the explanation text.
        /// </summary>
        private void MouseEnterExport(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).Cursor = Cursors.Hand;
            (sender as TextBlock).TextDecorations = System.Windows.TextDecorations.Underline;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Red);
        }

        /// <summary>
        /// Removes the underline and sets the text back to black. The hand cursor is left as it is.
        /// </summary>
        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as TextBlock).TextDecorations = null;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Black);
        }
        #endregion

        #region 菜单右侧详情区文字的跳转处理

        /// <summary>
        /// A plain link click opens the item's page in normal mode, not import mode.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            doOpenPage(sender, false);
        }

        /// <summary>
        /// Opens the page for the item in the sender's DataContext, chosen by its exact itemsname.
        /// The flag parameter hides the field and means import mode. Two checks run first: the
        /// account set must be enabled (IsInvocation 1), and import needs limitexport. In import
        /// mode, most list pages get PageParams "dr" set to "dr". A name that matches no case shows
        /// a generic message box.
        /// </summary>
        private void doOpenPage(object sender, bool flag)
        {
            UIUtils.CheckError(SysData.IsInvocation != 1, "未启用帐套，不能操作！");
            string text = ((((sender as TextBlock).DataContext) as V1StartOkClass).itemsname).ToString();
            UIUtils.CheckError(!(((sender as TextBlock).DataContext) as V1StartOkClass).limitexport && flag, "没有导入权限");
            switch (text)
            {
                case "公司信息":
                    var s1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.CorpEditAction));
                    s1.PageParams["stypeid"] = MainAction.DefaultStypeId;
                    s1.ExecuteModal();
                    break;
                case "操作员权限":
                    var s2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.UserConfigBaseAction));
                    s2.ExecuteMDI();
                    break;
                case "公共选项":
                    var s3 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.FunctionConfigBaseAction));
                    s3.ExecuteModal();
                    break;
                case "多仓库配置":
                    var s4 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.MulStockConfigAction));
                    s4.ExecuteModal();
                    break;
                // These six cases open the same DegreeConfigSaveAction. Each loads the system
                // settings into its form and picks tab index 0 to 6 before showing it modally.
                case "销售单据配置":
                    var s5 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s5);
                    (s5.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 0;
                    s5.ExecuteModal();
                    break;
                case "采购单据配置":
                    var s6 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s6);
                    (s6.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 1;
                    s6.ExecuteModal();
                    break;
                case "调拨单据配置":
                    var s7 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s7);
                    (s7.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 2;
                    s7.ExecuteModal();
                    break;
                case "其他单据配置":
                    var s8 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s8);
                    (s8.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 3;
                    s8.ExecuteModal();
                    break;
                case "其他配置":
                    var s9 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s9);
                    (s9.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 4;
                    s9.ExecuteModal();
                    break;
                case "最低售价、最高进价配置":
                    var s10 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s10);
                    (s10.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 5;
                    s10.ExecuteModal();
                    break;
                case "虚拟库存配置":
                    var s11 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(s11);
                    (s11.Form.FindControl<PageControl>("tab")).SelectedTabIndex = 6;
                    s11.ExecuteModal();
                    break;
                case "分支机构档案":
                    // The list pages below each get a fixed parid before opening as MDI windows.
                    // Only some of them take the "dr" import flag.
                    var atype = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StypeListAction));
                    atype.PageParams["parid"] = "00000";
                    atype.ExecuteMDI();
                    break;
                case "商品档案":
                    var ptype = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PtypeListAction));
                    var pAction = ptype;
                    pAction.PageParams["parid"] = "00000";
                    if (flag) //导入
                        pAction.PageParams["dr"] = "dr";
                    pAction.ExecuteMDI();
                    break;
                case "客户档案":
                    var btype = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BtypeListAction));
                    btype.PageParams["parid"] = "00001";
                    if (flag) //导入
                        btype.PageParams["dr"] = "dr";
                    btype.ExecuteMDI();
                    break;
                case "供货商档案":
                    var btype1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BtypeListAction));
                    btype1.PageParams["parid"] = "00002";
                    if (flag) //导入
                        btype1.PageParams["dr"] = "dr";
                    btype1.ExecuteMDI();
                    break;
                case "职员档案":
                    var employee = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(EmployeeListAction));
                    employee.PageParams["parid"] = "00001";
                    if (flag) //导入
                        employee.PageParams["dr"] = "dr";
                    employee.ExecuteMDI();
                    break;
                case "存货仓库":
                    var stock = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StockListAction));
                    stock.PageParams["parid"] = "00000";
                    if (flag) //导入
                        stock.PageParams["dr"] = "dr";
                    stock.ExecuteMDI();
                    break;
                case "部门档案":
                    var dept = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DeptListAction));
                    dept.PageParams["parid"] = "00000";
                    if (flag) //导入
                        dept.PageParams["dr"] = "dr";
                    dept.ExecuteMDI();
                    break;
                case "地区档案":
                    var area = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AreaListAction));
                    area.PageParams["parid"] = "00000";
                    if (flag) //导入
                        area.PageParams["dr"] = "dr";
                    area.ExecuteMDI();
                    break;
                case "银行账户":
                    var atype1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AtypeListAction));
                    atype1.PageParams["parid"] = "0000100004";
                    atype1.ExecuteMDI();
                    break;
                case "单据审核设置":
                    var bill = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Auditing.BillAuditAction));
                    bill.ExecuteMDI();
                    break;
                case "单据编号设置":
                    var code = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.BillNumberCustomDefineAction));
                    code.ExecuteMDI();
                    break;
                // When produceName is "A8", a branch is chosen first in a modal. Its Ok handler
                // reads the saved stypeid and opens the warehouse selector for the stock-start
                // page with a8flag set. Other products open that selector straight away, with only
                // durl.
                case "库存期初":
                    var ps = new HashObject();
                    if (AppUtilsClient.produceName == "A8")
                    {
                        ps["stypeid"] = UserInfo.StypeID;
                        ps["sfullname"] = UserInfo.SFullName;
                        var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.AccountStypeInputAction));
                        action.PageParams = ps;
                        action.ExecuteModal();
                        action.Form.Ok += (obj, cancel) =>
                        {
                            // SaveData reads the chosen branch from the branch form. Its stypeid
                            // becomes the stypeids parameter of the selector.
                            var dat = action.Form.SaveData();
                            var pars = new HashObject();
                            pars["durl"] = "~/Service/StockStartBase.gaml";
                            pars["stypeids"] = dat["stypeid"];
                            pars["a8flag"] = true;
                            var action1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                            new ActionFormEvent().doExecuteModal(action1, pars, action1.Form);
                            if (flag) //导入
                                action1.PageParams["dr"] = "dr";
                        };
                    }
                    else
                    {
                        ps["durl"] = "~/Service/StockStartBase.gaml";
                        var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
                        new ActionFormEvent().doExecuteModal(action, ps, action.Form);
                        if (flag) //导入
                            action.PageParams["dr"] = "dr";
                    }
                    break;
                case "应付期初":
                    // s is true only when GetIniSflag returns true and the call is an import, so
                    // importing is blocked with the "已开账" message while plain viewing still opens.
                    // The next four cases use the same check.
                    var s = Service.GetIniSflag(UserInfo.StypeID) ? flag : false;
                    UIUtils.CheckError(s, "系统已开账，不能导入");
                    var f = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.ArApStartBaseAction));
                    f.PageParams["parid"] = "00000";
                    f.PageParams["usercode"] = "";
                    f.PageParams["fullname"] = "";
                    // The two ArApStartBaseAction cases differ only in bTypeLx, which is "2" here
                    // and "1" for the receivable case.
                    f.PageParams["bTypeLx"] = "2";
                    f.PageParams["ifline"] = "0";
                    f.PageParams["stypeid"] = UserInfo.StypeID;
                    f.PageParams["sfullname"] = UserInfo.SFullName;
                    if (flag) //导入
                        f.PageParams["dr"] = "dr";
                    f.ExecuteMDI();
                    break;
                case "应收期初":
                    var s1f = Service.GetIniSflag(UserInfo.StypeID) ? flag : false;
                    UIUtils.CheckError(s1f, "系统已开账，不能导入");
                    var f1 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.ArApStartBaseAction));
                    f1.PageParams["parid"] = "00000";
                    f1.PageParams["usercode"] = "";
                    f1.PageParams["fullname"] = "";
                    f1.PageParams["bTypeLx"] = "1";
                    f1.PageParams["ifline"] = "0";
                    f1.PageParams["stypeid"] = UserInfo.StypeID;
                    f1.PageParams["sfullname"] = UserInfo.SFullName;
                    if (flag) //导入
                        f1.PageParams["dr"] = "dr";
                    f1.ExecuteMDI();
                    break;
                case "受托库存期初":
                    var s2f = Service.GetIniSflag(UserInfo.StypeID) ? flag : false;
                    UIUtils.CheckError(s2f, "系统已开账，不能导入");
                    var f2 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction));
                    // The two CommissionInitBaseAction cases send identical parameters apart from
                    // type, which is 144 here and 140 for the next case.
                    f2.PageParams["type"] = 144;
                    f2.PageParams["PtypeID"] = "00000";
                    f2.PageParams["btypeid"] = "00000";
                    f2.PageParams["bFullName"] = "全部往来单位";
                    f2.PageParams["ktypeid"] = "";
                    f2.PageParams["userCode"] = "";
                    f2.PageParams["fullName"] = "";
                    f2.PageParams["entryCode"] = "";
                    f2.PageParams["Zero"] = 0;
                    f2.PageParams["searchMode"] = "TreeSearch";
                    f2.PageParams["stypeid"] = UserInfo.StypeID;
                    f2.PageParams["sfullname"] = UserInfo.SFullName;
                    if (flag) //导入
                        f2.PageParams["dr"] = "dr";
                    f2.ExecuteMDI();
                    break;
                case "委托库存期初":
                    var s3f = Service.GetIniSflag(UserInfo.StypeID) ? flag : false;
                    UIUtils.CheckError(s3f, "系统已开账，不能导入");
                    var f3 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction));
                    f3.PageParams["type"] = 140;
                    f3.PageParams["PtypeID"] = "00000";
                    f3.PageParams["btypeid"] = "00000";
                    f3.PageParams["bFullName"] = "全部往来单位";
                    f3.PageParams["ktypeid"] = "";
                    f3.PageParams["userCode"] = "";
                    f3.PageParams["fullName"] = "";
                    f3.PageParams["entryCode"] = "";
                    f3.PageParams["Zero"] = 0;
                    f3.PageParams["searchMode"] = "TreeSearch";
                    f3.PageParams["stypeid"] = UserInfo.StypeID;
                    f3.PageParams["sfullname"] = UserInfo.SFullName;
                    if (flag) //导入
                        f3.PageParams["dr"] = "dr";
                    f3.ExecuteMDI();
                    break;
                case "借欠期初":
                    var s4f = Service.GetIniSflag(UserInfo.StypeID) ? flag : false;
                    UIUtils.CheckError(s4f, "系统已开账，不能导入");
                    var f4 = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Js_LendStarBaseAction));
                    f4.PageParams["parid"] = "00001";
                    f4.PageParams["type"] = "cashbank";
                    f4.PageParams["usercode"] = "";
                    f4.PageParams["fullname"] = "";
                    f4.PageParams["stypeid"] = UserInfo.StypeID;
                    f4.PageParams["sfullname"] = UserInfo.SFullName;
                    if (flag) //导入
                        f4.PageParams["dr"] = "dr";
                    f4.ExecuteMDI();
                    break;
                case "系统开账":
                    var account = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.CreateAccountAction));
                    account.ExecuteModal();
                    break;
                default:
                    Galbenia.Windows.Common.MessageBox.Show("出错啦！");
                    break;
            }
        }

        /// <summary>
        /// Loads the current system settings as the form's data source, so the configuration dialog
        /// opens showing saved values. It is called before the tab is picked and the form is shown.
        /// </summary>
        private void getSysSettings(PageAction action)
        {
            action.Form.DataSource = Service.getSysSettings();
        }

        /// <summary>
        /// The import link on a row. It opens the same page as the plain link, with import mode on.
        /// </summary>
        private void EXPORT_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            doOpenPage(sender, true);
        }

        /// <summary>
        /// Saves one checklist row's completion state under its startokitemsid, as "1" when checked
        /// and "0" otherwise. A null IsChecked counts as unchecked. The same enabled-account check
        /// as doOpenPage runs first, and the save callback does nothing.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            UIUtils.CheckError(SysData.IsInvocation != 1, "未启用帐套，不能操作！");

            var data = new HashObject();
            data["id"] = (((sender as CheckBox).DataContext) as V1StartOkClass).startokitemsid;
            data["complete"] = (sender as CheckBox).IsChecked == true ? "1" : "0";

            Service.SaveData(data, () =>
            {
            });
        }
        /// <summary>
        /// Saves the state of the ischeck box as 1 or 0. This is the value the constructor reads
        /// back through GetIscheck as "isopen".
        /// </summary>
        private void ischeck_Click(object sender, RoutedEventArgs e)
        {
            int ischeck = (sender as CheckBox).IsChecked == true ? 1 : 0;
            Service.SaveIscheck(ischeck, () =>
            {
            });
        }

        #endregion
    }
}
