/*
 * Logs in again as an operator picked from a list. Initialize copies the users held in
 * ServerContext["userinfo"] into userChange, and wires mouse-wheel and Enter handlers on the user
 * picker and the password box. Enter in the password box clicks SysOk. OnSysOK checks the chosen
 * user, runs the security-key checks when that user has a key number, clears the date cache
 * through the service, and then hands the form's controls to an AppLogin that logs in against the
 * current database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Tc;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Login;
using CarpaServer.Proxy;
using CarpaClient;
using System.Windows.Input;

namespace CarpaClient.Other
{
    public class SysCheckAction : PageAction<SysCheckForm, SysCheckServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            IHashObject hobj;

            // Each source row is copied into a new HashObject that keeps only the five fields read
            // later, such as keyno, limit and etypeid.
            foreach (IHashObject tmp in ServerContext["userinfo"] as IList)
            {
                hobj = new HashObject();
                hobj["etypeid"] = tmp["etypeid"];
                hobj["eusercode"] = tmp["eusercode"];
                hobj["efullname"] = tmp["efullname"];
                hobj["limit"] = tmp["limit"];
                hobj["keyno"] = tmp["keyno"];
                userChange.Add(hobj);
            }
            // Starting on the first entry gives OnSysOK a selected row even if the user never
            // touches the picker.
            Form.UserName.SelectedIndex = 0;
            Form.UserName.MouseWheel += new MouseWheelEventHandler(UserName_MouseWheel);
            Form.password.EnterPress += new EventHandler<EnterPressEventArgs>(Password_EnterPress);
        }

        private IHashObjectList userChange = new HashObjectList();

        internal void Password_EnterPress(object sender, EnterPressEventArgs e)
        { 
            Form.SysOk.DoClick();

        }

        /// <summary>
        /// Moves the selection one entry per wheel notch and clamps it at both ends. A Delta of
        /// -120 at index 2 selects 3, unless 2 is the last item. A Delta of +120 at index 0 stays
        /// at 0. Any other Delta, such as 240 from a fast spin, is ignored.
        /// </summary>
        internal void UserName_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            int index = Form.UserName.SelectedIndex;
            int count = e.Delta;
            switch (count)
            {
                case -120: //往下
                    if (index == Form.UserName.ItemCount - 1)
                    {
                        Form.UserName.SelectedIndex = index;
                    }
                    else
                    {
                        Form.UserName.SelectedIndex = index + 1;
                    }
                    break;
                case 120:  //往上
                    if (index == 0)
                    {
                        Form.UserName.SelectedIndex = 0;
                    }
                    else
                    {
                        Form.UserName.SelectedIndex = index - 1;
                    }
                    break;
                default:
                    break;
            }
        }

        private LoginServiceProxy LoginService = new LoginServiceProxy();
        private AppLogin _loginFunction;

        /// <summary>
        /// Each CheckError call pairs a failing condition with the message shown for it, in this
        /// order: name present, row selected, then the key checks.
        /// </summary>
        internal void OnSysOK(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Form.UserName.Text), "用户名称不能为空!");
            IHashObject userRow = (IHashObject)Form.UserName.SelectedItem;
            UIUtils.CheckError(userRow == null, "请选择正确的用户!");

            string keyno = userRow.GetValue<string>("keyno", string.Empty);
            // An empty or missing keyno skips every security-key check, so only operators with a
            // bound key need the key inserted.
            if (!string.IsNullOrEmpty(keyno))
            {
                CarpaClient.YSData ysData = new CarpaClient.YSData();
                ysData = CarpaClient.BDYSOcx.GetYSMessage();
                // A null reading from the key reader ends the attempt silently, with no message
                // and no login.
                if (ysData == null)
                {
                    return;
                }
                // A Level of -1 or an empty KeyNo both count as no key inserted.
                UIUtils.CheckError((ysData.Level == -1 || string.IsNullOrEmpty(ysData.KeyNo)), "该操作员需要安全钥匙，请插入安全钥匙后重新操作！");
                UIUtils.CheckError(ysData.KeyNo != keyno, "插入的安全钥匙不是该操作员的安全钥匙，请插入正确的安全钥匙！");
                string limit = userRow.GetValue<string>("limit", string.Empty);
                string etypeid = userRow.GetValue<string>("etypeid", string.Empty);
                // A level-0 key is refused when the service reports this etypeid and limit as high
                // level.
                UIUtils.CheckError(ysData.Level == 0 && Service.CheckIsHighLevel(etypeid, limit), "当前操作员的级别为高级，请重新绑定高级钥匙！");
            }
            Service.InvaliAllDateCache();

            // The login date is reused from UserInfo rather than entered again, and Change is set
            // to true for AppLogin.
            _loginFunction = new AppLogin(ServerContext)
            {
                form = Form,
                name = Form.UserName,
                password = Form.password,
                Service = LoginService,
                date = UserInfo.LoginDate,
                Change = true
            };

            // The password is trimmed and lower-cased first, so surrounding spaces and letter case
            // typed in the box do not affect the check. The database is the one already recorded
            // in UserInfo.
            _loginFunction.DoLogin(UserInfo.DataBase, Form.password.Text.Trim().ToLower());


        }

        internal void DokeyPress(object sender, KeyPressEventArgs e)
        {
        }

        public SysCheckAction(SysCheckForm form) : base(form) { }
        public SysCheckAction() : base() { }

        protected override SysCheckForm CreateForm()
        {
            return GamlReader.LoadForm<SysCheckForm>("Other/SysCheck.gaml");
        }
    }
}
