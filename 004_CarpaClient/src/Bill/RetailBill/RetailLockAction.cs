/*
 * Locks the retail screen until the user's password is checked on the server. Initialize shows the
 * lock time from ServerContext and the user name, and DoClosing replaces a normal close with an
 * asynchronous password check.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailLockAction : PageAction<RetailLockForm, RetailLockServiceProxy>
    {
        /// <summary>
        /// Must be set before the form closes, because the password callback clears the input code
        /// on this action's form.
        /// </summary>
        public RetailBillAction retailBillAction { get; set; }
        public RetailLockAction(RetailLockForm form)
            : base(form)
        {
        }

        public RetailLockAction()
        {
        }
        protected override RetailLockForm CreateForm()
        {
            return GamlReader.LoadForm<RetailLockForm>("Bill/RetailBill/RetailLock.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            Form.LockTime.Label = "锁定时间：" + ServerContext["DateTimeString"].ToString();
            Form.UserName.Text = UserInfo.UserName;
        }
        internal void DoOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every close request is cancelled first, so the form closes only through
            // Form.Close(true) in the password callback.
            e.Cancel = true;
            // The password is trimmed and lower-cased before it is sent, so "  Abc " is checked as
            // "abc".
            string password = Form.PassWord.Text.Trim().ToLower();
            Service.CheckPassWord(password, bl =>
            {
                // The password box is cleared whatever the result, so a failed attempt has to be
                // typed again from empty.
                Form.PassWord.Text = string.Empty;
                UIUtils.CheckError(!bl, "密码错误");
                retailBillAction.Form.InputCode.Text = string.Empty;
                Form.Close(true);
            });
        }
        private void OnPasswordChecked(bool bl)
        {
            Form.PassWord.Text = string.Empty;
            UIUtils.CheckError(!bl, "密码错误");
            retailBillAction.Form.InputCode.Text = string.Empty;
            Form.Close(true);
        }
    }
}
