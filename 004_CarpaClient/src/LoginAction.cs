/*
 * Handles the login form. DoLogin checks the user name and, for login type 1, the account set,
 * then adds the hardware key id and level and the local disk and MAC ids and sends UserLogin. The
 * reply code picks the path: -114 opens dblistselectAction and, when its Ok fires, sends the login
 * again through DoLogin1; -99 sends it again at once with the set the server returned; other
 * failures show the server message, and -14 also offers the key driver download page. On success
 * PasswordAlert checks the typed password, and OpenMainWin moves to the main frame, after the
 * warning if one applies.
 */
namespace CarpaClient {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using Carpa.Collections;
    using Galbenia.Common;
    using CarpaClient.CarpaServices.BaseService;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Proxy = CarpaServer.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class LoginAction : PageAction<LoginForm, Proxy.LoginServiceProxy> {

        /// <summary>
        /// Holds -1 until the first DoLogin call, which records the millisecond part of the clock;
        /// it is not updated afterwards.
        /// </summary>
        int millsecond = -1;

        public override void Initialize() {
            base.Initialize();
            MediaUtils.SetLinearGradientBackground(this.Form.Root, "#DDEEF9", "#FFFFFF");
        }

        private void initkhlogo() {
            try {
                BitmapImage imglogo = new BitmapImage();
                var logoinfo = ServerContext["logoinfo"] as IDictionary;

                if ((logoinfo == null) || (!logoinfo.Contains("logoimg")) || (!logoinfo.Contains("logoposition")) || (!logoinfo.Contains("logosize")))
                    return;

                object[] obj = logoinfo["logoimg"] as object[];
                byte[] img = new byte[obj.Length];
                for (int i = 0; i < obj.Length; i++) {
                    img[i] = Convert.ToByte(obj[i]);
                }
                MemoryStream ms = new MemoryStream(img);
                imglogo.SetSource(ms);
                double leftmargin, topmargin, width1, height1;
                string[] arr = logoinfo["logoposition"].ToString().Split(',');
                string[] arrsize = logoinfo["logosize"].ToString().Split(',');
                leftmargin = Convert.ToDouble(arr[0]);
                topmargin = Convert.ToDouble(arr[1]);
                width1 = Convert.ToDouble(arrsize[0]);
                height1 = Convert.ToDouble(arrsize[1]);

            } catch {
            }
        }

        internal void DoLogin(object sender, EventArgs e) {
            // A later call returns early only when the current millisecond part equals the
            // recorded one.
            if (millsecond == -1) {
                millsecond = DateTime.Now.Millisecond;
            } else {
                if (Math.Abs(DateTime.Now.Millisecond - millsecond) < 1)
                    return;
            }

            var data = this.Form.SaveData().Clone();

            // With LoginType 1 the account set typed in the database box is required; for other
            // types database stays empty.
            int logintype = this.Form.DataSource.GetValue<int>("LoginType");

            // The name is trimmed, so a name made only of spaces counts as blank.
            UIUtils.CheckError(this.Form.name.Value.ToString().Trim().Length == 0, "对不起，您还没有录入用户名！");
            string database = "";
            if (logintype == 1) {
                database = this.Form.database.Text.Trim();
                UIUtils.CheckError(database == String.Empty, "请选择正确的账套！");
            }


            string lockSn = "";
            double userRank = double.NaN;
            ScriptObject ob = null;
            try {
                // The hardware key is reached through a browser ActiveX object. If creating it or
                // either call fails, lockSn becomes "err", and userRank stays NaN unless the level
                // call had already returned.
                ob = HtmlPage.Window.CreateInstance("ActiveXObject", "goPass.ePass") as ScriptObject;
                lockSn = (string)(ob.Invoke("Get_ePassId"));
                userRank = (double)ob.Invoke("Get_AppLevel");
            } catch (Exception) {
                lockSn = "err";
            } finally {
                ob = null;
            }

            string hardMac = String.Empty;
            string hardDisk = String.Empty;
            // GetLocalHardId must return at least two backslash-separated parts; fewer makes the
            // index throw, and the catch puts marker values in both fields.
            try {
                //取得本机的硬件加密信息
                string[] hardinfo = BaseService.Instance.GetLocalHardId().Split('\\'); //0 是硬盘串号
                hardDisk = hardinfo[0].ToString(); //1 是mac地址
                hardMac = hardinfo[1].ToString();
            } catch (Exception) {
                hardMac = "errmac"; hardDisk = "errdisk";
            }

            // These keys are added beside the form's own fields in the data that UserLogin sends.
            data["database"] = database;
            data["lockNum"] = lockSn;
            data["userRank"] = userRank;
            data["HardDiskNo"] = hardDisk;
            data["MacAddress"] = hardMac;


            this.Service.ShowWaiting(this.Form, "正在登录");          
            // The callback runs when the server replies; a code below zero is a failure, and zero
            // or above is a success.
            this.Service.UserLogin(data, delegate(IHashObject result) {
                int returnCode = (int)result["code"];
                string dblist = result.GetValue<string>("dblist");
                if (returnCode < 0) {
                    if (returnCode == -114) {
                        // The picker lists the server's dblist. Its Ok handler stores the chosen
                        // name as the database with LoginType 1 and sends the login again through
                        // DoLogin1, which handles the next reply.
                        dblistselectAction page = new dblistselectAction();
                        page.PageParams["dblist"] = dblist;
                        page.ExecuteModal();
                        var form = page.Form;
                        form.Ok += (sender1, e1) => {
                            string selectdblist = page.selectdblist;
                            data["database"] = selectdblist;
                            data["LoginType"] = 1;

                            this.DoLogin1(data);
                        };
                    } else if (returnCode == -99) {
                        // For -99 the server's dblist is used directly as the database, so no
                        // picker is shown.
                        data["database"] = result["dblist"];
                        data["LoginType"] = 1;
                        this.DoLogin1(data);
                    } else {
                        string message = result["message"].ToString();
                        MessageBoxShowClosedHandler handler = null;
                        // Only -14 gets a close handler, which opens the key driver download page
                        // after the message is closed; for other codes the handler stays null.
                        if (returnCode == -14) {
                            handler = delegate {
                                DoubleCheck.SecurityKeyDriverDownloadAction downpage = new DoubleCheck.SecurityKeyDriverDownloadAction();
                                downpage.ExecuteModal();
                            };
                        }
                        MessageBox.Show(message, handler);
                    }

                } else {
                    // The password warning is only advisory: the main window opens at once when
                    // there is none, or once the warning box is closed.
                    var str = PasswordAlert(data["password"].ToString().Trim());
                    if (string.IsNullOrEmpty(str))
                        OpenMainWin();
                    else
                        MessageBox.Show(str, () => { OpenMainWin(); });
                }
            });

        }


        /// <summary>
        /// Sends the login again with data already filled in. Unlike DoLogin, any non-zero code
        /// counts as failure, and -99 has no branch of its own, so it falls to the message path.
        /// -114 can repeat the picker and this method as long as the server keeps returning it.
        /// </summary>
        internal void DoLogin1(IHashObject data) {
            this.Service.UserLogin(data, delegate(IHashObject result) {
                int returnCode = (int)result["code"];
                string dblist = result.GetValue<string>("dblist");
                if (returnCode != 0) {
                    if (returnCode == -114) {
                        dblistselectAction page = new dblistselectAction();
                        page.PageParams["dblist"] = dblist;
                        page.ExecuteModal();
                        var form = page.Form;
                        // On -114 the chosen set is stored in data, and this handler sends the
                        // login again.
                        form.Ok += (sender1, e1) => {
                            string selectdblist = page.selectdblist;
                            data["database"] = selectdblist;
                            data["LoginType"] = 1;

                            this.DoLogin1(data);
                        };
                    } else {
                        string message = result["message"].ToString();
                        MessageBoxShowClosedHandler handler = null;
                        if (returnCode == -14) {
                            handler = delegate {
                                DoubleCheck.SecurityKeyDriverDownloadAction downpage = new DoubleCheck.SecurityKeyDriverDownloadAction();
                                downpage.ExecuteModal();
                            };
                        }
                        MessageBox.Show(message, handler);
                    }

                } else {
                    var str = PasswordAlert(data["password"].ToString().Trim());
                    if (string.IsNullOrEmpty(str))
                        OpenMainWin();
                    else
                        MessageBox.Show(str, () => {
                            OpenMainWin();
                        });
                }
            });

        }

        /// <summary>
        /// Any exception in either branch falls back to CurrChildClass.CloseWin.
        /// </summary>
        private static void OpenMainWin() {
            try {
                // Inside the Carpa browser the same window goes to MainFrame.gspx, keeping the
                // __MAC query value when the current page has one.
                if (BrowserUtils.IsRunningInCarpaBrowser) {
                    string mac;
                    if (HtmlPage.Document.QueryString.TryGetValue("__MAC", out mac))
                        BrowserUtils.SetWindowLocation("MainFrame.gspx?__MAC=" + mac);
                    else
                        BrowserUtils.SetWindowLocation("MainFrame.gspx");
                } else {
                    // Otherwise a new window opens at the available screen size less 28 in height
                    // and 10 in width, e.g. 1040 by 1920 gives height=1012,width=1910. The
                    // millisecond suffix changes the window's target name from one login to the
                    // next.
                    var size = BrowserUtils.GetScreenAvailSize();
                    BrowserUtils.Navigate("MainFrame.gspx", "CarpaXiWa62" + DateTime.Now.Millisecond, string.Format("height={0},width={1},top=0,left=0,location=no,menubar=no,resizable=no,toolbar=no,titlebar=no,status=no", size.Height - 28, size.Width - 10));
                    // The current window is then retargeted with the same features, its opener is
                    // cleared and it closes itself, leaving the new main window.
                    BrowserUtils.Navigate("", "_self", string.Format("height={0},width={1},top=0,left=0,location=no,menubar=no,resizable=no,toolbar=no,titlebar=no,status=no", size.Height - 28, size.Width - 10));                    
                    ((ScriptObject)HtmlPage.Window).SetProperty("opener", null);
                    ((ScriptObject)HtmlPage.Window).Invoke("close");
                }
            } catch {
                CarpaClient.CurrChildClass.CloseWin();
            }
        }


        //判断密码修改提示
        private string PasswordAlert(string pwd) {
            // All four flags start true and the checks only clear them. For a one-character
            // password the length block is skipped, so the result is always the warning.
            bool continuechar = true;
            bool firstsecondonly = true;
            bool rpwdlenlt6 = true;
            bool pwdempty = true;

            string currchar = string.Empty;
            string firstchar = string.Empty;
            string secondchar = string.Empty;

            string message = "提醒，你的密码有下列情况之一：\n\n1、密码为空；\n2、密码为连续字符；\n3、密码总共只用了不超过2个符号；\n4、密码位数不到6位；\n\n为了密码安全，请修改你的密码。";
            //第一：密码为空
            pwdempty = pwd.Length == 0;

            if (pwd.Length > 1) {

                //第二：判断密码为连续字符
                for (int i = 0; i < pwd.Length - 1; i++) {
                    // This check passes only when every pair of neighbours differs by exactly one
                    // code unit, up or down: "abcdef" and "fedcba" keep continuechar true, while
                    // "a1b2c3" clears it at the first pair.
                    if ((pwd[i] + 1 == pwd[i + 1]) || (pwd[i] - 1 == pwd[i + 1])) {
                        continue;
                    } else {
                        continuechar = false;
                        break;
                    }
                }


                //第三：判断密码总共只有2个符号
                for (int i = 0; i < pwd.Length; i++) {
                    // The first character becomes firstchar and the first different one becomes
                    // secondchar; a later character that matches neither clears the flag. "ababab"
                    // keeps firstsecondonly true, while "aab1" clears it at "1".
                    currchar = pwd.Substring(i, 1);
                    if (string.IsNullOrEmpty(firstchar)) {
                        firstchar = currchar;
                    }
                    if (!string.IsNullOrEmpty(firstchar) && string.IsNullOrEmpty(secondchar) && firstchar != currchar) {
                        secondchar = currchar;
                    }
                    if (currchar == firstchar || currchar == secondchar || firstchar == string.Empty || secondchar == string.Empty) {
                        continue;
                    } else {
                        firstsecondonly = false;
                        break;
                    }
                }

                //第四：密码位数小于6位
                rpwdlenlt6 = pwd.Length < 6;
            }
            // Any one condition returns the warning text; "a1b2c3d" passes all four checks and
            // yields an empty string.
            return (pwdempty || continuechar || firstsecondonly || rpwdlenlt6) ? message : string.Empty;

        }

        public LoginAction(LoginForm form)
            : base(form) { }

        public LoginAction() { }

        protected override LoginForm CreateForm() {
            return GamlReader.LoadForm<LoginForm>("Login.gaml");
        }
    }
}
