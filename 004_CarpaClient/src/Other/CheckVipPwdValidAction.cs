/*
 * Checks a VIP card password before letting the caller continue. On confirm, the typed text is
 * upper-cased and sent to the service with the card id from the "SaveCardIDTemp" page parameter. A
 * true answer completes the form with DoOk. Otherwise an error box is shown; when it closes, the
 * password box is cleared and refocused for another try.
 */
using System;
using System.Windows;
using CarpaClient;
using CarpaServer.Other.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Other
{
    /// <summary>
    /// vip密码验证
    /// </summary>
    public class CheckVipPwdValidAction : PageAction<CheckVipPwdValidForm, CheckVipPwdValidServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 事件处理方法
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param> 
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // Upper-casing means entries that differ only in letter case send the same value to
            // the service.
            string logPassword = (this.Form.Password.Text).ToString().ToUpper();

            // The service answers asynchronously; the return after DoOk keeps the error box from
            // also appearing on success.
            this.Service.CheckVIPPassword(PageParams.GetValue<int>("SaveCardIDTemp"), logPassword, result =>
            {
                if (result)
                {
                    this.Form.DoOk();
                    return;
                }

                GraspMessageBox.Show("密码错误，请重新录入！", () =>
                {
                    this.Form.Password.Text = string.Empty;
                    this.Form.Password.Focus();
                });
            });
        }
        #endregion

        public CheckVipPwdValidAction(CheckVipPwdValidForm form)
            : base(form)
        {
        }
        public CheckVipPwdValidAction()
        { }

        protected override CheckVipPwdValidForm CreateForm()
        {
            return GamlReader.LoadForm<CheckVipPwdValidForm>("Other/CheckVipPwdValid.gaml");
        }
    }
}
