/*
 * Edits one bank record with code, name, address, phone, contact and comment fields. The page
 * becomes read-only when the record's isuse is 1 at Initialize or when PageParams type is 4 at
 * load, and Ctrl+S presses the OK button only while it is enabled. doOk saves through
 * Service.Save; after an add the fields are cleared for the next entry, while type 3 shows a
 * modification message instead.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class Te_BankEditAction : PageAction<Te_BankEditForm, Te_BankEditServiceProxy>
    {
        #region "快捷键"
        private bool isShortcut = false;
        #endregion
        public override void Initialize()
        {
            base.Initialize();
            // Reads isuse from the bound record; doLoaded separately checks isuse in PageParams
            // and in that case locks only code and name.
            IHashObject data = Form.DataSource as IHashObject;
            if (data.GetValue<int>("isuse") == 1)
            {
                PageReadOnly();
            }
            //注册快捷键
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
        }

        #region "快捷键"
        private void PageReadOnly()
        {
            Form.userCode.IsReadOnly = true;
            Form.fullName.IsReadOnly = true;
            Form.Address.IsReadOnly = true;
            Form.PhoneNum.IsReadOnly = true;
            Form.ContactMan.IsReadOnly = true;
            Form.comment.IsReadOnly = true;
            // Disabling OK also keeps DoCtrlS from saving.
            Form.btnOk.IsEnabled = false;
        }
        /// <summary>
        /// 绑定快捷键
        /// </summary>
        private void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                // The click is queued through the dispatcher instead of running inside the hot-key
                // handler.
                Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
            }

        }
        #endregion
        #region binding

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            Service.Save(data, result =>
            {
                // Only a result of 1 counts as saved; any other value shows nothing.
                if (result == 1)
                {
                    if (data.GetValue<int>("type") == 3)
                        new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    else
                        MessageBox.Show("信息添加成功!", () =>
                        {
                            // The code box gets BaseUtilsClient.AutoNumber of the saved code, and
                            // the other fields are emptied.
                            Form.userCode.Text = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.fullName.Text = string.Empty;
                            Form.Address.Text = string.Empty;
                            Form.PhoneNum.Value = string.Empty;
                            Form.ContactMan.Text = string.Empty;
                            Form.comment.Text = string.Empty;
                        });
                }
            });
        }
        #endregion


        #region Constructors

        public Te_BankEditAction(Te_BankEditForm form)
            : base(form)
        {
        }

        public Te_BankEditAction()
        {
        }

        #endregion

        protected override Te_BankEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Te_BankEditForm>("Base/Te_BankEdit.gaml");
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            if (PageParams.GetValue<int>("isuse") == 1)
            {
                Form.userCode.IsReadOnly = true;
                Form.fullName.IsReadOnly = true;
            }
            if (PageParams.GetValue<Int32>("type") == 4)
            {
                PageReadOnly();
            }
        }
    }
}
