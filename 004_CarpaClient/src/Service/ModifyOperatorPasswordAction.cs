/*
 * Drives the password change form. Initialize fills in the user code and name from the page
 * parameters or from the current user, and it decides whether the old-password box and the
 * apply-to-all checkbox can be used. save checks the new password pair, then sends the form data
 * to the service's ModifyPassword with an etypeid naming whose password changes. An empty etypeid
 * is sent only for the apply-to-all case, after a confirm dialog.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
namespace CarpaClient.Service
{

    /// <summary>
    /// <ModifyOperatorPasswordAction> 密码修改
    /// </summary>
    public class ModifyOperatorPasswordAction : PageAction<ModifyOperatorPasswordForm, ModifyOperatorPasswordServiceProxy>
    {

        /// <summary>
        /// <ModifyOperatorPasswordAction>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // An empty or missing usercode parameter falls back to the logged-in user's code;
            // fullname works the same way with the user name.
            this.Form.usercode.Text = PageParams.GetValue<string>("usercode", "") == "" ? UserInfo.UserCode : PageParams.GetValue<string>("usercode", "");
            this.Form.fullname.Text = PageParams.GetValue<string>("fullname", "") == "" ? UserInfo.UserName : PageParams.GetValue<string>("fullname", "");
            // The apply-to-all checkbox shows only when user 00001 is logged in, the target
            // etypeid is not 00001, and the url parameter is not main.gaml.
            this.Form.changeallpassword.IsVisible = UserInfo.UserID == "00001" && PageParams.GetValue<string>("etypeid") != "00001" && PageParams.GetValue<string>("url", "") != "main.gaml";
            if (PageParams.GetValue<string>("url", "") == "main.gaml")
            {
                this.Form.password1.IsEnabled = true;
            }
            else
            {
                // Outside main.gaml, password1 is editable when the target is 00001 itself or when
                // the logged-in user is not 00001. So user 00001 changing another operator's
                // password gets it disabled.
                this.Form.password1.IsEnabled = (PageParams.GetValue<string>("etypeid")) == "00001" || UserInfo.UserID != "00001";
            }
        }

        /// <summary>
        /// <ModifyOperatorPasswordAction>
        /// </summary>
        public void save(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            string key, password1, password2, password3;
            // The target id is the etypeid page parameter, or the current user's id when that
            // parameter is empty or missing.
            key = PageParams.GetValue<string>("etypeid", "") == "" ? UserInfo.UserID : PageParams.GetValue<string>("etypeid", "");
            password1 = this.Form.password1.Value.ToString().Trim();
            password2 = this.Form.password2.Value.ToString().Trim();
            password3 = this.Form.password3.Value.ToString().Trim();
            // On either failed check all three boxes are cleared before returning, so the user
            // retypes everything; for example a 21-character new password is refused this way.
            if (password2 != password3)
            {
                UIUtils.CheckAlert(true,"两次输入的密码不一致！");
                this.Form.password1.Value = "";
                this.Form.password2.Value = "";
                this.Form.password3.Value = "";
                return;
            }
            if (password2.Length > 20)
            {
                UIUtils.CheckAlert(true,"密码长度不能大于20，请重新输入！");
                this.Form.password1.Value = "";
                this.Form.password2.Value = "";
                this.Form.password3.Value = "";
                return;
            }
            // The checkbox takes effect only for user 00001; for anyone else the else branch sends
            // the single target id even if the box is checked.
            if (UserInfo.UserID == "00001" && this.Form.changeallpassword.IsChecked)
            {
                string msg = "您勾选了适用除admin外所有用户的选项，确定后将更新除admin外所有用户的密码，是否确认继续？";
                MessageBox.Confirm(msg, (bool result) => {

                    if (result)
                    {
                        // An empty etypeid is what this request sends for the apply-to-all choice,
                        // replacing any target id; nothing is sent if the confirm dialog is
                        // declined.
                        data["etypeid"] = "";
                        this.Service.ModifyPassword(data, (bool result1) =>
                        {
                            if (result1)
                            {
                                new MessageBoxDelegate().doMessageBoxDelegateOk("操作员密码修改成功！", this.Form);
                            }
                            else
                            {
                                UIUtils.CheckAlert(true,"操作员密码修改失败，请重新尝试！");
                            }
                        });
                    }
                });
            }
            else
            {
                data["etypeid"] = key;
                this.Service.ModifyPassword(data, (bool result) =>
                {
                    if (result)
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk("操作员密码修改成功！", this.Form);
                    }
                    else
                    {
                        UIUtils.CheckAlert(true,"操作员密码修改失败，请重新尝试！");
                    }
                });
            }
        }

        /// <summary>
        /// <ModifyOperatorPasswordAction>
        /// </summary>
        public ModifyOperatorPasswordAction(ModifyOperatorPasswordForm form)
            : base(form)
        {
        }
        /// <summary>
        /// <ModifyOperatorPasswordAction>
        /// </summary>
        public ModifyOperatorPasswordAction()
        { }

        /// <summary>
        /// <ModifyOperatorPasswordAction>
        /// </summary>
        protected override ModifyOperatorPasswordForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyOperatorPasswordForm>("Service/ModifyOperatorPassword.gaml");
        }
    }
}
