/*
 * Backs the account-set management page, which lists account sets in a grid and opens modal
 * dialogs to create, show, delete, activate, upgrade and configure them. Initialize caches the
 * login mode, name, password, virtual path and soft dog number from page parameters and the server
 * context. The create, show and delete handlers reuse those values to re-query the list through
 * Service.GetAccount and refresh the grid after their dialog. Activation toggles a row's isactive
 * flag on the server and mirrors it in the grid and in the Active button caption;
 * DoSelectionChanged keeps that caption in step with the selected row.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Base;
using CarpaClient.Cloud;
using CarpaClient.Common;
using CarpaServer.Proxy;
using CarpaServer.Cloud.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 账套管理action
    /// </summary>
    public class AccountManageAction : PageAction<AccountManageForm, AccountManageServiceProxy>
    {
        #region 属性字段

        /// <summary>
        /// 登录模式
        /// </summary>
        private int loginmode;

        /// <summary>
        /// 登录密码
        /// </summary>
        private string password = string.Empty;

        /// <summary>
        /// 登录用户名
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 获取虚拟路径
        /// </summary>
        private string virPath = string.Empty;

        /// <summary>
        /// 获取软狗编号
        /// </summary>
        private string sysNo = string.Empty;
        #endregion

        #region 构造函数

        public AccountManageAction(AccountManageForm form)
            : base(form)
        {
        }

        public AccountManageAction()
        {
        }

        #endregion

        #region 重载方法

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns></returns>
        protected override AccountManageForm CreateForm()
        {
            // The form layout comes from the AccountManage.gaml definition.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AccountManageForm>("AccountManage.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The soft dog number is read only when the secode server flag converts to true.
            // Otherwise sysNo stays empty and is passed to the create dialog as an empty dogno.
            this.sysNo = !Convert.ToBoolean(ServerContext["secode"])
              ? string.Empty
              : Convert.ToString(ServerContext["sysno"]);

            // These values are kept because every grid refresh after a dialog calls GetAccount
            // with the same login mode, password, name and virtual path.
            this.virPath = Convert.ToString(this.Form.VirPath.Value);
            this.loginmode = PageParams.GetValue<int>("loginmode");
            this.password = PageParams.GetValue<string>("password", string.Empty);
            this.name = PageParams.GetValue<string>("name", string.Empty);
            // Both flags default to false when absent. That hides the cloud and soft dog buttons
            // and their spacers, and shows the login-type button.
            bool isNeedBtn = PageParams.GetValue<bool>("isNeedBtn");
            bool isDogLogin = PageParams.GetValue<bool>("isDogLogin");

            this.Form.Cloud.IsVisible = isNeedBtn;
            this.Form.SoftDog.IsVisible = isNeedBtn;
            this.Form.DogSpacer.IsVisible = isNeedBtn;
            this.Form.SoftDogSpacer.IsVisible = isNeedBtn;

            this.Form.LoginType.IsVisible = !isDogLogin;
            this.Form.LoginTypeSpacer.IsVisible = !isDogLogin;
        }

        #endregion

        #region 自定义方法

        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Null rows are skipped. Rows whose basezt is 0, or missing and so defaulting to 0,
            // are drawn in red; other rows keep the default colour.
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
            {
                return;
            }

            if (row.GetValue<int>("basezt", 0) == 0)
            {
                e.TextColor = "Red";
            }
        }

        /// <summary>
        /// 创建账套
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCreate(object sender, EventArgs e)
        {
            // The handler first checks whether another account set may be activated and passes the
            // answer as isactive 1 or 0. DoCreateShow builds the same dialog and differs only in
            // setting isshow to true.
            bool canCreate = this.Service.CanActive(false).GetValue<bool>("canactive", false);
            PageAction pageAction = new CreateAccountAction();
            pageAction.PageParams["isshow"] = false;
            pageAction.PageParams["iisname"] = this.virPath;
            pageAction.PageParams["dogno"] = this.sysNo;
            pageAction.PageParams["isactive"] = canCreate ? 1 : 0;

            // When the dialog closes, the list is fetched again with the cached login values and
            // the grid is refreshed inside the callback.
            pageAction.ExecuteModal();
            pageAction.Form.Closed += (send, arg) =>
                {
                    this.Service.GetAccount(
                        this.loginmode, this.password, this.name, this.virPath, list => this.Form.Grid.Refresh(list));
                };
        }

        /// <summary>
        /// 删除账套
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            PageAction pageAction = new DeleteAccountAction();
            // The handler does nothing when no row is selected. Otherwise the selected row's data
            // becomes the delete dialog's parameters.
            if (this.Form.Grid.SelectedRowData == null)
            {
                return;
            }

            pageAction.PageParams = this.Form.Grid.SelectedRowData;
            pageAction.ExecuteModal();
            // Here the refresh is tied to the dialog's Ok event rather than to Closed, as it is
            // for creation.
            pageAction.Form.Ok += (send, arg) =>
                {
                    this.Service.GetAccount(
                        this.loginmode, this.password, this.name, this.virPath, list => this.Form.Grid.Refresh(list));
                };
        }

        /// <summary>
        /// 显示账套
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCreateShow(object sender, EventArgs e)
        {
            bool canCreate = this.Service.CanActive(false).GetValue<bool>("canactive", false);
            PageAction pageAction = new CreateAccountAction();
            pageAction.PageParams["isshow"] = true;
            pageAction.PageParams["iisname"] = this.virPath;
            pageAction.PageParams["dogno"] = this.sysNo;
            pageAction.PageParams["isactive"] = canCreate ? 1 : 0;

            pageAction.ExecuteModal();
            pageAction.Form.Closed += (send, arg) =>
            {
                this.Service.GetAccount(
                    this.loginmode, this.password, this.name, this.virPath, list => this.Form.Grid.Refresh(list));
            };
        }

        /// <summary>
        /// 软狗激活
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSoftDog(object sender, EventArgs e)
        {
            // The checks run inside the network-status callback. No network, or a dogstatus of -1,
            // is reported through UIUtils.CheckError before the registration dialog is built with
            // dogstatus and dogno from the server context.
            this.Service.GetNetStatus(
                isNet =>
                {
                    UIUtils.CheckError(!isNet, "服务器网络异常，请先检查您的网络配置！");
                    UIUtils.CheckError(
                        Convert.ToInt32(ServerContext["dogstatus"]) == -1, "检测到您的软狗数据出现异常，不能使用“软狗激活”功能！");
                    var softRegisterAction = new SoftRegisterAction();
                    softRegisterAction.PageParams["dogstatus"] = ServerContext["dogstatus"];
                    softRegisterAction.PageParams["dogno"] = ServerContext["dogno"];
                    softRegisterAction.ExecuteModal();
                    // When the registration dialog confirms, its issuccess result is copied into
                    // the form's IsSucess field.
                    softRegisterAction.Form.Ok +=
                    (sender1, e1) => this.Form.IsSucess.Value = softRegisterAction.issuccess;
                });
        }

        /// <summary>
        /// 在线升级为行业版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUpgradeByTrade(object sender, EventArgs e)
        {
            // The handler returns silently when no row is selected or when the row's dbname is
            // empty.
            if (this.Form.Grid.SelectedRowData == null)
            {
                return;
            }

            IHashObject row = this.Form.Grid.SelectedRowData;
            string dbName = row.GetValue<string>("dbname", string.Empty);
            if (string.IsNullOrEmpty(dbName))
            {
                return;
            }

            // A trade version other than "0" is reported as an error because the set is already
            // the trade edition. Otherwise the dialog receives the database name and the current
            // trade version.
            string trade = this.Service.GetTradeVersion(dbName);
            var pageAction = new UpgradeByTradeAction();
            UIUtils.CheckError(trade != "0", "该账套已经是行业版，不能升级！");
            pageAction.PageParams["DbName"] = dbName;
            pageAction.PageParams["Trade"] = trade;
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// 云平台打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCloud(object sender, EventArgs e)
        {
            var action = new CloudLoginAction();
            action.ExecuteModal();
        }

        /// <summary>
        /// 激活账套
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoActive(object sender, EventArgs e)
        {
            // A SelectedRowIndex of -1 means nothing is selected.
            if (this.Form.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            IHashObject row = this.Form.Grid.SelectedRowData;
            int rowIndex = this.Form.Grid.SelectedRowIndex;
            // Only activation checks the quota; deactivation skips CanActive. The error text shows
            // ztcount, or 3 when the server omits it.
            bool isActive = row.GetValue<bool>("isactive");
            if (!isActive)
            {
                var returnjson = this.Service.CanActive(false);
                UIUtils.CheckError(
                    !returnjson.GetValue<bool>("canactive", false),
                    string.Format("激活账套数量不能超过{0}个，激活失败！", returnjson.GetValue<int>("ztcount", 3)));
            }

            // The server is asked for the opposite state: 0 for an active row, 1 for an inactive
            // one. For example, an active row sends 0; on success the button returns to its
            // activate caption, isActive becomes false, the row's isactive becomes 0 and a
            // deactivation success message is shown.
            this.Service.ChangeActive(
                row.GetValue<string>("dbname"),
                isActive ? 0 : 1,
                result =>
                {
                    // Nothing changes locally when the server reports failure.
                    if (result)
                    {
                        this.Form.Active.Text = isActive ? "激活账套" : "取消激活";
                        isActive = !isActive;
                        row["isactive"] = isActive ? 1 : 0;
                        // The row is written back at the index selected at click time.
                        this.Form.Grid.ModifyRowData(rowIndex, row, true);
                        MessageBox.Show(string.Concat(isActive ? "激活账套" : "取消激活", "成功！"));
                    }
                });
        }

        /// <summary>
        /// 网格选中行改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Keeps the Active button caption in step with the newly selected row: an active row
            // offers deactivation, and any other row offers activation.
            if (this.Form.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            var row = this.Form.Grid.SelectedRowData;
            if (row == null)
            {
                return;
            }

            this.Form.Active.Text = row.GetValue<bool>("isactive", false) ? "取消激活" : "激活账套";
        }

        /// <summary>
        /// 设置系统默认的登陆类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSetLoginType(object sender, EventArgs e)
        {
            // Opens the login-type settings dialog modally; no grid refresh follows.
            PageAction pageAction = new LoginTypeSetAction();
            pageAction.ExecuteModal();
        }
        #endregion
    }
}
