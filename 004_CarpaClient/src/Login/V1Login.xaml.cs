/*
 * Code-behind for the login form. Initialize fills the controls from values in ServerContext:
 * login mode, user, database list, verification flag, logo and theme data, and contact details. It
 * also wires the control events. Login, mode switching and password changes go to one AppLogin
 * built in Initialize, which receives the controls, a service proxy and a callback that refreshes
 * the verification code. Other handlers offer installer downloads relative to the host address,
 * open contact web addresses in a new window, and underline links on hover.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Utils.Proxy;
using CarpaServer.Proxy;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Application = System.Windows.Application;

namespace CarpaClient.Login
{
    [WebServiceProxyType(typeof(LoginServiceProxy))]
    public partial class V1Login : Form
    {
        public LoginServiceProxy Service
        {
            get
            {
                // Each read builds a new LoginAction and returns its proxy, so callers do not share
                // one instance. Initialize reads it twice.
                return (new LoginAction()).Service;
            }
        }

        /// <summary>
        /// Stays null until Initialize builds it. The handlers that call it are subscribed only
        /// after it is built, so no login event can reach it while it is null.
        /// </summary>
        private AppLogin _loginFunction = null;

        #region 构造函数

        public V1Login()
        {
            InitializeComponent();
            Loaded += new EventHandler(this.LoginPage_Loaded);
        }

        #endregion
        #region 菜单初始化
        public override void Initialize()
        {
            // The base setup runs first, because the ServerContext values read below come through
            // it.
            base.Initialize();            
                   // The customer logo is applied before the registered theme. InitRegisterImage
                   // only changes the separate logo and background images, not khlogo.
                   initkhlogo();
            //加载自定义企业登录界面
            InitRegisterImage();
            //控制件
            _loginFunction = new AppLogin(ServerContext)
            {
                form = this,
                chksysadmin = chksysadmin,
                database = database,
                ischange = ischange,
                name = name,
                Service = this.Service,
                BtnModfly = btnModfly,
                DisplayObj = displayObj,
                password = password,
                Stackname = Stackname,
                WinTarget = string.Format("{0}ERPV{1}",((Galbenia.Windows.Controls.GamlContext)ServerContext)["productName"].ToString(),((Galbenia.Windows.Controls.GamlContext)ServerContext)["sysEdition"].ToString()),
                DisplayTray = displayTray,
                _reFreshVerificationCode = ReFreshVerificationCode
            };
            // Sets the login mode before DataSource and the database list are filled.
            _loginFunction.LoginModeChange((LoginModeEnum)ServerContext["loginmode"]);
            DataSource = (IHashObject)ServerContext["user"];
            Img_Login.Click += DoLogin;
            database.DataSource = (System.Collections.IEnumerable)ServerContext["dbList"];
            database.SelectedIndex = Convert.ToInt16(ServerContext["selectedIndex"]);
            // The verification canvas is shown only when the server sends 1; any other value hides
            // it.
            VerificatCanvs.Visibility = Convert.ToInt16(ServerContext["verification"]) == 1 ? Visibility.Visible : Visibility.Collapsed;
            // Enter in the password field logs in only when no code is required. With the code
            // shown, Enter in the code field does it instead, so a user cannot skip the code.
            if (VerificatCanvs.Visibility == Visibility.Collapsed)
            {
                password.EnterPress += DoLogin;
            }
            verificationCode.EnterPress += DoLogin;
            chksysadmin.Click += this.doClick;
            // The modify-password link and the two mode image buttons start out matching the
            // current checkbox state. Exactly one of chksysadmin1 and chksysadmin2 is visible.
            loginModifyPass.Visibility = chksysadmin.IsChecked ? Visibility.Visible : Visibility.Collapsed;
            //切换按钮事件
            chksysadmin2.IsVisible = chksysadmin.IsChecked;
            chksysadmin1.IsVisible = !chksysadmin.IsChecked;
            chksysadmin1.Click += doClickImageButtonYunwei;
            chksysadmin2.Click += doClickImageButtonYewu;
            btnModfly.Click += this.doModflyClick;
            // Major plus minor/10, so Windows XP (5.1) gives 5.1 and Windows 2000 (5.0) gives 5.0.
            double osversion = double.Parse(Environment.OSVersion.Version.Major.ToString()) + double.Parse(Environment.OSVersion.Version.Minor.ToString()) / 10;
            // Inputs stay enabled on Win32NT above 5.0 or on Mac OS X. Otherwise the database,
            // name, password, code and login controls are disabled and Lb_Info is shown; for
            // example, Windows 2000 at 5.0 fails the strict check.
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT && osversion > 5.0) && (Environment.OSVersion.Platform != PlatformID.MacOSX))
            {
                               
                database.IsEnabled = false;
                name.IsEnabled = false;
                password.IsEnabled = false;
                Img_Login.IsEnabled = false;
                Lb_Info.IsVisible = true;
                verificationCode.IsEnabled = false;
            }
            // Restricts the verification code field to the digits 0 to 9 (see Password_KeyPress).
            verificationCode.KeyPress += Password_KeyPress;
             this.iemsg.IsVisible = Convert.ToBoolean(ServerContext["IEMessage"]);
            this.ActiveControl = "name";

            
                        //页脚提示
            DownBrowser.Click += this.doDownBrowser;
            // Each download link has a text label and a picture that share the same handlers.
            // Hovering either one underlines only the text label.
            DownBrowser.MouseEnter += DownBrowser_MouseEnter;
            DownBrowser.MouseLeave += DownBrowser_MouseLeave;
            DownBrowserPic.Click += this.doDownBrowser;
            DownBrowserPic.MouseEnter += DownBrowser_MouseEnter;
            DownBrowserPic.MouseLeave += DownBrowser_MouseLeave;

            DownMacTools.Click += this.doDownMacTools;
            DownMacTools.MouseEnter += DownMacTools_MouseEnter;
            DownMacTools.MouseLeave += DownMacTools_MouseLeave;
            DownMacToolsPic.Click += this.doDownMacTools;
            DownMacToolsPic.MouseEnter += DownMacTools_MouseEnter;
            DownMacToolsPic.MouseLeave += DownMacTools_MouseLeave;

            DownImportTool.Click += this.doDownImportTool;
            DownImportTool.MouseEnter += DownImportTool_MouseEnter;
            DownImportTool.MouseLeave += DownImportTool_MouseLeave;
            DownImportToolPic.Click += this.doDownImportTool;
            DownImportToolPic.MouseEnter += DownImportTool_MouseEnter;
            DownImportToolPic.MouseLeave += DownImportTool_MouseLeave;

            // The browser download link and its image are hidden when the page already runs inside
            // that browser.
            if (Galbenia.Windows.Controls.BrowserUtils.IsRunningInCarpaBrowser)
            {
                DownBrowser.IsVisible = false;
                DownBrowserImage.Visibility = Visibility.Collapsed;
            }
            else
            {
                DownBrowser.IsVisible = true;
                DownBrowserImage.Visibility = Visibility.Visible;
            }


     IHashObject updateneedmsg = new HashObject();
            updateneedmsg["productName"] = ServerContext["productName"];
            updateneedmsg["fullversion"] = ServerContext["fullversion"];
            updateneedmsg["mversion"] = ServerContext["mversion"];
            updateneedmsg["isTop"] = ServerContext["isTop"];

            // The print update notice appears only when both helper checks pass. Its closing
            // handler saves the user's "isShowAgain" choice with the product and version values
            // above through writeConfig.
            if (CarpaClient.Print.PrintUpdateHelper.IsRepotNeedUpdate() && CarpaClient.Print.PrintUpdateHelper.IsShowPrintUpdateMsg(updateneedmsg))
            {
                PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Print.PrintUpdateMsgAction)
                );
                ac.ExecuteModal();
                ac.Form.Closed += (sender1, e1) =>
                {
                    IHashObject save = ac.Form.SaveData();
                    updateneedmsg["isShowAgain"] = save.GetValue<string>("isShowAgain");
                    CarpaClient.Print.PrintUpdateHelper.writeConfig(updateneedmsg);
                };
            }
       // Each contact label shows its value as both text and hint. The three web address labels
       // share one click handler, which reads the URL back from the clicked label's Text.
       IHashObject cs = (HashObject)ServerContext["CustomerServiceMsg"];            
            ContactNumber1.Text = cs.GetValue<string>("contactnumber1");
            ContactNumber1.Hint = cs.GetValue<string>("contactnumber1");
            ContactNumber2.Text = cs.GetValue<string>("contactnumber2");
            ContactNumber2.Hint = cs.GetValue<string>("contactnumber2");
            ContactNumber3.Text = cs.GetValue<string>("contactnumber3");
            ContactNumber3.Hint = cs.GetValue<string>("contactnumber3");
            WebSiteAddress1.Text = cs.GetValue<string>("websiteaddress1");
            WebSiteAddress1.Hint = cs.GetValue<string>("websiteaddress1");
            WebSiteAddress2.Text = cs.GetValue<string>("websiteaddress2");
            WebSiteAddress2.Hint = cs.GetValue<string>("websiteaddress2");
            WebSiteAddress3.Text = cs.GetValue<string>("websiteaddress3");
            WebSiteAddress3.Hint = cs.GetValue<string>("websiteaddress3");

            WebSiteAddress1.Click +=WebSiteAddress_Click;
            WebSiteAddress2.Click += WebSiteAddress_Click; 
            WebSiteAddress3.Click += WebSiteAddress_Click; 
        }

        /// <summary>
        /// Opens the clicked label's text in a new browser window. Any exception, such as a sender
        /// that is not a Label, is swallowed and nothing opens.
        /// </summary>
        private void WebSiteAddress_Click(object sender, EventArgs e)
        {
            try
            { 
                string url = (sender as Galbenia.Windows.Controls.Label).Text;

                if ((url.Length > 8) && (url.Substring(0, 8) != "https://") && (url.Substring(0, 7) != "http://"))
                {
                    url = "http://" + url;
                }
                else if ((url.Length > 7) && (url.Substring(0, 7) != "http://") && (url.Substring(0, 8) != "https://"))
                {
                    url = "http://" + url;
                }
                System.Windows.Browser.HtmlPage.Window.Invoke("open", url, "_blank");
            }
            catch { 
            
            }
        }

        /// <summary>
        /// Fetches theme bytes from a fresh service proxy and registers them. It then reads the
        /// registered theme back and returns early when none is registered.
        /// </summary>
        private void InitRegisterImage()
        {
            byte[] theme =this.Service.GetTheme();
            AppUtilsClient.InitRegisterTheme(theme);
            CarpaClient.Plug.IPlugTheme plugTheme = AppUtilsClient.RegisterTheme;
            if (plugTheme == null) return;
            System.Uri logoImageUrl = plugTheme.LogoImageUrl();
            // The logo image, margin and size change only when the theme supplies a logo URL. The
            // background image is handled separately, so a theme can set either one without the
            // other.
            if (logoImageUrl != null)
            {
                this.logo.Source = new System.Windows.Media.Imaging.BitmapImage(logoImageUrl);
                Thickness theImageMargin = plugTheme.LogoMargin();
                this.logo.Margin = theImageMargin;
                Size theImageSize = plugTheme.LogoSize();
                this.logo.Width = theImageSize.Width;
                this.logo.Height = theImageSize.Height;
            }

            Uri imgUrl = plugTheme.BackgrondImageUrl();
            if (imgUrl != null)
                this.img.Source = new System.Windows.Media.Imaging.BitmapImage(imgUrl);
        }

        /// <summary>
        /// Shows the server-supplied customer logo. Nothing happens unless logoinfo holds all three
        /// keys "logoimg", "logoposition" and "logosize".
        /// </summary>
        private void initkhlogo()
        {
            try
            {
                BitmapImage img = new BitmapImage();

                System.Collections.IDictionary dict = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["logoinfo"] as System.Collections.IDictionary;

                if (dict == null || !dict.Contains("logoimg") || !dict.Contains("logoposition") || !dict.Contains("logosize")) return;

                string[] slogoposition, slogosize;

                // The image arrives as an object array of numbers, not a byte array. Each element
                // is converted with Convert.ToByte, so a value outside 0 to 255 throws and ends
                // the method in the catch.
                object[] logoimg = dict["logoimg"] as object[];


                byte[] btpic_data = new byte[logoimg.Length];
                for (int i = 0; i < logoimg.Length; ++i)
                {
                    btpic_data[i] = Convert.ToByte(logoimg[i]);
                }
                System.IO.MemoryStream mStream = new System.IO.MemoryStream(btpic_data);

                img.SetSource(mStream);
                khlogo.Source = img;
                khlogo.HorizontalAlignment = HorizontalAlignment.Left;
                khlogo.VerticalAlignment = VerticalAlignment.Top;
                // Position and size are "x,y" and "width,height" strings. Example: "10,20" and
                // "0,40" give a margin of 10 from the left and 20 from the top, leave Width
                // unchanged and set Height to 40.
                slogoposition = dict["logoposition"].ToString().Split(',');
                slogosize = dict["logosize"].ToString().Split(',');

                double posx;
                posx = Convert.ToDouble(slogoposition[0]);

                double posy;
                posy = Convert.ToDouble(slogoposition[1]);

                double sizex;
                sizex = Convert.ToDouble(slogosize[0]);

                double sizey;
                sizey = Convert.ToDouble(slogosize[1]);

                // A size of 0 keeps the control's existing dimension instead of collapsing it.
                if (sizex != 0)
                {
                    khlogo.Width = sizex;
                }

                if (sizey != 0)
                {
                    khlogo.Height = sizey;
                }

                khlogo.Margin = new Thickness(posx, posy, 0, 0);
            }
            catch
            { 
            
            }
        }


        private void DownBrowser_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownBrowser.UnderlineFont = false;
        }

        private void DownBrowser_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownBrowser.UnderlineFont = true;
        }

        private void DownMacTools_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownMacTools.UnderlineFont = true;
        }

        private void DownMacTools_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownMacTools.UnderlineFont = false;
        }


        private void DownImportTool_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownImportTool.UnderlineFont = false;
        }

        private void DownImportTool_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            DownImportTool.UnderlineFont = true;
        }

        private void doDownBrowser(object sender, EventArgs e)
        {
            string text = "任我行专用浏览器下载\n\n      任我行专用浏览器能完美支持软件中各业务快捷键的使用，避免软件与IE浏览器之间的快捷键冲突。\n\n适用对象为软件的开单人员，需要频繁使用快捷键来提高工作效率。";
            string[] labels = new string[] { "确 定", "取 消" };
            // Result 0 is the first label, the confirm button. Only that choice navigates to the
            // installer; the path is resolved against Application.Current.Host.Source, so
            // "../setup/" is a folder beside the host.
            Galbenia.Windows.Common.MessageBox.Ask(text, labels, delegate(int result)
            {
                if (result == 0)
                {
                    System.Uri uri = new Uri(Application.Current.Host.Source, "../setup/任我行浏览器.exe");
                    System.Windows.Browser.HtmlPage.Window.Navigate(uri);
                }
            }
                );
        }

        private void doDownMacTools(object sender, EventArgs e)
        {
            string text = "安全钥匙驱动下载\n";

            MessageBoxConfirm.ConfirmOk(text, delegate()
            {
                System.Uri uri = new Uri(Application.Current.Host.Source, "../setup/任我行安全钥匙控件.exe");
                System.Windows.Browser.HtmlPage.Window.Navigate(uri);
            }
                );
        }

        /// <summary>
        /// Chooses which import tool installer to offer from the OS name and from the .NET CLR
        /// tokens in the client OS string.
        /// </summary>
        private void doDownImportTool(object sender, EventArgs e)
        {
            string downLoadUri = "";
            string s = CarpaClient.AppUtilsClient.ClientOSInfo;
            string OSName = GetOSNameByUserAgent(s);

            // Example: an XP string without ".NET CLR 2.0" gets the 2.0 installer. A Windows 8
            // string without ".NET CLR 3.5" gets the 3.5 installer. Everything else, including XP
            // with the 2.0 token, gets the 4.0 installer. "Windows Server 2003" matches through
            // its "2003".
            if ((OSName.Contains("XP") || OSName.Contains("2000") || OSName.Contains("2003")) && s.IndexOf(".NET CLR 2.0") == -1)
                //老系统（xp,2000,2003）
                downLoadUri = "../setup/导入工具2.0net.exe";
            else if (OSName.Contains("Windows 8") && s.IndexOf(".NET CLR 3.5") == -1)
                downLoadUri = "../setup/导入工具3.5net.exe";
            else
                downLoadUri = "../setup/导入工具4.0net.exe";

            string text = "导入工具下载\n";
            // The lambda captures downLoadUri, so the chosen path is used when the user confirms.
            MessageBoxConfirm.ConfirmOk(text, delegate()
                {
                    System.Uri uri = new Uri(Application.Current.Host.Source, downLoadUri);
                    System.Windows.Browser.HtmlPage.Window.Navigate(uri);

                }
            );

            
        }

        /// <summary>
        /// Maps user-agent substrings to an OS name and returns an empty string when none match.
        /// The else-if chain tests "NT 5.2" and "NT 5.1" before the shorter "NT 5", so XP is not
        /// reported as Windows 2000.
        /// </summary>
        private string GetOSNameByUserAgent(string userAgent)
        {
            string osName = "";
            // This first test stands alone, outside the else-if chain that follows, so the chain
            // below still runs after it.
            if (userAgent.Contains("NT 6.2"))
            {
                osName = "Windows 8";
            }
            if (userAgent.Contains("NT 6.1"))
            {
                osName = "Windows 7";
            }
            else if (userAgent.Contains("NT 6.0"))
            {
                osName = "Windows Vista/Server 2008";
            }
            else if (userAgent.Contains("NT 5.2"))
            {
                osName = "Windows Server 2003";
            }
            else if (userAgent.Contains("NT 5.1"))
            {
                osName = "Windows XP";
            }
            else if (userAgent.Contains("NT 5"))
            {
                osName = "Windows 2000";
            }
            else if (userAgent.Contains("NT 4"))
            {
                osName = "Windows NT4";
            }
            else if (userAgent.Contains("Me"))
            {
                osName = "Windows Me";
            }
            else if (userAgent.Contains("98"))
            {
                osName = "Windows 98";
            }
            else if (userAgent.Contains("95"))
            {
                osName = "Windows 95";
            }
            else if (userAgent.Contains("Mac"))
            {
                osName = "Mac";
            }
            else if (userAgent.Contains("Unix"))
            {
                osName = "UNIX";
            }
            else if (userAgent.Contains("Linux"))
            {
                osName = "Linux";
            }
            else if (userAgent.Contains("SunOS"))
            {
                osName = "SunOS";
            }
            return osName;
        }

        /// <summary>
        /// Attached to the verification code field. It marks every character outside 0 to 9 as
        /// handled, so only digits get through.
        /// </summary>
        void Password_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.Char < '0' || e.Char > '9'))
            {
                e.Handled = true;
            }
        }
        #endregion
        #region 菜单方法

        //登录事件
        void DoLogin(object sender, EventArgs e)
        {
            _loginFunction.DoLogin();
        }

        //清除投影人员
        private void database_KeyDown(object sender, KeyEventArgs e)
        {
            _loginFunction.ClearProjection();
        }

        #region 改变文字样式
        void doClick(object sender, EventArgs e)
        {
            _loginFunction.ChangeMasterLogin();
        }

        void doClickImageButtonYunwei(object sender, EventArgs e)
        {
            // Switches to the chksysadmin mode: checks the box, shows the modify-password link,
            // swaps which image button and hint image is visible, then lets AppLogin apply the
            // change.
            this.loginModifyPass.Visibility = Visibility.Visible; //限制密码不为空，默认显示修改密码
            this.chksysadmin.IsChecked = true;

            this.chksysadmin1.IsVisible = false;
            this.chksysadmin2.IsVisible = true;
            this.yunweiHitImg.Visibility = Visibility.Collapsed;
            this.yewuHitImg.Visibility = Visibility.Visible;

            _loginFunction.ChangeMasterLogin();
        }

        void doClickImageButtonYewu(object sender, EventArgs e)
        {
            // The reverse of doClickImageButtonYunwei: clears the checkbox, hides the
            // modify-password link and restores the other button and hint image before calling
            // ChangeMasterLogin.
            this.loginModifyPass.Visibility = Visibility.Collapsed; 
            this.chksysadmin.IsChecked = false;

            this.chksysadmin1.IsVisible = true;
            this.chksysadmin2.IsVisible = false;
            this.yunweiHitImg.Visibility = Visibility.Visible;
            this.yewuHitImg.Visibility = Visibility.Collapsed;

            _loginFunction.ChangeMasterLogin();
        }

        #endregion
                   
        void doModflyClick(object sender, EventArgs e)
        {
            _loginFunction.MasterModifyPassword();
        }


        #region 页面默认

        //页面载入事件
        private void LoginPage_Loaded(object sender, EventArgs e)
        {
        }

        //刷新验证码
        private void ReFreshVerificationCode()
        {
            if (VerificationCode.IsVisible)
            {
                VerificationCode.ReFreshVerificationCode();
            }
        }


        #endregion


        #endregion
    }
}
