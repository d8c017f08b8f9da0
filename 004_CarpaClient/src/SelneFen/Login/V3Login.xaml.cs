/*
 * Code-behind for a login form. Initialize reads values from ServerContext to set the logos, theme
 * images, database list, verification visibility and support contacts. It then builds an AppLogin
 * helper that is handed the form's controls and does the actual login, mode switching and password
 * change. Most button, Enter-key and click handlers are wired in Initialize and forward to that
 * helper. Other handlers open confirmation dialogs and send the browser to setup downloads
 * resolved against the application's host source. The import-tool installer is chosen from the
 * client's user-agent string.
 */
using CarpaClient;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Net;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System.IO;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Media.Imaging;
using System.Collections;
using Galbenia.Common;
using Carpa.Collections;
using CarpaServer.Utils.Proxy;
using Carpa.Silverlight;
using CarpaClient.Plug;
using CarpaClient.Print;
using CarpaClient.Login;
using Application = System.Windows.Application;


namespace SelneFen.Login
{
	#region UI

	[WebServiceProxyType( typeof( LoginServiceProxy ) )]
	public partial class V3Login : Form
	{
		public LoginServiceProxy Service
		{
			// Each read builds a new LoginAction and returns its Service, so every access gets a
			// fresh instance.
			get { return new LoginAction().Service; }
		}
		/// <summary>
		/// Created in Initialize. Every forwarding handler below calls into it, and they are only
		/// subscribed after it exists.
		/// </summary>
		private AppLogin _loginFunction;

		public V3Login()
		{
			InitializeComponent();
			this.Loaded += new EventHandler( LoginPage_Loaded );
		}

		public override void Initialize()
		{
			base.Initialize();

			// When isTop is set, the default logo is swapped for a bundled image;
			// InitRegisterImage runs afterwards and can replace it again with a theme logo.
			if ( (bool)ServerContext["isTop"] == true ) 
			{
				Uri uri = new Uri( "/SelneFen;component/images/V3/toplogo_new.png", UriKind.Relative );
				logo.Source = new BitmapImage( uri );
			}
			//logobmp显示
			initkhlogo();

			InitRegisterImage();

		    // The helper gets direct references to the form's controls and a callback for
		    // refreshing the verification code. WinTarget joins productName, "ERPV" and
		    // sysEdition, so "P" and "3" give "PERPV3".
		    _loginFunction = new AppLogin( ServerContext ) 
		    {
		        form = this,
		        chksysadmin = chksysadmin,
		        database = database,
		        ischange = ischange,
		        name = name,
                Service = Service,
		        BtnModfly = btnModfly,
		        DisplayObj = displayObj,
		        password = password,
		        Stackname = Stackname,
                WinTarget = string.Format("{0}ERPV{1}", ServerContext["productName"].ToString(), ServerContext["sysEdition"].ToString()),
                DisplayTray = displayTray,
                _reFreshVerificationCode = new AppLogin.ReFreshVerificationCode(ReFreshVerificationCode)
		    };
		    // The login mode is applied right after construction so the helper can adjust the
		    // controls it was just given.
		    _loginFunction.LoginModeChange(
				(LoginModeEnum)ServerContext["loginmode"] );

			DataSource = (IHashObject)ServerContext["user"];

			Img_Login.Click += new EventHandler( DoLogin );

			database.DataSource = (System.Collections.IEnumerable)ServerContext["dbList"];
			database.SelectedIndex = Convert.ToInt16( ServerContext["selectedIndex"] );
			// Only a value of 1 shows the verification canvas; any other value hides it.
			VerificatCanvs.Visibility = Convert.ToInt16( ServerContext["verification"] ) == 1 ? Visibility.Visible : Visibility.Collapsed;
			// Enter in the password box logs in only when no verification code is required;
			// otherwise the user submits from the verification field, which is always hooked.
			if ( VerificatCanvs.Visibility == Visibility.Collapsed )
			{
				password.EnterPress += new EventHandler<EnterPressEventArgs>( DoLogin );
			}
		    verificationCode.EnterPress += new EventHandler<EnterPressEventArgs>( DoLogin );

			chksysadmin.Click += new EventHandler( doClick );

			btnModfly.Click += new EventHandler( doModflyClick );

            // Builds a major.minor number from the OS version, e.g. 6 and 1 give 6 + 1/10 = 6.1.
            // Input is disabled unless the platform is Win32NT above 5.0, or is MacOSX; version
            // 5.0 fails the check while 5.1 passes.
            double os = double.Parse(Environment.OSVersion.Version.Major.ToString()) + double.Parse(Environment.OSVersion.Version.Minor.ToString()) / 10;
            if ((Environment.OSVersion.Platform != PlatformID.Win32NT || !(os > 5))
                && Environment.OSVersion.Platform != PlatformID.MacOSX)
            {
				database.IsEnabled = false;
				name.IsEnabled = false;
				password.IsEnabled = false;
				Img_Login.IsEnabled = false;
				Lb_Info.IsVisible = true;
				verificationCode.IsEnabled = false;
			}
			// The digit-only filter is attached to the verification code field, not the password.
			verificationCode.KeyPress += new EventHandler<KeyPressEventArgs>( Password_KeyPress );
			iemsg.IsVisible = Convert.ToBoolean( ServerContext["IEMessage"] );
			ActiveControl = "name";

            //专用浏览器下载
		    DownBrowser.Click += new EventHandler(doDownBrowser);
		    DownBrowser.MouseEnter += new MouseEventHandler(DownBrowser_MouseEnter);
		    DownBrowser.MouseLeave += new MouseEventHandler(DownBrowser_MouseLeave);
		    //mactool下载
		    DownMacTools.Click += new EventHandler(doDownMacTools);
		    DownMacTools.MouseEnter += new MouseEventHandler(DownMacTools_MouseEnter);
		    DownMacTools.MouseLeave += new MouseEventHandler(DownMacTools_MouseLeave);
           //导入工具下载
            DownImportTool.Click += new EventHandler(doDownImportTool);
            DownImportTool.MouseEnter += new MouseEventHandler(DownImportTool_MouseEnter);
            DownImportTool.MouseLeave += new MouseEventHandler(DownImportTool_MouseLeave);

		    // The browser download link is hidden when BrowserUtils reports the page is already
		    // running in that browser.
		    if (BrowserUtils.IsRunningInCarpaBrowser)
            {
                DownBrowser.IsVisible = false;
            }
            else
            {
                DownBrowser.IsVisible = true;
            }

		    // Carries the four context values the print-update helper needs to decide whether to
		    // show its notice and to store the user's choice.
		    var updateneedmsg = new HashObject();
		    updateneedmsg["productName"] = ServerContext["productName"];
			updateneedmsg["fullversion"] = ServerContext["fullversion"];
			updateneedmsg["mversion"] = ServerContext["mversion"];
            updateneedmsg["isTop"] = ServerContext["isTop"];

			if (PrintUpdateHelper.IsRepotNeedUpdate() && PrintUpdateHelper.IsShowPrintUpdateMsg(updateneedmsg))
			{
			    var ac = ObjectFactory.Create<PageAction>(typeof (PrintUpdateMsgAction));
				ac.ExecuteModal();
				// When the notice closes, its isShowAgain value is copied into the same hash and
				// written back through writeConfig, so later logins can skip the notice.
				ac.Form.Closed += delegate(object sender1, EventArgs e1)
				{
					var hashobj = ac.Form.SaveData();
					updateneedmsg["isShowAgain"] = hashobj.GetValue<string>("isShowAgain");

					PrintUpdateHelper.writeConfig(updateneedmsg);
				};
			}

            // Each contact label gets the same value as both Text and Hint. The three website
            // labels share one click handler that reads the clicked label's text.
            var hashobject = (HashObject)ServerContext["CustomerServiceMsg"];
            ContactNumber1.Text = hashobject.GetValue<string>("contactnumber1");
            ContactNumber1.Hint = hashobject.GetValue<string>("contactnumber1");
            ContactNumber2.Text = hashobject.GetValue<string>("contactnumber2");
            ContactNumber2.Hint = hashobject.GetValue<string>("contactnumber2");
            ContactNumber3.Text = hashobject.GetValue<string>("contactnumber3");
            ContactNumber3.Hint = hashobject.GetValue<string>("contactnumber3");
            WebSiteAddress1.Text = hashobject.GetValue<string>("websiteaddress1");
            WebSiteAddress1.Hint = hashobject.GetValue<string>("websiteaddress1");   
            WebSiteAddress2.Text = hashobject.GetValue<string>("websiteaddress2");
            WebSiteAddress2.Hint = hashobject.GetValue<string>("websiteaddress2");
            WebSiteAddress3.Text = hashobject.GetValue<string>("websiteaddress3");
            WebSiteAddress3.Hint = hashobject.GetValue<string>("websiteaddress3");
            WebSiteAddress1.Click += new EventHandler(WebSiteAddress_Click);
            WebSiteAddress2.Click += new EventHandler(WebSiteAddress_Click);
            WebSiteAddress3.Click += new EventHandler(WebSiteAddress_Click);
		}
       
        /// <summary>
        /// 客服地址
        /// </summary>       
        private void WebSiteAddress_Click(object sender, EventArgs e)
        {
            try
            {
                var website = ((Galbenia.Windows.Controls.Label)sender).Text;
                if (website.Length > 7 && !website.StartsWith("https://") && !website.StartsWith("http://"))
                    website = "http://" + website;
                HtmlPage.Window.Invoke("open", website, "_blank");
            }
            catch
            {
            }
        }

        private void InitRegisterImage()
        {
            // The theme bytes come from a fresh service instance and are stored by AppUtilsClient.
            // A null theme leaves the current logo and background untouched.
            byte[] bin = Service.GetTheme();
            AppUtilsClient.InitRegisterTheme(bin);

            var theme = AppUtilsClient.RegisterTheme;
            if (theme == null)
                return;

            var uri = theme.LogoImageUrl();
            // The logo image, margin and size are applied together, only when the theme supplies a
            // logo URL.
            if (uri != null)
            {
                logo.Source = new BitmapImage(uri);
                var margin = theme.LogoMargin();
                logo.Margin = margin;
                var logosize = theme.LogoSize();
                logo.Width = logosize.Width;
                logo.Height = logosize.Height;
            }

            var bgUri = theme.BackgrondImageUrl();
            if (bgUri != null)
                img.Source = new BitmapImage(bgUri);
        }

        private void initkhlogo()
        {
            try
            {
                var image = new BitmapImage();                               
                var dic = ServerContext["logoinfo"] as IDictionary;
                // All three keys must be present or the custom logo is skipped entirely.
                if (dic == null || !dic.Contains("logoimg") || !dic.Contains("logoposition") || !dic.Contains("logosize")) return;
                // The image arrives as an object array and is converted element by element into
                // bytes before being loaded from a memory stream.
                object[] bytearr = dic["logoimg"] as object[];
                var bytesBuffer = new byte[bytearr.Length];
                for (var i = 0; i < bytearr.Length; i++)
                {
                    bytesBuffer[i] = Convert.ToByte(bytearr[i]);
                }
                var stream = new MemoryStream(bytesBuffer);
                image.SetSource(stream);
                khlogo.Source = image;

                khlogo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                khlogo.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                // Position and size are "x,y" and "w,h" strings. For example, "10,20" with "0,80"
                // sets the margin to (10,20,0,0) and the height to 80, while a width of 0 keeps
                // the default width. Any parse or conversion error is swallowed, which can leave
                // the image set but not positioned.
                string postion = dic["logoposition"].ToString();
                string[] arr = postion.Split(',');
                string size = dic["logosize"].ToString();
                string[] arrSize = size.Split(',');
                double x = Convert.ToDouble(arr[0]);
                double y = Convert.ToDouble(arr[1]);
                double w = Convert.ToDouble(arrSize[0]);
                double h = Convert.ToDouble(arrSize[1]);
                if (w != 0)
                    khlogo.Width = w;
                if (h != 0)
                    khlogo.Height = h;
                khlogo.Margin = new Thickness(x,y, 0, 0);
            }
            catch
            {
            }
        }

        private void DownBrowser_MouseLeave(object sender, MouseEventArgs e)
        {
            DownBrowser.UnderlineFont = false;
        }

        private void DownBrowser_MouseEnter(object sender, MouseEventArgs e)
        {
            DownBrowser.UnderlineFont = true;
        }

        private void DownMacTools_MouseLeave(object sender, MouseEventArgs e)
        {
            DownMacTools.UnderlineFont = false;
        }

        private void DownMacTools_MouseEnter(object sender, MouseEventArgs e)
        {
            DownMacTools.UnderlineFont = true;
        }
       
        private void DownImportTool_MouseLeave(object sender, MouseEventArgs e)
        {
            DownImportTool.UnderlineFont = false;
        }

        private void DownImportTool_MouseEnter(object sender, MouseEventArgs e)
        {
            DownImportTool.UnderlineFont = true;
        }

		private void doDownBrowser(object sender, EventArgs e)
		{
			string content = "任我行专用浏览器下载" +
				"\n\n      任我行专用浏览器能完美支持软件中各业务快捷键的使用，避免软件与IE浏览器之间的快捷键冲突。" +
				"\n\n适用对象为软件的开单人员，需要频繁使用快捷键来提高工作效率。";
			string[] buttons = new string[] { "确 定", "取 消" };

			// Result 0 is the first button, the confirm option. The relative setup path is
			// resolved against Application.Current.Host.Source.
			Galbenia.Windows.Common.MessageBox.Ask( content, buttons,
				delegate( int result )
				{
					if ( result == 0 )
					{
                       
						HtmlPage.Window.Navigate( new Uri( Application.Current.Host.Source, "../setup/任我行浏览器.exe" ) );

					}
				} );

		}

		private void doDownMacTools(object sender, EventArgs e)
		{
			string content = "安全钥匙驱动下载" +
				"\n";
			// Navigation to the installer happens only from the confirm callback.
			MessageBoxConfirm.ConfirmOk( content,
				delegate() {
					HtmlPage.Window.Navigate( new Uri( Application.Current.Host.Source, "../setup/任我行安全钥匙控件.exe" ) );

				} );
		}

        private void doDownImportTool(object sender, EventArgs e)
        {
            var downLoadUri = "";
            //指定说明的操作系统下载指定的程序；  
            string userAgent = AppUtilsClient.ClientOSInfo;
            // The installer depends on OS name and installed CLR. For example, "NT 5.1" without
            // ".NET CLR 2.0" gives "Windows XP" and the 2.0 build. "NT 6.2" without ".NET CLR 3.5"
            // gives the 3.5 build. Everything else, including an empty OS name, gets the 4.0
            // build.
            var osName = GetOSNameByUserAgent(userAgent);
            if ((osName.Contains("XP") ||
                    osName.Contains("2000") ||
                    osName.Contains("2003")) && userAgent.IndexOf(".NET CLR 2.0") == -1)

                downLoadUri = "../setup/导入工具2.0net.exe";
            else if (osName.Contains("Windows 8") && userAgent.IndexOf(".NET CLR 3.5") == -1)
                downLoadUri = "../setup/导入工具3.5net.exe";
            else
                downLoadUri = "../setup/导入工具4.0net.exe";

            string content = "导入工具下载" + "\n";
            MessageBoxConfirm.ConfirmOk(content,
                delegate()
                {
                    HtmlPage.Window.Navigate(new Uri(Application.Current.Host.Source, downLoadUri));
                });
        }

        /// <summary>
        /// Matches substrings in a fixed order, and the order matters: "NT 5.2" and "NT 5.1" must
        /// be tested before "NT 5", which is contained in both. Returns an empty string when
        /// nothing matches.
        /// </summary>
        private string GetOSNameByUserAgent(string userAgent)
        {
            string os = "";
            if (userAgent.Contains("NT 6.2"))
            {
                os = "Windows 8";
            }
            else if (userAgent.Contains("NT 6.1"))
            {
                os = "Windows 7";
            }
            else if (userAgent.Contains("NT 6.0"))
            {
                os = "Windows Vista/Server 2008";
            }
            else if (userAgent.Contains("NT 5.2"))
            {
                os = "Windows Server 2003";
            }
            else if (userAgent.Contains("NT 5.1"))
            {
                os = "Windows XP";
            }
            else if (userAgent.Contains("NT 5"))
            {
                os = "Windows 2000";
            }
            else if (userAgent.Contains("NT 4"))
            {
                os = "Windows NT4";
            }
            else if (userAgent.Contains("Me"))
            {
                os = "Windows Me";
            }
            else if (userAgent.Contains("98"))
            {
                os = "Windows 98";
            }
            else if (userAgent.Contains("95"))
            {
                os = "Windows 95";
            }
            else if (userAgent.Contains("Mac"))
            {
                os = "Mac";
            }
            else if (userAgent.Contains("Unix"))
            {
                os = "UNIX";
            }
            else if (userAgent.Contains("Linux"))
            {
                os = "Linux";
            }
            else if (userAgent.Contains("SunOS"))
            {
                os = "SunOS";
            }
            return os;
        }
		internal void Password_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Marks every character outside '0' to '9' as handled, so only digits reach the field.
			if ( ( e.Char < '0' ) || ( e.Char > '9' ) )
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Shared by the login button and the Enter-key handlers; the helper performs the whole
		/// login.
		/// </summary>
		internal void DoLogin( object sender, EventArgs e )
		{
			_loginFunction.DoLogin();
		}

		private void database_KeyDown( object sender, KeyEventArgs e )
		{
			// Any key in the database box clears the helper's projection.
			_loginFunction.ClearProjection();
		}
		internal void doClick( object sender, EventArgs e )
		{
			// The system-admin checkbox toggles the helper's master-login mode.
			_loginFunction.ChangeMasterLogin();
		}
		internal void doModflyClick( object sender, EventArgs e )
		{
			_loginFunction.MasterModifyPassword();
		}

		private void LoginPage_Loaded( object sender, EventArgs e )
		{
		}

	    /// <summary>
	    /// Passed to AppLogin as a callback. The code is regenerated only while the
	    /// VerificationCode control is visible.
	    /// </summary>
	    private void ReFreshVerificationCode()
	    {
            if (VerificationCode.IsVisible)
            {
                VerificationCode.ReFreshVerificationCode();
            }
	    }

	}

	#endregion UI
}
