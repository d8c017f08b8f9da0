/*
 * Drives the login page: it validates the entered user name and account set (账套), collects dongle
 * and machine identifiers, calls the login service, and on success opens the main frame window.
 * DoLogin is the entry point. It branches to sysadminLogin for the super-user box, to
 * DoGeneralLogin when the user picks the account set, or to a server lookup of the account set
 * list otherwise. Both login paths end in OpenMainWin. The UI part properties must be assigned
 * before any method that uses them runs. ChangeMasterLogin and the LoginModeChange overloads
 * switch the panel between super-user and normal layouts.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaServer.Utils.Proxy;
using Galbenia.Common;
using CarpaClient.Service;
using CarpaClient.DoubleCheck;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Application = System.Windows.Application;
using ServerContext = Carpa.Collections.IHashObject;
using CarpaClient.CarpaServices.BaseService;

namespace CarpaClient.Login
{
    public partial class AppLogin
    {
        #region 字段及属性

        /// <summary>
        /// 任我行环境对象
        /// </summary>
        private ServerContext _context;

        /// <summary>
        /// UI parts and the service proxy are assigned from outside the class; methods here use
        /// them without null checks.
        /// </summary>
        internal Form form            { get; set; }
        internal TextEditBase name    { get; set; }
        internal DropDownEdit database{ get; set; }
        /// <summary>
        /// The hidden field's value is passed to OpenMainWin as the change flag when Change is
        /// false; the text "changeuser" keeps the current window open.
        /// </summary>
        internal HiddenField ischange { get; set; }
        /// <summary>
        /// Service supplies the login calls, the busy flag and the waiting overlay used to block
        /// overlapping requests.
        /// </summary>
        internal LoginServiceProxy Service { get; set; }
        /// <summary>
        /// Stackname is the panel that is flipped by ChangeMasterLogin and repositioned by
        /// LoginModeChange.
        /// </summary>
        internal FrameworkElement Stackname { get; set; }
        internal ImageButton BtnModfly { get; set; }
        internal PasswordEdit password { get; set; }
        /// <summary>
        /// DisplayObj is shown in normal mode and collapsed in super-user mode by
        /// ChangeMasterLogin.
        /// </summary>
        internal FrameworkElement DisplayObj { get; set; }
        /// <summary>
        /// DisplayTray is visible only when loginMode is GeneralLogin.
        /// </summary>
        internal FrameworkElement DisplayTray { get; set; }
        /// <summary>
        /// Set by the owner to reload the verification code; it is called after each failed login
        /// so a used code is not submitted again.
        /// </summary>
        public ReFreshVerificationCode _reFreshVerificationCode { get; set; }
        /// <summary>
        /// A null handler makes this a no-op, so callers need not check whether the page has a
        /// verification code.
        /// </summary>
        private void ReFreshCode()
        {
            if (_reFreshVerificationCode != null)
            {
                _reFreshVerificationCode();
            }
        }
        public delegate void ReFreshVerificationCode();
        /// <summary>
        /// Window name passed to BrowserUtils.Navigate when the main frame opens as a pop-up.
        /// </summary>
        internal string WinTarget { get; set; }
        /// <summary>
        /// When checked, DoLogin skips the account set checks and uses sysadminLogin instead.
        /// </summary>
        internal CheckBox chksysadmin { get; set; }

        #endregion

        #region 密码安全等级判断

        /// <summary>
        /// 变量长度判断
        /// 位数小于6，开始密码变更
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        internal static string PasswordAlert(string pwd)
        {
            // The same warning text covers every failed rule. The caller treats an empty return as
            // "no warning". For example, "abc" returns the warning because it is too short, and
            // "a1b2c3" returns empty.
            string word = "提醒，您的密码有下列情况之一：\n\n1、密码为空；" +
                                       "\n2、密码为连续字符；" +
                                       "\n3、密码总共只用了不超过2个符号；" +
                                       "\n4、密码位数不到6位；" +
                                       "\n\n为了密码安全，请修改您的密码。";

            // The checks run in order and stop at the first hit. Null, empty and short passwords
            // are caught here, before the two helpers index into the string.
            if (string.IsNullOrEmpty(pwd) || pwd.Length < 6) return word;
            if (sequenceCheck(pwd)) return word;
            if (charCheck(pwd)) return word;
            return string.Empty;
        }
        /// <summary>
        /// 检查是否是连续的字符串
        /// 如果是,密码不安全
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool sequenceCheck(string word)
        {
            // Returns true when every adjacent pair of characters differs by exactly one code
            // point, in either direction. For example, "123456", "654321" and "12121" all return
            // true, while "1235" returns false at the 3→5 step. Strings of length 0 or 1 return
            // true because the loop never runs.
            int index = 0;
            while (index < word.Length - 1)
            {
                // Only the two neighbours are compared, so a rising and falling mix still counts
                // as a sequence.
                if (word[index] + 1 != word[index + 1] && word[index] - 1 != word[index + 1])
                    return false;
                index++;
            }
            return true;
        }
        /// <summary>
        /// 检查密码是否全部由两个字符组成
        /// 如果是,密码不安全
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool charCheck(string word)
        {
            // Returns true when the string uses at most two distinct characters. oldChar holds the
            // first character seen and newChar the first one that differs from it.
            string singleChar = string.Empty;
            string oldChar = string.Empty;
            string newChar = string.Empty;
            int index = 0;
            while (index < word.Length)
            {
                // All three checks below run on the same character in order. On the first pass,
                // oldChar is filled and the later checks see singleChar equal to oldChar.
                singleChar = word.Substring(index, 1);
                if (string.IsNullOrEmpty(oldChar))
                    oldChar = singleChar;
                // newChar is filled only once, with the first character that differs from oldChar.
                // For "aab", it becomes "b" at index 2.
                if (!string.IsNullOrEmpty(oldChar) && string.IsNullOrEmpty(newChar) && oldChar != singleChar)
                    newChar = singleChar;
                // A third distinct character ends the scan at once. For "ababc", this happens at
                // "c", so the result is false. For "ababab", the loop finishes and the result is
                // true.
                if (singleChar != oldChar && singleChar != newChar && oldChar != string.Empty && newChar != string.Empty)
                    return false;
                index++;
            }
            return true; //符合
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The environment object is stored first, then the browser version is checked. The bool
        /// result is ignored here, but DoLogin repeats the check and stops on false.
        /// </summary>
        public AppLogin(ServerContext context)
        {
            Context = context;
            // A missing "browserversion" entry becomes an empty string, so VersionUpdate always
            // receives a non-null value.
            VersionUpdate((((GamlContext)context)["browserversion"] ?? "").ToString());
        }
        /// <summary>
        /// Returns false only when running inside the dedicated Carpa browser and that browser
        /// reports ver as not the latest. Any other browser always passes.
        /// </summary>
        public bool VersionUpdate(string ver)
        {
            if (CarpaBrowser.IsRunning && !CarpaBrowser.IsLatestVersion(ver))
            { 
                const string message = "您当前使用的任我行专用浏览器有新版本.\r\n\r\n"+
                                       "必须点“确 定”下载安装，才能正常使用！\r\n\r\n"+
                                       "注意：电脑上安装完成任我行浏览器最新版本之后，请删除桌面上的快捷图标！";
                MessageBox.Show(message, () =>
                {
                    // The installer path is resolved relative to the page's host source, one
                    // folder up in "setup", and navigation happens only after the user confirms
                    // the box.
                    System.Windows.Browser.HtmlPage.Window.Navigate(new Uri(Application.Current.Host.Source, "../setup/任我行浏览器.exe"));
                });
                return false;
            }
            return true;
        }
        #endregion

        #region 环境对象
        /// <summary>
        /// Wraps _context, the environment object given to the constructor. GetContext reads from
        /// form.ServerContext instead.
        /// </summary>
        private ServerContext Context
        {
            get { return _context; }
            set { _context = value; }
        }
        #endregion

        #region 初始化界面

        /// <summary>
        /// Must run after form is assigned, because the title may be replaced from the form's own
        /// server context.
        /// </summary>
        public void Initialize()
        {
            form.Title = PageTitle();
        }

        private string PageTitle()
        {
            // Only the product name "QP" changes the title; any other product keeps the form's
            // existing title.
            if (productName() == "QP")
                return "欢迎使用管家婆汽配汽修管理系统";
            return form.Title;
        }

        private string productName()
        {
            return GetContext("productName").ToString();
        }

        /// <summary>
        /// Reads a value from the form's server context by key; the value is returned as-is,
        /// possibly null.
        /// </summary>
        private object GetContext(string key)
        {
            return ((GamlContext) form.ServerContext)[key];
        }
        #endregion

        #region 登陆处理
        /// <summary>
        /// Set only by the LoginModeChange overloads. DoLogin uses it to choose between the
        /// user-picked account set and the server-supplied list.
        /// </summary>
        public LoginModeEnum loginMode { get; private set; }

        /// <summary>
        /// The order matters. The version check and user name check come first, then the super-user
        /// branch, then the account set handling for the current loginMode. Each failure shows a
        /// message whose callback moves focus to the field that needs fixing.
        /// </summary>
        internal void DoLogin()
        {
            ///版本检查
            if (!VersionUpdate((((GamlContext)Context)["browserversion"] ?? "").ToString()))
                return;
            //检查用户名
            if (name.Value.ToString().Trim().Length == 0)
            {
                // An empty or all-whitespace user name stops here, before any service call.
                MessageBox.Show("对不起，您还没有录入用户名！", () =>
                                                                    {
                                                                        name.Focus();
                                                                    });
                return;
            }

            // Super-user login sends the form data with an empty account set name and skips all
            // account set checks.
            if (chksysadmin.IsChecked)
            {
                //超级用户登录
                sysadminLogin(UserParams(string.Empty));
                return;
            }

            // In GeneralLogin mode, the typed or picked account set is checked first for blank
            // text. It is then checked through the synchronous CheckDataBase call before logging
            // in.
            if (loginMode == LoginModeEnum.GeneralLogin)
            {
                //传统登录方式必须要检查是否选择账套
                if (database.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("请选择正确的账套！", () =>
                                                              {
                                                                  database.Focus();
                                                              });
                    return;
                }
                // A false result shows the same message as a blank selection, so the user cannot
                // tell the two cases apart.
                bool flag = Service.CheckDataBase(database.Text);
                if (!flag)
                {
                    MessageBox.Show("请选择正确的账套！", () =>
                                                              {
                                                                  database.Focus();
                                                              });
                    return;
                }
                // The trimmed account set name is what gets sent, not the raw text.
                DoGeneralLogin(database.Text.Trim());
                return;
            }

            //客户端模式
            //读取账套列表，账套列表只有两种可能
            if (Service.IsBusy)
                return;

            // The waiting overlay is shown before the asynchronous list request; the IsBusy check
            // above keeps a second click from starting another request.
            Service.ShowWaiting(form, "正在读取账套列表");
            // The list is requested with the entered credentials and no account set. An empty list
            // is treated as bad credentials, not as "no account sets".
            Service.GetDataBaseList(UserParams(string.Empty), list =>
                                                     {
                                                         // Zero results refresh the verification code and
                                                         // report a wrong user name or password.
                                                         if (list.Count <= 0)
                                                         {
                                                             ReFreshCode();

                                                             MessageBox.Show("对不起，用户名或密码不正确！",
                                                                             () =>
                                                                                 {
                                                                                     name.Focus();
                                                                                 });
                                                             return;
                                                         }
                                                         //只有一个时直接登录
                                                         if (list.Count == 1)
                                                         {
                                                             // With exactly one account set, the login goes ahead
                                                             // at once using that entry's "name" value.
                                                             DoGeneralLogin((list[0] as IHashObject).GetValue<string>("name"));
                                                             return;
                                                         }
                                                         //选择账套
                                                         var action = ObjectFactory.Create<DataBaseSelectAction>(typeof(DataBaseSelectAction));
                                                         // With two or more account sets, a modal picker is
                                                         // shown that lists them.
                                                         action.DatabaseList = list;
                                                         action.ExecuteModal();
                                                         // The Ok handler is attached after ExecuteModal
                                                         // returns control; the login then goes ahead with
                                                         // the picked name, or shows a message if nothing was
                                                         // chosen.
                                                         action.Form.Ok += (sOk, eOk) =>
                                                                               {
                                                                                   // A blank choice moves focus back to the user name
                                                                                   // field, not to the picker.
                                                                                   if (action.Form.database.Text.Trim() == string.Empty)
                                                                                   {
                                                                                       MessageBox.Show("请选择正确的账套！", () => name.Focus());
                                                                                       return;
                                                                                   }

                                                                                   // The picked name is trimmed before it is used as
                                                                                   // the account set.
                                                                                   DoGeneralLogin(action.Form.database.Text.Trim());
                                                                               };
                                                     });
        }

        /// <summary>
        /// 此方法返回登录框的参数
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private IHashObject UserParams(string account)
        {
            // Builds the request sent to every login call: the form's saved fields plus the
            // account set, dongle data and machine identifiers.
            string lockNum;
            // userRank stays NaN whenever the dongle read fails, because the catch below resets
            // only lockNum.
            double userRank = double.NaN;
            try
            {
                // The ActiveX dongle object exists only in browsers that can create it. Any
                // failure while creating it, calling it or casting its results falls through to
                // the catch.
                var ePass = HtmlPage.Window.CreateInstance("ActiveXObject", "goPass.ePass");

                lockNum = (string) ePass.Invoke("Get_ePassId");
                userRank = (double) ePass.Invoke("Get_AppLevel");
                ePass = null;
            }
            catch (Exception)
            {
                // "err" in lockNum tells the server that no dongle ID could be read.
                lockNum = "err";
            }

            string MAC_Address = "";
            string Hard_disk = "";

            try
            {
                // The local ID string is split on a backslash: part 0 is the disk number and part
                // 1 the network card address. For example, "D123\AA-BB" gives disk "D123" and MAC
                // "AA-BB". A string with no backslash fails on index 1, so both values become
                // error markers.
                var MAC_Hard = BaseService.Instance.GetLocalHardId().Split('\\');
                Hard_disk = MAC_Hard[0].ToString(); //本机硬盘号
                MAC_Address = MAC_Hard[1].ToString(); //本机物理网卡
            }
            catch (Exception)
            {
                // Both values are replaced together, even if the disk part had already been read.
                MAC_Address = "errmac"; //表示读取错误
                Hard_disk = "errdisk";
            }


            // The saved form data supplies at least "name" and "password", which DoGeneralLogin
            // reads back later.
            IHashObject data = form.SaveData();
            data["database"] = account;
            data["lockNum"] = lockNum;
            data["userRank"] = userRank;
            data["HardDiskNo"] = Hard_disk;
            data["MacAddress"] = MAC_Address;
            // When Change is true, ChangeUserParams gets to alter the data before it is returned.
            if (Change) ChangeUserParams(data);
            
            return data;
        }

        /// <summary>
        /// Builds the request, sends UserLogin and acts on the returned code. Codes 0 and -25 go on
        /// to open the main window, and every other code shows the server's message first.
        /// </summary>
        internal void DoGeneralLogin(string account)
        {
            IHashObject data = UserParams(account);
            // The change flag is computed before the call, so OpenMainWin receives the value that
            // was in force at submit time.
            string ischange = Change ? "changeuser" : this.ischange.Value.ToString();   //传递是不是更换账套标志

            // UserParams has already run by this point, so a busy service only drops the request
            // after the device reads are done.
            if (Service.IsBusy)
                return;
            // The overlay text is shown only for the general login path; sysadminLogin shows none.
            Service.ShowWaiting(form, "正在登录");
            Service.UserLogin(data,result =>
                                       {

                                           //密码预警提醒.返回为空则通过
                                           string alertWord = PasswordAlert(data["password"].ToString().Trim());
                                           //登录状态
                                           int returnCode = (int)result["code"];

                                           // Any code other than 0 or -25 is a failure. The
                                           // verification code is refreshed, and the follow-up
                                           // action runs only after the user closes the message.
                                           if (returnCode != 0 && returnCode != -25)
                                           {
                                               // The code is refreshed before the message appears,
                                               // so the next attempt uses a new verification code.
                                               ReFreshCode();
                                               MessageBox.Show(result["message"].ToString(), () =>
                                               {
                                                   //需要进行二次验证，或者密码过期，开启页面
                                                   if (returnCode == -14)
                                                   {
                                                       // Code -14 opens the security key driver download
                                                       // page.
                                                       var action = ObjectFactory.Create<SecurityKeyDriverDownloadAction>(typeof(SecurityKeyDriverDownloadAction));
                                                       action.ExecuteModal();
                                                   }

                                                   if (returnCode == -24)
                                                   {
                                                       // Code -24 opens the local machine info page with
                                                       // "download" set to "1".
                                                       var action = ObjectFactory.Create<PageAction>(typeof(LocalMachineInfoAction));
                                                       action.PageParams["download"] = "1";
                                                       action.ExecuteModal();
                                                   }

                                                   if (returnCode == -26)
                                                   {
                                                       // Code -26 opens the operator password change page
                                                       // for the submitted user name.
                                                       var action = ObjectFactory.Create<PageAction>(typeof(ModifyOperatorPasswordAction));
                                                       action.PageParams["name"] = data["name"];
                                                       action.ExecuteModal();
                                                   }

                                                   //有提示信息要先弹出，密码过期将会跳到修改密码页运行。又是接着CODE读取，登录问题就出来了。
                                                   //登录问题已得到解决，-25 将不会有MASSAGE
                                                   if (returnCode == -25)
                                                   {
                                                       loginToOpenMainWin(alertWord, ischange);
                                                   }
                                               });
                                               
                                           
                                           }

                                           else
                                           {
                                               // Success, or code -25, goes on to the optional weak
                                               // password warning and then the main window.
                                               loginToOpenMainWin(alertWord, ischange);
                                           }

                                       });
        }

        /// <summary>
        /// An empty alertWord opens the main window at once; otherwise the warning is shown first
        /// and the window opens when the box is closed.
        /// </summary>
        internal void loginToOpenMainWin(string alertWord,string ischange)
        {
            //不需密码变更
            if (string.IsNullOrEmpty(alertWord))
                OpenMainWin(ischange);
            //弹出提示信息
            else
                MessageBox.Show(alertWord, () => OpenMainWin(ischange));
                

        }

        /// <summary>
        /// Sends the super-user request without the IsBusy check or waiting overlay used by the
        /// other paths.
        /// </summary>
        private void sysadminLogin(IHashObject data)
        {
            Service.sysadminLogin(data, result =>
            {
                // 0 means success; any other code refreshes the verification code and shows the
                // server message.
                int returnCode = (int)result["code"];
                if (returnCode != 0)
                {
                    ReFreshCode();
                    MessageBox.Show(result["message"].ToString());
                }
                else
                {
                    try
                    {
                        // The hidden field value is passed straight through; the Change property
                        // is not consulted on this path.
                        OpenMainWin(ischange.Value.ToString());
                    }
                    catch (Exception ex)
                    {
                        ReFreshCode();
                        // Any exception while opening the main window is reported through
                        // UIUtils.CheckError, and the verification code is refreshed.
                        UIUtils.CheckError(true, ex.Message);
                    }
                }
            });
        }

        /// <summary>
        /// Chooses how to open the main frame. The dedicated browser and Chrome reuse the current
        /// window. Other browsers open a sized pop-up and close the login window unless the account
        /// set is being changed.
        /// </summary>
        private void OpenMainWin(string ischange)
        {
            try
            {
                // Inside the Carpa browser, the current page is replaced, and a "__MAC" query
                // value is forwarded when one is present.
                if (BrowserUtils.IsRunningInCarpaBrowser)
                {

                    //测试用
                    string mac;
                    if (HtmlPage.Document.QueryString.TryGetValue("__MAC", out mac))
                    {
                        BrowserUtils.SetWindowLocation("MainFrame.gspx?__MAC=" + mac);
                    }

                    else
                        BrowserUtils.SetWindowLocation("MainFrame.gspx");

                    return;
                }
                // Chrome is matched by exact product name and also navigates in place, with a
                // fixed uid query value.
                if (HtmlPage.BrowserInformation.ProductName == "Chrome")
                {
                    BrowserUtils.SetWindowLocation("MainFrame.gspx?uid=b13cbeb8-1c14-4415-81b2-1dd0c3538c35");
                    return;
                }
                // The pop-up is sized from the available screen area minus window chrome. For a
                // 1920×1040 area, it opens at width 1910 and height 1012, placed at the top left.
                Size s = BrowserUtils.GetScreenAvailSize();
                BrowserUtils.Navigate(string.Format("MainFrame.gspx"),
                                      WinTarget,
                                      string.Format(
                                                    "height={0},width={1},top=0,left=0,location=no,menubar=no,resizable=no,toolbar=no,titlebar=no,status=no",
                                                    s.Height - 28, s.Width - 10));
                // Navigating "_self" with an empty URL and clearing "opener" come before close, so
                // the window can close without older IE prompts.
                BrowserUtils.Navigate("", "_self", "");                                                                            //兼容老IE浏览器的功能,强制更新
                HtmlPage.Window.SetProperty("opener", null);                                                                      //屏蔽一些老IE浏览器的功能

                //如果是切换账套，不能关闭窗口
                if (ischange != "changeuser")
                {
                    // The login window is closed only when this is not an account set change,
                    // because a change keeps the existing window.
                    HtmlPage.Window.Invoke("close");
                }

            }
            catch
            {
                // Any failure in this method shows one generic "login failed, please retry"
                // message.
                UIUtils.CheckError(true, "登录失败，请确认后重试！");
            }

        }
        /// <summary>
        /// Plays a 1.3 second Y-axis flip of Stackname with a power-3 ease-out, then reloads the
        /// account set list and switches the fields for the chosen mode.
        /// </summary>
        internal void ChangeMasterLogin()
        {
            // onCompleted clears the projection when the animation ends, so the panel is left
            // without a transform.
            Storyboard mystoryboard = new Storyboard();
            if (chksysadmin.IsChecked == true)
            {
                PlaneProjection firstAngle = new PlaneProjection() { CenterOfRotationY = 0.5 };
                Stackname.Projection = firstAngle;
                DoubleAnimation myRotationYDoubleAnimation = new DoubleAnimation();
                // Super-user mode rotates from -180 to 0 degrees, and normal mode rotates from
                // -180 to -360. Both end face-on, but the panel turns in opposite directions.
                myRotationYDoubleAnimation.From = -180;
                myRotationYDoubleAnimation.To = 0;
                myRotationYDoubleAnimation.Duration = TimeSpan.FromSeconds(1.3);
                myRotationYDoubleAnimation.EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 };
                Storyboard.SetTargetProperty(myRotationYDoubleAnimation, new System.Windows.PropertyPath("RotationY"));
                Storyboard.SetTarget(myRotationYDoubleAnimation, firstAngle);
                mystoryboard.Children.Add(myRotationYDoubleAnimation);
                mystoryboard.Begin();
                mystoryboard.Completed += new EventHandler(onCompleted); 
            }
            else
            {
                PlaneProjection firstAngle = new PlaneProjection() { CenterOfRotationY = 0.5 };
                Stackname.Projection = firstAngle;
                DoubleAnimation myRotationYDoubleAnimation = new DoubleAnimation();
                myRotationYDoubleAnimation.From = -180;
                myRotationYDoubleAnimation.To = -360;
                myRotationYDoubleAnimation.Duration = TimeSpan.FromSeconds(1.3);
                myRotationYDoubleAnimation.EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 };
                Storyboard.SetTargetProperty(myRotationYDoubleAnimation, new System.Windows.PropertyPath("RotationY"));
                Storyboard.SetTarget(myRotationYDoubleAnimation, firstAngle);
                mystoryboard.Children.Add(myRotationYDoubleAnimation);
                mystoryboard.Begin();
                // In normal mode, the database field gets focus when the animation starts and
                // again in onCompleted.
                database.Focus();
                mystoryboard.Completed += new EventHandler(onCompleted); 
            }
            // "sysadmin" asks the service for the super-user account list; an empty string asks
            // for the normal list.
            string str = chksysadmin.IsChecked == true ? "sysadmin" : "";
            // The callback reads chksysadmin when the list arrives, so it follows the box's state
            // at that time, not at call time.
            Service.GetResetAccountList(str, pdata =>
                                                 {
                                                     database.DataSource = pdata;
                                                     if (chksysadmin.IsChecked == true)
                                                     {
                                                         // Super-user mode fixes the name to "admin" and
                                                         // locks the name and database fields. It also clears
                                                         // the password, shows the modify password button and
                                                         // hides DisplayObj. Normal mode reverses each of
                                                         // these.
                                                         name.Text = "admin";
                                                         database.IsEnabled = false;
                                                         name.IsEnabled = false;
                                                         password.Text = "";
                                                         BtnModfly.IsVisible = true;
                                                         DisplayObj.Visibility = System.Windows.Visibility.Collapsed;
                                                     }
                                                     else
                                                     {
                                                         name.Text = "";
                                                         database.IsEnabled = true;
                                                         name.IsEnabled = true;
                                                         password.Text = "";
                                                         BtnModfly.IsVisible = false;
                                                         DisplayObj.Visibility = System.Windows.Visibility.Visible;
                                                     }
                                                     // The first entry is selected when the list has any;
                                                     // an empty list leaves no selection (-1).
                                                     database.SelectedIndex = pdata.Count > 0 ? 0 : -1;
                                                 });
            // If the projection is already gone, the completion handler is detached, because it
            // only refocuses and clears the projection.
            if (Stackname.Projection == null)
            {
                mystoryboard.Completed -= new EventHandler(onCompleted);
            }
        }

        /// <summary>
        /// Runs when the flip animation ends. It refocuses the database field in normal mode and
        /// removes the projection so Stackname renders without a transform.
        /// </summary>
        private void onCompleted(object sender, EventArgs e)
        {
            if (chksysadmin.IsChecked == false)
            {
                database.Focus();
            }
            Stackname.Projection = null;
        }
        /// <summary>
        /// Opens the super-user password page modally; this page is separate from the one opened
        /// for login code -26.
        /// </summary>
        internal void MasterModifyPassword()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ModflyOperatorPasswordAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// Clears any rotation left on Stackname.
        /// </summary>
        internal void ClearProjection()
        {
            Stackname.Projection = null;
        }

        /// <summary>
        /// Reads the mode from the service and shows the account set tray only for GeneralLogin. It
        /// also sets Stackname's top margin to 50 for product "QP" and 140 otherwise.
        /// </summary>
        internal void LoginModeChange()
        {
            loginMode = Service.GetloginMode();
            DisplayTray.Visibility = loginMode == LoginModeEnum.GeneralLogin ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            int margin = productName().Equals("QP") ? 50 : 140;
            Stackname.Margin = new Thickness(20.00, margin, 0.00, 0.00);
        }

        /// <summary>
        /// Applies the given mode without asking the service; the top margin is always 140,
        /// whatever the product.
        /// </summary>
        internal void LoginModeChange(LoginModeEnum mode)
        {
            loginMode = mode;
            DisplayTray.Visibility = loginMode == LoginModeEnum.GeneralLogin ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            Stackname.Margin = new Thickness(20.00, 140.00, 0.00, 0.00);
        }

        #endregion
    }
}
