/*
 * Drives a page that manages virtual directories in the upper grid (Grid1) and their account sets
 * in the lower grid (Grid2), all through CloudManagerServiceProxy callbacks. Selecting a Grid1 row
 * triggers BindAcountGrid2, which reloads Grid2 by the row's "iisname". Most commands open a modal
 * sub-action, and their Ok or Closed handlers reload Grid1 or Grid2. Grid1 handlers capture the
 * selected index before the asynchronous reload so they can select the same row again. The lower
 * form fields DogNo, RegNo, CardNo and CompanyName carry the activation input that DoSave
 * validates and clears afterwards.
 */
using SelneFen;
using CarpaServer.Cloud.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using Control = System.Windows.Controls.Control;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Galbenia.Windows.Gaml;
using PageAction = Galbenia.Windows.Controls.PageAction;
using CarpaClient.Base;
using CarpaServer.Proxy;

namespace CarpaClient.Cloud
{
    /// <summary>
    /// 虚拟目录管理
    /// </summary>
    public class CloudManagerAction : PageAction<CloudManagerForm, CloudManagerServiceProxy>
    {
        /// <summary>
        /// Wraps an existing form. The parameterless constructor below leaves the form to be
        /// produced by CreateForm.
        /// </summary>
        public CloudManagerAction(CloudManagerForm form) : base(form)
        {
        }

        public CloudManagerAction()
        {
        }

        /// <summary>
        /// Builds the form from the GAML markup at Cloud/CloudManager.gaml, so the named controls
        /// used throughout (Grid1, Grid2, DogNo, Active, ...) come from that file.
        /// </summary>
        protected override CloudManagerForm CreateForm()
        {
            return GamlReader.LoadForm<CloudManagerForm>("Cloud/CloudManager.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Hooked after the base initialization so Grid2 rows are colour-coded each time they
            // are drawn.
            Form.Grid2.RowRendering += DoGridRowRendering;
        }
        /// <summary>
        /// Paints an account-set row red when its "basezt" value is 0. A row with no "basezt" key
        /// also defaults to 0 and turns red, while rows that are not IHashObject are left
        /// untouched.
        /// </summary>
        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null) return;
            var basezt = rowData.GetValue<int>("basezt", 0);
            if (basezt == 0) { e.TextColor = "Red"; }
        }


        /// <summary>
        /// Reloads Grid2 for the virtual directory selected in Grid1, and clears Grid2 (refresh
        /// with null) when nothing is selected. It is the common refresh path after row changes,
        /// account creation, deletion and trade upgrade.
        /// </summary>
        private void BindAcountGrid2()
        {
            var data = Form.Grid1.SelectedRowData;
            if (data == null)
            {
                Form.Grid2.Refresh(null);
                return;
            }

            //如果当前虚拟目录为hhonline，则虚拟目录删除按钮为不可用
            if (data.GetValue<string>("iisname", string.Empty) == "hhonline") { Form.DeletePath.IsEnabled = false; }
            else { Form.DeletePath.IsEnabled = true;}
            // A negative "ztcount" marks a count not yet known. For example, -1 takes the branch
            // below: the service call gets the count, the row is written back into Grid1, and only
            // then is Grid2 loaded.
            var ztcount = data.GetValue<int>("ztcount");

            //如果ztcount为-1 则需要使用手动获取
            if (ztcount < 0)
            {
                // The count request reads the registration under "regno", so the row's "regcode"
                // is copied there first, defaulting to empty.
                data["regno"] = data.GetValue<string>("regcode", string.Empty);
                Service.GetIISZtCount(data, retCount =>
                {
                    data["ztcount"] = retCount;
                    Form.Grid1.ModifySelectedRowData(data);
                    Service.GetDataSource2(data.GetValue<string>("iisname", string.Empty), list=>
                    {
                        Form.Grid2.Refresh(list);
                    });
                });
            }

            else
            {
                Service.GetDataSource2(data.GetValue<string>("iisname", string.Empty), list =>
                {
                    Form.Grid2.Refresh(list);
                });
            }
  
        
        }
        /// <summary>
        /// Opens the publish dialog modally. On its Ok, it first creates the online virtual path if
        /// the service reports it missing, then empties both grids, reloads Grid1 and selects its
        /// last row.
        /// </summary>
        internal void DoPubWeb(object sender, EventArgs e)
        {
            var action = new PubWebAction();
            action.ExecuteModal();
            action.Form.Ok += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                if (Service.IsNotOnline())
                {
                    Service.CreateOnlineVirPath();
                }
                Form.Grid1.Clear();
                Form.Grid2.Clear();
                Service.GetDataSource1(list =>
                {
                    Form.Grid1.Refresh(list);
                    if (list.Count > 0) { Form.Grid1.SetSelectedRowIndex(list.Count - 1, true); }
                });
            });
        }

        /// <summary>
        /// Asks for confirmation and deletes the selected virtual directory by name and dog number.
        /// isDelVirtPath becomes true only when HashVirPath returns false and IsNotOnline also
        /// returns false. After the success message, both grids are cleared and Grid1 is reloaded,
        /// leaving Grid2 empty until a row is selected again.
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            var data = Form.Grid1.SelectedRowData;
            if (data == null) return;
            GraspMessageBox.ConfirmOk("确定删除【" + data.GetValue<string>("iisname") + "】虚拟目录?", delegate()
            {
                bool isDelVirtPath = false;
                if (!Service.HashVirPath(data.GetValue<string>("iisname")) && !Service.IsNotOnline())
                {
                    isDelVirtPath = true;
                }
                Service.DeleteDirectory(data.GetValue<string>("iisname"), data.GetValue<string>("dogno"), isDelVirtPath, delegate()
                {
                    GraspMessageBox.Show("删除成功！", delegate() 
                    {
                        Form.Grid1.Clear();
                        Form.Grid2.Clear();
                        Service.GetDataSource1(list => Form.Grid1.Refresh(list));
                    
                    });
                   
                });
            });
        }

        /// <summary>
        /// Validates and submits the activation of the selected virtual directory, choosing between
        /// card-number and verification-code registration. Each CheckError or CheckMessageAndForcus
        /// call reports its message when its first argument is true, and the focus variant moves to
        /// the given field.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            var data = Form.Grid1.SelectedRowData;
            if (data == null)
            {
                UIUtils.CheckAlert(true, "请先在上表格选中对应的虚拟目录！");
                return;
            }

            var dogNo = data.GetValue<string>("dogno", string.Empty);     //软件狗号  原来值
            var iisName = data.GetValue<string>("iisname", string.Empty); //虚拟目录
            var regNo = data.GetValue<string>("regno", string.Empty);     //验证码
            var cardNo = data.GetValue<string>("cardno", string.Empty);   //卡号
            // A stored dog number of 12 or more characters takes the verification-code path. For
            // example, a 12-character value makes isRegNo true, so only the RegNo field is
            // demanded below.
            var isRegNo = dogNo.Length >= 12;      //长度大于等于12 则为验证码




            UIUtils.CheckError(CustomString.Empty(iisName), "请先选择需要激活的虚拟目录！");

            // A row whose stored dog number, card number and registration number are all non-empty
            // counts as already activated.
            UIUtils.CheckError(!CustomString.Empty(dogNo) && !CustomString.Empty(cardNo) && !CustomString.Empty(regNo),
                string.Format("您选择的虚拟目录【{0}】已经激活，不能重复操作！", iisName));


            AppUtilsClient.CheckMessageAndForcus(
                CustomString.Empty(Form.DogNo.Text),
                "请输入软件狗号！", Form.DogNo);
            if (!isRegNo)  
            {
                AppUtilsClient.CheckMessageAndForcus(
                    !CustomString.Empty(Form.DogNo.Text) && CustomString.Empty(Form.RegNo.Text) && CustomString.Empty(Form.CardNo.Text),
                    "请输入验证码或正版卡号！", Form.DogNo);
            }
            else { 
                AppUtilsClient.CheckMessageAndForcus(
                   !CustomString.Empty(dogNo) && CustomString.Empty(Form.RegNo.Text),
                   "请输入验证码！", Form.RegNo);
            }
  
 
 
            // Without a code-length dog number, a row that already has a stored dog and card
            // number still requires a verification code.
            if (!isRegNo)
            {
                AppUtilsClient.CheckMessageAndForcus(
                !CustomString.Empty(dogNo) && !CustomString.Empty(cardNo) && CustomString.Empty(Form.RegNo.Text),
                "请输入验证码！", Form.RegNo);
            }
            // Once a dog number is stored for the directory, the typed one must match it exactly.
            AppUtilsClient.CheckMessageAndForcus(
              !CustomString.Empty(dogNo) && dogNo != Form.DogNo.Text,
              "输入的狗号与虚拟目录对应狗号不一致！", Form.DogNo);

            // The submitted record is the form's own data plus the row's "id" (default 0) and the
            // directory name.
            var dogData = Form.SaveData();
            dogData["id"] = data.GetValue<int>("id", 0);
            dogData["iisname"] = iisName;
            // Captured now because Grid1 is reloaded inside the callbacks and the same row is
            // selected again afterwards.
            var selectRowInx = Form.Grid1.SelectedRowIndex;
            // Card path: typed dog and card number with no verification code. The card is checked
            // through SoftRegisterServiceProxy, then the user confirms a temporary activation. The
            // confirmation text states that registration must be completed within 30 days.
            if (!isRegNo && !CustomString.Empty(Form.DogNo.Text) && CustomString.Empty(Form.RegNo.Text) && !CustomString.Empty(Form.CardNo.Text))
            {
                AppUtilsClient.CheckMessageAndForcus(!CustomString.Empty(Form.DogNo.Text) && !CustomString.Empty(cardNo),
                "请输入验证码！", Form.RegNo);
                var proxy = new SoftRegisterServiceProxy();
                proxy.CardNoReg(dogData, isR =>
                {
                    AppUtilsClient.CheckMessageAndForcus(!isR, "请输入验证码！", Form.RegNo);
                    GraspMessageBox.ConfirmOk("您没有输入[验证码],是否需要临时激活虚拟目录【" + iisName + "】的软件？\n确定：临时激活软件(30天内必须完成注册)。\n取消：返回，继续输入[验证码]完成注册。",
                            delegate()
                            {
                                dogData["regtype"] = "cardno";
                                // Only the card path attaches a freshly generated GUID to the
                                // request.
                                dogData["guid"] = Guid.NewGuid();
                                Service.PubWeb(dogData, result =>
                                {
                                    // A negative "code" in the result means failure, and the
                                    // server's "msg" is shown instead of the success flow.
                                    if (result.GetValue<int>("code", 0) < 0)
                                    {
                                        GraspMessageBox.Show(result.GetValue<string>("msg"));
                                        return;
                                    }
                                    GraspMessageBox.Show("虚拟目录【" + iisName + "】的软件激活成功！",
                                          delegate()
                                          {
                                              Service.GetDataSource1(list =>
                                              {
                                                  Form.Grid1.Refresh(list);
                                                  if (selectRowInx>=0) { Form.Grid1.SetSelectedRowIndex(selectRowInx, false); }
                                                  ClearText();
                                              });
                                          });
                                });

                            });
                });
            }
            else
            {
                // Any input that does not meet the card-path condition is submitted as a
                // verification-code registration.
                dogData["regtype"] = "regno";
                Service.PubWeb(dogData, result =>
                {
                    if (result.GetValue<int>("code", 0) < 0)
                    {
                        GraspMessageBox.Show(result.GetValue<string>("msg"));
                        return;
                    }
                    GraspMessageBox.Show("虚拟目录【" + iisName + "】的软件激活成功！",
                          delegate()
                          {
                              Service.GetDataSource1(list =>
                              {
                                  Form.Grid1.Refresh(list);
                                  if (selectRowInx>=0) { Form.Grid1.SetSelectedRowIndex(selectRowInx, false); }
                                  ClearText();
                              });
                          });
                });
            }

        }

        /// <summary>
        /// Resets the four activation input fields after a successful activation.
        /// </summary>
        private void ClearText()
        {
            Form.DogNo.Text = string.Empty;
            Form.RegNo.Text = string.Empty;
            Form.CardNo.Text = string.Empty;
            Form.CompanyName.Text = string.Empty;
        }

        /// <summary>
        /// Creates a new account set under the selected virtual directory. Whether another account
        /// set can be activated is checked first and passed as isactive 1 or 0, together with the
        /// directory name and dog number.
        /// </summary>
        internal void DoCreate(object sender, EventArgs e)
        {
            var rowData = Form.Grid1.SelectedRowData;
            UIUtils.CheckError(rowData == null, "请先选中需要创建账套的虚拟目录！");
            GraspMessageBox.ConfirmOk("确定要为虚拟目录【" + rowData.GetValue<string>("iisname", string.Empty) + "】创建新账套?", delegate
            {
                //判断是否可激活
                var isActive0 = Service.CanActive(rowData).GetValue<bool>("canactive", false);

                var action = new CreateAccountAction();
                action.PageParams["isshow"] = false;
                action.PageParams["iisname"] = rowData.GetValue<string>("iisname", string.Empty);
                action.PageParams["dogno"] = rowData.GetValue<string>("dogno", string.Empty);
                action.PageParams["isactive"] = isActive0 ? 1 : 0;

                action.ExecuteModal();
                // Grid2 is rebound whenever the creation dialog closes, whether or not an account
                // set was made.
                action.Form.Closed += delegate(object send, EventArgs arg)
                                          {
                                              BindAcountGrid2();
                                          };
                
            });
        }

        /// <summary>
        /// Confirms, then hands every field of the selected Grid2 row to the delete dialog through
        /// PageParams, and rebinds Grid2 when that dialog reports Ok.
        /// </summary>
        internal void DoDeleteAccount(object sender, EventArgs e)
        {
            var data = Form.Grid2.SelectedRowData;
            if (data == null) return;
            GraspMessageBox.ConfirmOk("确定要删除虚拟目录【" + data.GetValue<string>("iisname", string.Empty) + "】的账套【"
               + data.GetValue<string>("fullname") + "】?", delegate()
            {
                var action = new DeleteAccountAction();
                data.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += delegate(object send, System.ComponentModel.CancelEventArgs arg)
                {
                    BindAcountGrid2();
                };
            });
        }

        /// <summary>
        /// Upgrades the virtual directory program and the selected account set together, and
        /// requires a selected row in both grids.
        /// </summary>
        internal void DoUpdate(object sender, EventArgs e)
        {
            var data1 = Form.Grid1.SelectedRowData;
            if (data1 == null) return;
            var data = Form.Grid2.SelectedRowData;//右侧数据集
            if (data == null) return;
            int selectRowInx = Form.Grid1.SelectedRowIndex;
            if (data1.GetValue<string>("iisname") == "hhonline")
            {
                UIUtils.CheckError(true, "hhonline路径不允许进行此操作！");
            }
            GraspMessageBox.ConfirmOk("升级账套之前需要同时升级虚拟目录程序，确定要升级\n虚拟目录程序【" + data1.GetValue<string>("iisname")
                + "】和账套【" + data.GetValue<string>("fullname") + "】?", delegate()
                {//    更新虚拟目录程序
                    LoginServiceProxy proxy = new LoginServiceProxy();
                    string database = data.GetValue<string>("dbname", string.Empty);
                    // A zero from GetSysData marks the database as not a valid account set for
                    // this product.
                    int retdatabase = proxy.GetSysData(database);
                    UIUtils.CheckError(retdatabase == 0, "请选择正确的辉煌版本账套！");
                    string DBVersion = proxy.GetDBVersion(database);
                    string Sersion = proxy.GetVersion(database);          
                    var ClintVersion = proxy.GetClintVersion();
                    // The server version string must start with one of the three listed prefixes.
                    // Any other prefix is reported as a wrong edition.
                    UIUtils.CheckError(
                        !Sersion.StartsWith("GRASP2HH") && !Sersion.StartsWith("GRASPHH366") && !Sersion.StartsWith("GRASPHH2008"), "请选择正确的辉煌版账套！");
                    bool isBs = proxy.IsBs(database);
                    // An upgrade runs when any two of the database, client and server versions
                    // differ, or when IsBs returns false. Only when all three are equal and IsBs
                    // is true is the "no upgrade needed" message shown.
                    if (DBVersion != ClintVersion || DBVersion != Sersion || ClintVersion != Sersion || !isBs)
                    {
                        Service.CopyUpdateOL(data1, r =>
                        {
                            // The backup folder is the directory path from CreatePath with
                            // "Program\backup" appended, and it goes to the database update dialog
                            // along with the client version and database name.
                            var bakpath = new PubWebServiceProxy().CreatePath(data1) + "Program\\backup";
                            var action = new UpdateDateBaseAction();
                            action.PageParams["version"] = ClintVersion;
                            action.PageParams["database"] = database;
                            action.PageParams["bakpath"] = bakpath;
                            action.ExecuteModal();
                            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1) 
                            {
                                // The IIS version is recorded and Grid1 reloaded only when the
                                // dialog reports IsUpdate. An Ok without an update does nothing
                                // further.
                                if (action.IsUpdate)
                                {
                                    GraspMessageBox.Show("虚拟目录程序【" + data1.GetValue<string>("iisname")
                                      + "】和账套【" + data.GetValue<string>("fullname") + "】升级成功！", delegate()
                                        {
                                            //增加更新应用程序版本
                                            Service.UpdateIISVersion(data1,
                                            delegate()
                                            {
                                                Service.GetDataSource1(list =>
                                                {
                                                    Form.Grid1.Refresh(list);
                                                    if (selectRowInx >= 0) { Form.Grid1.SetSelectedRowIndex(selectRowInx, false); }
                                                });
                                            });
                                        });
                                }
                                 
                            };
                        });
                    }
                    else
                    {
                       GraspMessageBox.Show("当前账套与虚拟目录程序版本一致，不需要升级！");
                    }
                    
                });
        }

        /// <summary>
        /// Opens the trade-edition upgrade for the selected account set and returns quietly when
        /// there is no selection or no "dbname".
        /// </summary>
        internal void DoHy(object sender, EventArgs e)
        {
            var data = Form.Grid2.SelectedRowData;//右侧数据集
            if (data == null) return;
            var database = data.GetValue<string>("dbname", string.Empty);
            if (string.IsNullOrEmpty(database)) return;
            AccountManageServiceProxy proxy = new AccountManageServiceProxy();
            string tradeVersion = proxy.GetTradeVersion(database);
            UpgradeByTradeAction action = new UpgradeByTradeAction();
            // A trade version of "0" is the only value treated as upgradeable. Any other value is
            // reported as already a trade edition.
            UIUtils.CheckError(tradeVersion != "0", "该账套已经是行业版，不能升级！");
            action.PageParams["DbName"] = database;
            action.PageParams["Trade"] = tradeVersion;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                BindAcountGrid2();
            };
        }


        /// <summary>
        /// 页面加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
           
            // The opener sets "pswEmpty" when the database login has an empty password. The
            // warning then names the "username" parameter and directs the user to reconfigure the
            // database.
            var psw = PageParams.GetValue<bool>("pswEmpty", false);
            if (psw)
            {
                GraspMessageBox.Show("检查到您数据库账号" + PageParams.GetValue<string>("username") + "的密码为空！为了安全，请立即到数据库中修改您的数据库登录密码。" + "修改完成后，请退出Online程序，并点击安装目录下“数据库服务器配置”工具，重新配置数据库！", delegate()
                {
                    return;
                });
            }
        }

        /// <summary>
        /// Keeps Grid2 in step with the Grid1 selection.
        /// </summary>
        internal void DoRowChanged(object sender, EventArgs e)
        {
            BindAcountGrid2();
        }

        /// <summary>
        /// Pressing Enter moves focus to the save button.
        /// </summary>
        internal void DoEnterPress(object sender, EventArgs e)
        {
            Form.btnSave.Focus(true);
        }

        /// <summary>
        /// Toggles the activation state of the selected account set. Activating is refused when
        /// CanActive on the Grid1 row says the limit is reached, and the message shows the returned
        /// "ztcount", or 3 when it is absent.
        /// </summary>
        internal void DoActiveAccount(object sender, EventArgs e)
        {
            if (Form.Grid2.SelectedRowIndex == -1) return;
            var proxy = new AccountManageServiceProxy();
            var row = Form.Grid2.SelectedRowData;         
            var isActive = row.GetValue<bool>("isactive");
            if (!isActive)  //激活操作
            {
                var data = Form.Grid1.SelectedRowData;
                if (data == null || data.Count == 0)
                    return;
                var canact = Service.CanActive(data);
                UIUtils.CheckError(!canact.GetValue<bool>("canactive", false),
                   string.Format("激活账套数量不能超过{0}个，激活失败！",
                       canact.GetValue<int>("ztcount",3)));
            }
           
            // The service receives the target state: 0 when the row is currently active, 1
            // otherwise.
            proxy.ChangeActive(row.GetValue<string>("realdbname"), isActive ? 0 : 1, delegate(bool result)
            {
                if (result)
                {
                    // On success the button switches to the opposite command before isActive is
                    // flipped. For example, a row with isactive 1 becomes 0, the button reads
                    // "激活账套", and the message reports "取消激活" succeeded.
                    Form.Active.Text = isActive ? "激活账套" : "取消激活";
                    isActive = !isActive;
                    row["isactive"] = isActive ? 1 : 0;
                    Form.Grid2.ModifyRowData(Form.Grid2.SelectedRowIndex, row, true);
                    MessageBox.Show((isActive ? "激活账套" : "取消激活") + "成功！");
                }
            });
        }

        /// <summary>
        /// Keeps the Active button label in step with the selected account set: "取消激活" for an
        /// active row and "激活账套" otherwise.
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            if (Form.Grid2.SelectedRowIndex == -1) return;
            var data = Form.Grid2.SelectedRowData;
            if (data == null) return;
            Form.Active.Text = data.GetValue<bool>("isactive", false) ? "取消激活" : "激活账套";
        }

        /// <summary>
        /// Opens the login type settings dialog. No grid is refreshed afterwards.
        /// </summary>
        internal void DoSetLoginType(object sender, EventArgs e)
        {
            var action = new LoginTypeSetAction();
            action.ExecuteModal();
        }

        /// <summary>
        /// Changes the password of the selected virtual directory, skipping "hhonline". On Ok the
        /// new password is written into the row at the index captured before the dialog opened, so
        /// Grid1 is updated without a reload.
        /// </summary>
        internal void DoModifyPass(object sender, EventArgs e)
        {
            if (Form.Grid1.SelectedRowIndex == -1) return;
            var row = Form.Grid1.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<string>("iisname") == "hhonline") return;
            int selectRowInx = Form.Grid1.SelectedRowIndex;
            var action = new ModifyCloudPassAction();
            action.PageParams["iisname"] = row.GetValue<string>("iisname");
            action.PageParams["id"] = row.GetValue<string>("id");
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                row["password"] = action.NewPass;
                Form.Grid1.ModifyRowData(selectRowInx, row, true);
            };
            action.ExecuteModal();
        }
    }
}
