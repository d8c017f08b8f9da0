/*
 * Drives a setup-guide screen for opening an account set. Five picture panels act as step buttons,
 * and each click loads that step's setup items from the server into one of five grids. Initialize
 * fills the permission map, sizes the panels and grids from the host window and paints the panel
 * images. The constructor separately reads the opening-balance flag through an asynchronous call.
 * Clicking a panel stores its number in the shared `flag` field, swaps the panel images, selects
 * the matching tab and binds the rows. Row links go through doOpenPage to open each item's page
 * for entry or import, and the checkboxes save results back through the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Carpa.Net;
using CarpaServer.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Service;
using CarpaClient.Base;
using CarpaClient.Auditing;
using CarpaClient.Account;
using CarpaClient.Commission;
using DataGrid = System.Windows.Controls.DataGrid;
using CheckBox = System.Windows.Controls.CheckBox;
using StartOkClass = CarpaClient.V1StartOkClass;

namespace CarpaClient {
    [WebServiceProxyType(typeof(StartOkServiceProxy))]
    public partial class StartOk : Form {
        /// <summary>
        /// Narrows the base service to the proxy type named in the WebServiceProxyType attribute; a
        /// cast like this throws InvalidCastException if the base returns a different non-null
        /// type.
        /// </summary>
        public new StartOkServiceProxy Service {
            get { return (StartOkServiceProxy)base.Service; }
        }

        /// <summary>
        /// Holds the Tag of the panel last hovered or clicked. The code expects a number string
        /// from 1 to 5, because it is converted with Convert.ToInt32 and used to build
        /// "stackpanelN" and "tabN" names and the grid index.
        /// </summary>
        public string name = string.Empty;
        /// <summary>
        /// Holds the Tag of the currently selected panel and stays empty until the first click. The
        /// hover handlers skip this panel so it keeps its click image.
        /// </summary>
        public string flag = string.Empty;

        /// <summary>
        /// Maps permission key strings to Limit values. MouseLeftDown looks up each server row's
        /// limitscan and limitexport strings here, so these keys must match the strings the rows
        /// carry.
        /// </summary>
        public HashObject limits = new HashObject();
        /// <summary>
        /// Calls the base first, then fills the permission map before any click can read it, then
        /// derives all layout sizes from the host size. For example, a 1366-wide host gives a
        /// 1166-wide panel and 876-wide grids.
        /// </summary>
        public override void Initialize() {
            base.Initialize();

            initlimit();
            // 初始化自动调节布局
            Size size = UIUtils.ApplicationHostSize;
            double width = GetResolntion(size);
            autoStackPanel.Width = width;
            // The panel takes 65% of the host height; initIsCheck uses the same 65% line to place
            // the checkbox on smaller screens.
            autoStackPanel.Height = size.Height * 0.65;
            double gridlength = GetResolntionGrid(size);
            //设置初始化信息自动调节
            initGrid_A(grid1, size, gridlength);
            initGrid_A(grid2, size, gridlength);
            initGrid_A(grid4, size, gridlength);
            initGrid_A(grid5, size, gridlength);
            initGrid_B(grid3, size, gridlength);

            initIsCheck(size);
            initImages();
        }

        // 初始化图片
        private void initImages() {
            //初始化页面
            for (int i = 1; i < 6; i++) {
                // Panels stackpanel1 to stackpanel5 get images 1.png to 5.png. If FindName finds
                // no control, the `as` cast gives null and setting Background throws
                // NullReferenceException.
                string url = String.Format("~/images/startok/{0}.png", i);
                // Turns the "~/" app-relative path into a resource URL; RelativeOrAbsolute lets
                // the Uri accept either form.
                url = BrowserUtils.GetResourceUrl(url);
                Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
                ImageSource imagsour = new BitmapImage(uri);

                // The image is wrapped in an ImageBrush because Background takes a Brush, not an
                // ImageSource.
                ImageBrush imagebrush = new ImageBrush();
                imagebrush.ImageSource = imagsour;

                (FindName("stackpanel" + i) as StackPanel).Background = imagebrush;
            }

            //初始化背景
            string url1 = "~/images/startok/bg.png";
            // The same brush pattern paints the large container behind the panels.
            url1 = BrowserUtils.GetResourceUrl(url1);
            Uri uri1 = new Uri(url1, UriKind.RelativeOrAbsolute);
            ImageSource imagsour1 = new BitmapImage(uri1);

            ImageBrush imagebrush1 = new ImageBrush();
            imagebrush1.ImageSource = imagsour1;
            autoStackPanel.Background = imagebrush1;
        }

        //计算控件的最合适宽度
        private double GetResolntion(Size size) {
            // Leaves 200 pixels of host width for the panel; for example, 1280 gives 1080.
            return size.Width - 200;
        }

        //计算控件的最合适宽度Grid
        private double GetResolntionGrid(Size size) {
            // Leaves 490 pixels of host width for each grid; for example, 1280 gives 790 and 1366
            // gives 876.
            return size.Width - 490;
        }


        //初始化dataGrid表格的宽度A
        private void initGrid_A(DataGrid grid, Size size, double gridlength) {
            // The first 120 pixels are left out of the split, and column 0 keeps its markup width.
            // Columns 1 and 2 share the rest at 65% and about 34.5%, which leaves a few pixels
            // spare. For example, 876 gives a base of 756, so column 1 is 491.4 and column 2 is
            // 261.954.
            grid.Width = gridlength;
            grid.Columns[1].Width = new DataGridLength((gridlength - 120) * 0.65);

            // Grids wider than 800 give the last column a slightly larger share.
            double gridwidth = gridlength > 800 ? 0.3465 : 0.345;
            grid.Columns[2].Width = new DataGridLength((gridlength - 120) * gridwidth);
        }

        //初始化dataGrid表格的宽度B
        private void initGrid_B(DataGrid grid, Size size, double gridlength) {
            // Splits the width after 120 pixels into 40%, 35% and about 24.5% for columns 1 to 3.
            // For example, 876 gives 302.4, 264.6 and 186.354.
            grid.Width = gridlength;
            grid.Columns[1].Width = new DataGridLength((gridlength - 120) * 0.4);
            grid.Columns[2].Width = new DataGridLength((gridlength - 120) * 0.35);

            double gridwidth = gridlength > 800 ? 0.2465 : 0.245;
            grid.Columns[3].Width = new DataGridLength((gridlength - 120) * gridwidth);
        }

        // 初始化启用期初Ischeck
        private void initIsCheck(Size size) {
            // Pins the opening-balance checkbox to the Canvas left edge.
            Canvas.SetLeft(ischeck, 0);

            // Hosts wider than 1300 use a fixed top of 500. Smaller hosts place it 10 pixels below
            // the panel's 65% height, so a 720-high host puts it at 478.
            if (size.Width > 1300) {

                Canvas.SetTop(ischeck, 500);
            } else {
                Canvas.SetTop(ischeck, size.Height * 0.65 + 10);
            }
        }

        //初始化limit权限
        private void initlimit() {
            // Each key is the same string a server row can name in limitscan or limitexport, so a
            // row is checked against the Limit value stored under its key.
            limits["LIMIT_CO_INFO"] = Limit.LIMIT_CO_INFO;//公司信息-查看
            limits["LIMIT_LIMIT"] = Limit.LIMIT_LIMIT;//操作员权限-查看
            limits["LIMIT_USERCONFIGE"] = Limit.LIMIT_USERCONFIGE;//公共选项-查看
            limits["LIMIT_STYPE_BASE"] = Limit.LIMIT_STYPE_BASE;//分支机构
            // The goods key maps to a different permission when produceName is "QP", so the same
            // row key checks a product-specific right.
            limits["LIMIT_GOODS_BASE"] = AppUtilsClient.produceName == "QP" ? Limit.LIMIT_QP_PTYPE : Limit.LIMIT_GOODS_BASE;//商品基础档案-查看
            limits["LIMIT_CLIENT_BASE"] = Limit.LIMIT_CLIENT_BASE;//客户-查看
            limits["LIMIT_SUPPLY_BASE"] = Limit.LIMIT_SUPPLY_BASE;//供货商-查看
            limits["LIMIT_EMPLOYEE_BASE"] = Limit.LIMIT_EMPLOYEE_BASE;//职员-查看
            limits["LIMIT_STOCK_BASE"] = Limit.LIMIT_STOCK_BASE;//存货仓库-查看
            limits["LIMIT_DEPARTMENT_BASE"] = Limit.LIMIT_DEPARTMENT_BASE;//部门-查看
            limits["LIMIT_AREA_BASE"] = Limit.LIMIT_AREA_BASE;//地区-查看
            limits["LIMIT_BANK_BASE"] = Limit.LIMIT_BANK_BASE;//银行账户-查看
            limits["LIMIT_AUDITING_SET"] = Limit.LIMIT_AUDITING_SET;//单据审核设置
            limits["LIMIT_BillCode_Config"] = Limit.LIMIT_BillCode_Config;//单据编号设置
            limits["LIMIT_INI_GOODS"] = Limit.LIMIT_INI_GOODS;//库存期初
            limits["LIMIT_INI_AR"] = Limit.LIMIT_INI_AR;//应收期初
            limits["LIMIT_INI_AP"] = Limit.LIMIT_INI_AP;//应付期初
            limits["LIMIT_COMMISSION_STOCK_ST_START"] = Limit.LIMIT_COMMISSION_STOCK_ST_START;//受托库存期初
            limits["LIMIT_COMMISSION_STOCK_WT_START"] = Limit.LIMIT_COMMISSION_STOCK_WT_START;//委托库存期初
            limits["LIMIT_LENDSTAR"] = Limit.LIMIT_LENDSTAR;//借欠期初
            limits["LIMIT_START"] = Limit.LIMIT_START;//系统开账

            //维护导入权限
            limits["LIMIT_GOODS_BASE_EXPORTIN"] = Limit.LIMIT_GOODS_BASE_EXPORTIN;//商品
            limits["LIMIT_SUPPLY_BASE_EXPORTIN"] = Limit.LIMIT_SUPPLY_BASE_EXPORTIN;//供应商
            limits["LIMIT_CLIENT_BASE_EXPORTIN"] = Limit.LIMIT_CLIENT_BASE_EXPORTIN;//客户
            limits["LIMIT_AREA_BASE_EXPORTIN"] = Limit.LIMIT_AREA_BASE_EXPORTIN;//地区
            limits["LIMIT_STOCK_BASE_EXPORTIN"] = Limit.LIMIT_STOCK_BASE_EXPORTIN;//仓库
            limits["LIMIT_EMPLOYEE_BASE_EXPORTIN"] = Limit.LIMIT_EMPLOYEE_BASE_EXPORTIN;//职员
            limits["LIMIT_DEPARTMENT_BASE_EXPORTIN"] = Limit.LIMIT_DEPARTMENT_BASE_EXPORTIN;//部门

            //导入权限
            limits["LIMIT_INI_GOODS_REPORTIN"] = Limit.LIMIT_INI_GOODS_REPORTIN;//库存期初导入权限
            limits["LIMIT_INI_AR_REPORTIN"] = Limit.LIMIT_INI_AR_REPORTIN;//应收期初导入权限
            limits["LIMIT_INI_AP_REPORTIN"] = Limit.LIMIT_INI_AP_REPORTIN;//应付期初导入权限
            limits["LIMIT_LENDSTAR_REPORINT"] = Limit.LIMIT_LENDSTAR_REPORINT;//借欠款期初导入权限
            limits["LIMIT_COMMISSION_STOCK_WT_START_REPORTIN"] = Limit.LIMIT_COMMISSION_STOCK_WT_START_REPORTIN;//委托库存期初导入权限
            limits["LIMIT_COMMISSION_STOCK_ST_START_REPORTIN"] = Limit.LIMIT_COMMISSION_STOCK_ST_START_REPORTIN;//受托库存期初导入权限
        }

        /// <summary>
        /// InitializeComponent must run first because the callback writes to the named ischeck
        /// control.
        /// </summary>
        public StartOk() {
            InitializeComponent();

            // The result arrives later through the callback. A null result leaves the box
            // unchecked, and otherwise its "isopen" value sets the box.
            Service.GetIscheck(result => {
                ischeck.IsChecked = result != null && result.GetValue<Boolean>("isopen");
            });
        }

        //鼠标进入事件
        private void MouseEnter(object sender, MouseEventArgs e) {
            // Stores the Tag in the shared `name` field even when it returns early; MouseLeave
            // later uses that field to choose which panel to repaint. The Tag must parse as an
            // integer, or Convert.ToInt32 throws FormatException.
            name = (sender as StackPanel).Tag.ToString();
            string url = String.Format("~/images/startok/{0}on.png", Convert.ToInt32(name));
            url = BrowserUtils.GetResourceUrl(url);

            // The selected panel keeps its click image, so hover does not replace it with the "on"
            // image.
            if (name == flag) return;
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            ImageSource imagsour = new BitmapImage(uri);

            ImageBrush imagebrush = new ImageBrush();
            imagebrush.ImageSource = imagsour;
            (FindName("stackpanel" + name) as StackPanel).Background = imagebrush;

        }

        //鼠标离开事件
        private void MouseLeave(object sender, MouseEventArgs e) {
            // Repaints the panel named by the shared `name` field, which the preceding MouseEnter
            // set, with its plain image. Nothing is repainted when the panel being left is the
            // selected one.
            string url = String.Format("~/images/startok/{0}.png", Convert.ToInt32(name));
            url = BrowserUtils.GetResourceUrl(url);

            if (flag == (sender as StackPanel).Tag.ToString()) return;
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            ImageSource imagsour = new BitmapImage(uri);

            ImageBrush imagebrush = new ImageBrush();
            imagebrush.ImageSource = imagsour;
            (FindName("stackpanel" + name) as StackPanel).Background = imagebrush;
        }

        //鼠标左键点击事件
        private void MouseLeftDown(object sender, MouseButtonEventArgs e) {
            // Runs the whole step switch: restore the old selection's image, record the new
            // selection, show the detail area, paint the click image, then fetch and bind the
            // step's rows.
            name = (sender as StackPanel).Tag.ToString();

            // Restores the previously selected panel's plain image only when a different panel was
            // selected before. This is skipped on the first click, when `flag` is empty, and when
            // the same panel is clicked again.
            if (flag != name && !string.IsNullOrEmpty(flag)) {
                string url = String.Format("~/images/startok/{0}.png", Convert.ToInt32(flag));
                url = BrowserUtils.GetResourceUrl(url);
                Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
                ImageSource imagsour = new BitmapImage(uri);

                ImageBrush imagebrush = new ImageBrush();
                imagebrush.ImageSource = imagsour;

                (FindName("stackpanel" + flag) as StackPanel).Background = imagebrush;
            }

            // Records the selection before the repaint, so later hover events on this panel are
            // ignored.
            flag = name;
            expain.Visibility = Visibility.Visible;
            tabcontrol.Visibility = Visibility.Visible;
            stackpanel11.Visibility = Visibility.Collapsed;

            // A TabItem named "tabN" must exist for panel N, or `ti` is null and the next line
            // throws.
            TabItem ti = FindName("tab" + name) as TabItem;
            ti.IsSelected = true;

            string url1 = String.Format("~/images/startok/{0}click.png", Convert.ToInt32(name));
            url1 = BrowserUtils.GetResourceUrl(url1);
            Uri uri1 = new Uri(url1, UriKind.RelativeOrAbsolute);
            ImageSource imagsour1 = new BitmapImage(uri1);

            ImageBrush imagebrush1 = new ImageBrush();
            imagebrush1.ImageSource = imagsour1;

            (FindName("stackpanel" + name) as StackPanel).Background = imagebrush1;

            // Fetches this step's setup items synchronously; each element is read as an
            // IHashObject with string-convertible fields.
            IList list = Service.GetStartOkItems(name);
            List<StartOkClass> listStartOk = new List<StartOkClass>();

            // The sequence number counts only rows that are kept, because it grows after the skip
            // check. If the second of four rows is skipped, the grid shows 1, 2 and 3.
            int xuhao = 1;
            for (int i = 0; i < list.Count; i++) {
                IHashObject startok = list[i] as IHashObject;
                StartOkClass startOkClass = new StartOkClass();
                startOkClass.xuhao = xuhao.ToString();
                startOkClass.startokid = startok["startokid"].ToString();
                startOkClass.startokitemsid = startok["startokitemsid"].ToString();
                startOkClass.itemsname = startok["itemsname"].ToString();

                // Drops the branch-archive row when SysData.IfSType is false, even though it was
                // already partly filled.
                if (startok["itemsname"].ToString() == "分支机构档案" && !SysData.IfSType) continue;

                startOkClass.otheritemsname = "";
                startOkClass.expain = startok["expain"].ToString();
                // Stores a Visibility name as text, so the import link appears only for rows whose
                // "import" value is "1".
                startOkClass.import = startok["import"].ToString() == "1" ? "Visible" : "Collapsed";
                startOkClass.complete = (startok["complete"].ToString() == "1" ? true : false);
                // Looks up the row's permission key strings in `limits`, passing true as the
                // second argument of GetValue.
                startOkClass.limitscan = limits.GetValue<Boolean>(startok["limitscan"].ToString(), true);
                startOkClass.limitexport = limits.GetValue<Boolean>(startok["limitexport"].ToString(), true);
                xuhao++;
                listStartOk.Add(startOkClass);
            }

            // Panel N binds to grid N-1. A Tag outside 1 to 5 throws IndexOutOfRangeException
            // here.
            DataGrid[] gridArrays = { grid1, grid2, grid3, grid4, grid5 };
            gridArrays[Convert.ToInt32(name) - 1].ItemsSource = listStartOk;
        }

        /// <summary>
        /// Each time a row is loaded, it gets hover-selection behavior and a state set from its
        /// item's view permission.
        /// </summary>
        private void dataGrid_LoadingRow(object serder, DataGridRowEventArgs e) {
            // Hovering a row selects and focuses it, so the grid highlight follows the mouse.
            e.Row.MouseEnter += (s, a) => {
                (serder as DataGrid).SelectedIndex = (s as DataGridRow).GetIndex();
                (s as DataGridRow).Focus();
            };

            #region 权限部分
            // Both branches set the row state because the grid can reuse row containers.
            // ClearValue removes a tint left from an earlier item that had no permission.
            Boolean limitscan = (e.Row.DataContext as StartOkClass).limitscan;
            if (!limitscan) {
                // A faint, mostly transparent tint plus disabling marks rows the user may not
                // view, and their links and checkbox stop responding.
                e.Row.Background = new SolidColorBrush(Color.FromArgb(20, 20, 0, 0));
                e.Row.IsEnabled = false;
            } else {
                e.Row.ClearValue(DataGridRow.BackgroundProperty);
                e.Row.IsEnabled = true;
            }
            #endregion
        }

        #region 鼠标进入，离开，点击获取
        /// <summary>
        /// Styles the link and shows the hovered item's explanation in the shared `textblock`.
        /// </summary>
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e) {
            (sender as TextBlock).Cursor = Cursors.Hand;
            (sender as TextBlock).TextDecorations = TextDecorations.Underline;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Red);

            // The explanation text stores layout placeholders: "AAA" becomes five spaces and "BBB"
            // becomes a blank-line break.
            string index = (((sender as TextBlock).DataContext) as StartOkClass).expain;
            string itemsName = (((sender as TextBlock).DataContext) as StartOkClass).itemsname;
            // Without branch support, the two commission opening items drop the branch-related
            // wording from their explanation.
            if (!SysData.IfSType && (itemsName == "受托库存期初" || itemsName == "委托库存期初")) {
                index = index.Replace("分支机构和", "");
            }
            string index1 = index.Replace("AAA", "     ");
            string index2 = index1.Replace("BBB", "\r\n\r\n");
            textblock.Text = index2;
        }

        /// <summary>
        /// Gives the import link the same hover look without changing the explanation text.
        /// </summary>
        private void MouseEnterExport(object sender, MouseEventArgs e) {
            (sender as TextBlock).Cursor = Cursors.Hand;
            (sender as TextBlock).TextDecorations = TextDecorations.Underline;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Red);
        }

        /// <summary>
        /// Resets the link style to plain black without an underline; the hand cursor stays set.
        /// </summary>
        private void TextBlock_MouseLeave(object sender, MouseEventArgs e) {
            (sender as TextBlock).TextDecorations = null;
            (sender as TextBlock).Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Passes false so doOpenPage opens the item in entry mode.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            //开始录入
            doOpenPage(sender, false);
        }

        /// <summary>
        /// Opens the page for the clicked row's item. The `flag` parameter hides the field of the
        /// same name and means import mode when true.
        /// </summary>
        private void doOpenPage(object sender, Boolean flag) {
            // Each CheckError call is given the error case and its message. Here the error case is
            // an account set that is not enabled, meaning SysData.IsInvocation is not 1.
            UIUtils.CheckError(SysData.IsInvocation != 1, "未启用帐套，不能操作！");

            String item = ((sender as TextBlock).DataContext as StartOkClass).itemsname;

            // Import mode also needs the row's limitexport permission; entry mode skips this
            // check.
            UIUtils.CheckError(!((sender as TextBlock).DataContext as StartOkClass).limitexport && flag, "没有导入权限");
            // Dispatches on the item's display name, so server item names must match these case
            // labels exactly. Any other name reaches the default message.
            switch (item) {
                case "公司信息":
                    // Company info opens modally with the default branch id as a page parameter.
                    PageAction action0 = ObjectFactory.Create<PageAction>(typeof(CorpEditAction));
                    action0.PageParams["stypeid"] = MainAction.DefaultStypeId;
                    action0.ExecuteModal();
                    break;
                case "操作员权限":
                    PageAction action2 = ObjectFactory.Create<PageAction>(typeof(UserConfigBaseAction));
                    action2.ExecuteMDI();
                    break;
                case "公共选项":
                    PageAction action3 = ObjectFactory.Create<PageAction>(typeof(FunctionConfigBaseAction));
                    action3.ExecuteModal();
                    break;
                case "多仓库配置":
                    PageAction action1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.MulStockConfigAction));
                    action1.ExecuteModal();
                    break;
                // The seven configuration items open the same settings page. Each one loads the
                // system settings first and then preselects tab 0 to 6, before ExecuteModal shows
                // the form.
                case "销售单据配置":
                    PageAction action5 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action5);
                    action5.Form.FindControl<PageControl>("tab").SelectedTabIndex = 0;
                    action5.ExecuteModal();
                    break;
                case "采购单据配置":
                    PageAction action6 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action6);
                    action6.Form.FindControl<PageControl>("tab").SelectedTabIndex = 1;
                    action6.ExecuteModal();
                    break;
                case "调拨单据配置":
                    PageAction action7 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action7);
                    action7.Form.FindControl<PageControl>("tab").SelectedTabIndex = 2;
                    action7.ExecuteModal();
                    break;
                case "其他单据配置":
                    PageAction action8 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action8);
                    action8.Form.FindControl<PageControl>("tab").SelectedTabIndex = 3;
                    action8.ExecuteModal();
                    break;
                case "其他配置":
                    PageAction action9 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action9);
                    action9.Form.FindControl<PageControl>("tab").SelectedTabIndex = 4;
                    action9.ExecuteModal();
                    break;
                case "最低售价、最高进价配置":
                    PageAction action10 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action10);
                    action10.Form.FindControl<PageControl>("tab").SelectedTabIndex = 5;
                    action10.ExecuteModal();
                    break;
                case "虚拟库存配置":
                    PageAction action11 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.DegreeConfigSaveAction));
                    getSysSettings(action11);
                    action11.Form.FindControl<PageControl>("tab").SelectedTabIndex = 6;
                    action11.ExecuteModal();
                    break;
                case "分支机构档案":
                    // The branch-archive list opens in the MDI area with the given parid; no
                    // import parameter is passed.
                    PageAction action20 = ObjectFactory.Create<PageAction>(typeof(StypeListAction));
                    action20.PageParams["parid"] = "00000";
                    action20.ExecuteMDI();
                    break;
                case "商品档案":
                    // The archive lists open with a fixed parid root each. The "dr" parameter is
                    // added only in import mode, before ExecuteMDI, so the page receives it.
                    PageAction action12 = ObjectFactory.Create<PageAction>(typeof(PtypeListAction));
                    ((action12).PageParams)["parid"] = "00000";
                    if (flag) (action12).PageParams["dr"] = "dr";
                    action12.ExecuteMDI();
                    break;
                case "客户档案":
                    PageAction action13 = ObjectFactory.Create<PageAction>(typeof(BtypeListAction));
                    ((action13).PageParams)["parid"] = "00001";
                    if (flag) (action13).PageParams["dr"] = "dr";
                    action13.ExecuteMDI();
                    break;
                case "供货商档案":
                    PageAction action14 = ObjectFactory.Create<PageAction>(typeof(BtypeListAction));
                    ((action14).PageParams)["parid"] = "00002";
                    if (flag) (action14).PageParams["dr"] = "dr";
                    action14.ExecuteMDI();
                    break;
                case "职员档案":
                    PageAction action15 = ObjectFactory.Create<PageAction>(typeof(EmployeeListAction));
                    ((action15).PageParams)["parid"] = "00001";
                    if (flag) (action15).PageParams["dr"] = "dr";
                    action15.ExecuteMDI();
                    break;
                case "存货仓库":
                    PageAction action16 = ObjectFactory.Create<PageAction>(typeof(StockListAction));
                    ((action16).PageParams)["parid"] = "00000";
                    if (flag) (action16).PageParams["dr"] = "dr";
                    action16.ExecuteMDI();
                    break;
                case "部门档案":
                    PageAction action17 = ObjectFactory.Create<PageAction>(typeof(DeptListAction));
                    ((action17).PageParams)["parid"] = "00000";
                    if (flag) (action17).PageParams["dr"] = "dr";
                    action17.ExecuteMDI();
                    break;
                case "地区档案":
                    PageAction action18 = ObjectFactory.Create<PageAction>(typeof(AreaListAction));
                    ((action18).PageParams)["parid"] = "00000";
                    if (flag) (action18).PageParams["dr"] = "dr";
                    action18.ExecuteMDI();
                    break;
                case "银行账户":
                    // Bank accounts open with their own parid and never get "dr", so import mode
                    // opens the same list as entry.
                    PageAction action19 = ObjectFactory.Create<PageAction>(typeof(AtypeListAction));
                    ((action19).PageParams)["parid"] = "0000100004";
                    action19.ExecuteMDI();
                    break;
                case "单据审核设置":
                    PageAction action22 = ObjectFactory.Create<PageAction>(typeof(BillAuditAction));
                    action22.ExecuteMDI();
                    break;
                case "单据编号设置":
                    PageAction action23 = ObjectFactory.Create<PageAction>(typeof(BillNumberCustomDefineAction));
                    action23.ExecuteMDI();
                    break;
                case "库存期初":
                    // For the "A8" product, a modal asks for the branch first, starting from the
                    // user's branch. Other products go straight to the warehouse selector with the
                    // stock-opening page URL.
                    IHashObject stock = new HashObject();
                    if (AppUtilsClient.produceName == "A8") {
                        stock["stypeid"] = UserInfo.StypeID;
                        stock["sfullname"] = UserInfo.SFullName;
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
                        action.PageParams = stock;

                        action.ExecuteModal();
                        action.Form.Ok += (obj, cancel) => {
                            // On Ok, the branch id saved in the input form becomes "stypeids" for
                            // the selector, along with the stock-opening URL and a8flag.
                            IHashObject id = action.Form.SaveData();
                            IHashObject par = new HashObject();
                            par["durl"] = "~/Service/StockStartBase.gaml";
                            par["stypeids"] = id["stypeid"];
                            par["a8flag"] = true;
                            PageAction eAction = ObjectFactory.Create<PageAction>(typeof(KtypeSelectorForReportAction));
                            new ActionFormEvent().doExecuteModal(eAction, par, eAction.Form);
                            if (flag) (eAction.PageParams)["dr"] = "dr";
                        };
                    } else {
                        stock["durl"] = "~/Service/StockStartBase.gaml";
                        PageAction eAction = ObjectFactory.Create<PageAction>(typeof(KtypeSelectorForReportAction));
                        new ActionFormEvent().doExecuteModal(eAction, stock, eAction.Form);
                        if (flag) (eAction.PageParams)["dr"] = "dr";
                    }
                    break;
                case "应付期初":
                    Boolean checkapflag;
                    // GetIniSflag is asked per branch. When it returns true, import mode is
                    // refused with a message, while entry mode still opens the page.
                    if (Service.GetIniSflag(UserInfo.StypeID)) checkapflag = flag;
                    else checkapflag = false;
                    UIUtils.CheckError(checkapflag, "系统已开账，不能导入");
                    // Payable and receivable opening share one page and the same parameters,
                    // except that bTypeLx is "2" here and "1" for receivables.
                    PageAction action1121 = ObjectFactory.Create<PageAction>(typeof(ArApStartBaseAction));
                    (action1121.PageParams)["parid"] = "00000";
                    (action1121.PageParams)["usercode"] = "";
                    (action1121.PageParams)["fullname"] = "";
                    (action1121.PageParams)["bTypeLx"] = "2";
                    (action1121.PageParams)["ifline"] = "0";
                    (action1121.PageParams)["stypeid"] = UserInfo.StypeID;
                    (action1121.PageParams)["sfullname"] = UserInfo.SFullName;
                    if (flag) (action1121.PageParams)["dr"] = "dr";
                    action1121.ExecuteMDI();
                    break;
                case "应收期初":
                    Boolean checkarflag;
                    // Uses the same import check as the payable case, with the user's branch.
                    if (Service.GetIniSflag(UserInfo.StypeID)) checkarflag = flag;
                    else checkarflag = false;
                    UIUtils.CheckError(checkarflag, "系统已开账，不能导入");
                    PageAction action1111 = ObjectFactory.Create<PageAction>(typeof(ArApStartBaseAction));
                    (action1111.PageParams)["parid"] = "00000";
                    (action1111.PageParams)["usercode"] = "";
                    (action1111.PageParams)["fullname"] = "";
                    (action1111.PageParams)["bTypeLx"] = "1";
                    (action1111.PageParams)["ifline"] = "0";
                    (action1111.PageParams)["stypeid"] = UserInfo.StypeID;
                    (action1111.PageParams)["sfullname"] = UserInfo.SFullName;
                    if (flag) (action1111.PageParams)["dr"] = "dr";
                    action1111.ExecuteMDI();
                    break;
                case "受托库存期初":
                    Boolean checkstflag;
                    // Uses the same per-branch check. Consigned-in and consigned-out stock share
                    // one page and differ only in the "type" value, 144 here and 140 below.
                    if (Service.GetIniSflag(UserInfo.StypeID)) checkstflag = flag;
                    else checkstflag = false;
                    UIUtils.CheckError(checkstflag, "系统已开账，不能导入");
                    PageAction action111 = ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction));
                    (action111.PageParams)["type"] = 144;
                    (action111.PageParams)["PtypeID"] = "00000";
                    (action111.PageParams)["btypeid"] = "00000";
                    (action111.PageParams)["bFullName"] = "全部往来单位";
                    (action111.PageParams)["ktypeid"] = "";
                    (action111.PageParams)["userCode"] = "";
                    (action111.PageParams)["fullName"] = "";
                    (action111.PageParams)["entryCode"] = "";
                    (action111.PageParams)["Zero"] = 0;
                    (action111.PageParams)["searchMode"] = "TreeSearch";
                    (action111.PageParams)["stypeid"] = UserInfo.StypeID;
                    (action111.PageParams)["sfullname"] = UserInfo.SFullName;
                    if (flag)(action111.PageParams)["dr"] = "dr";
                    action111.ExecuteMDI();
                    break;
                case "委托库存期初":
                    Boolean checkwtflag;
                    if (Service.GetIniSflag(UserInfo.StypeID)) checkwtflag = flag;
                    else checkwtflag = false;
                    UIUtils.CheckError(checkwtflag, "系统已开账，不能导入");
                    // Same parameters as the case above except "type".
                    PageAction action112 = ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction));
                    (action112.PageParams)["type"] = 140;
                    (action112.PageParams)["PtypeID"] = "00000";
                    (action112.PageParams)["btypeid"] = "00000";
                    (action112.PageParams)["bFullName"] = "全部往来单位";
                    (action112.PageParams)["ktypeid"] = "";
                    (action112.PageParams)["userCode"] = "";
                    (action112.PageParams)["fullName"] = "";
                    (action112.PageParams)["entryCode"] = "";
                    (action112.PageParams)["Zero"] = 0;
                    (action112.PageParams)["searchMode"] = "TreeSearch";
                    (action112.PageParams)["stypeid"] = UserInfo.StypeID;
                    (action112.PageParams)["sfullname"] = UserInfo.SFullName;
                    if (flag) (action112.PageParams)["dr"] = "dr";
                    action112.ExecuteMDI();
                    break;
                case "借欠期初":
                    Boolean checklflag;
                    // Uses the same check, then opens the lend and borrow opening page with its
                    // own parid and type.
                    if (Service.GetIniSflag(UserInfo.StypeID)) checklflag = flag;
                    else checklflag = false;
                    UIUtils.CheckError(checklflag, "系统已开账，不能导入");
                    PageAction action1123 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.LendBorrow.Js_LendStarBaseAction));
                    (action1123.PageParams)["parid"] = "00001";
                    (action1123.PageParams)["type"] = "cashbank";
                    (action1123.PageParams)["usercode"] = "";
                    (action1123.PageParams)["fullname"] = "";
                    (action1123.PageParams)["stypeid"] = UserInfo.StypeID;
                    (action1123.PageParams)["sfullname"] = UserInfo.SFullName;
                    if (flag) (action1123.PageParams)["dr"] = "dr";
                    action1123.ExecuteMDI();
                    break;
                case "系统开账":
                    // Opening the system is a modal page with no parameters.
                    PageAction action24 = ObjectFactory.Create<PageAction>(typeof(CreateAccountAction));
                    action24.ExecuteModal();
                    break;
                default:
                    // Reached when an item name has no case above.
                    Galbenia.Windows.Common.MessageBox.Show("出错啦！");
                    break;
            }
        }

        private void getSysSettings(PageAction action) {
            // Loads the system settings synchronously into the form's DataSource, so callers run
            // this before showing the page.
            action.Form.DataSource = Service.getSysSettings();
        }



        /// <summary>
        /// Passes true so doOpenPage applies the import checks and adds "dr".
        /// </summary>
        private void EXPORT_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            //导入
            doOpenPage(sender, true);
        }

        /// <summary>
        /// Saves a row's completion state by its startokitemsid. A null IsChecked counts as
        /// unchecked and saves "0".
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e) {
            UIUtils.CheckError(SysData.IsInvocation != 1, "未启用帐套，不能操作！");

            IHashObject dataobje = new HashObject();
            dataobje["id"] = ((sender as CheckBox).DataContext as StartOkClass).startokitemsid;
            dataobje["complete"] = ((sender as CheckBox).IsChecked) == true ? "1" : "0";

            // The callback is empty, so the checkbox keeps its new state whatever the save result.
            Service.SaveData(dataobje, () => {

            });
        }
        #endregion

        #region 启用期初
        //启用期初
        private void ischeck_Click(object sender, RoutedEventArgs e) {
            // Saves the opening-balance flag as 1 or 0 and, unlike the row checkbox, does not
            // check the account-set state first.
            Int32 state;
            // A null IsChecked becomes 0, the same as unchecked.
            state = ((sender as CheckBox).IsChecked) == true ? 1 : 0;
            Service.SaveIscheck(state, () => {
            });
        }
        #endregion
    }
}
