/*
 * Edits one item, checking that code and name are not empty and stamping the type and creator
 * before the service saves it. Ctrl+S is routed to the OK button. A copy of the form data, taken
 * when the form loads, is later used to reset the form for the next entry after a successful add.
 * The reset either reloads that copy with the next code or clears three text boxes, depending on
 * the copy's tid.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using System.Windows;
using Carpa.Net;
using System.Windows.Threading;

namespace CarpaClient.Base
{
    public class AssistCheckItemsDetailEditAction : PageAction<AssistCheckItemsDetailEditForm, AssistCheckItemsDetailEditServiceProxy>
    {
        /// <summary>
        /// Copy of the form's data source as it stood when the form loaded. It stays null until
        /// Loaded fires.
        /// </summary>
        private IHashObject oldData;
        #region 注册ctrls+s保存
        public override void Initialize()
        {
            base.Initialize();
            //ctrls+s保存
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);

            Form.Loaded += delegate
            {
                oldData = Form.DataSource.Clone();
            };
        }

        private void DoCtrlS()
        {
            // The shortcut only acts while OK is enabled, so it cannot save when the button would
            // not.
            if (this.Form.btnOK.IsEnabled)
            {

                // The click is queued on the dispatcher and is not run inside the hotkey callback.
                this.Form.Dispatcher.BeginInvoke(delegate
                {
                    this.Form.btnOK.DoClick();
                });
            }
        }
        #endregion

        internal void doSave(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            // CheckError stops the save and shows its message when its condition is true.
            UIUtils.CheckError(data.GetValue<string>("usercode") == "" , "编号不能为空！");
            UIUtils.CheckError(data.GetValue<string>("fullname") == "", "名称不能为空！");      

            // A tid page parameter of 4 stores type 2, and any other value stores type 1. The same
            // test later picks the message.
            data["type"] = PageParams.GetValue<int>("tid") == 4 ? 2 : 1;
            data["createdby"] = UserInfo.UserID;
            this.Service.DoSave(data, delegate(bool result)
            {
                if (result)
                {
                    if (PageParams.GetValue<int>("tid") == 4)
                        new ShowAlertMessage(1, "1", "信息修改成功!").doShowMessageDelegateOkCancel(1, Form);
                    else
                        Galbenia.Windows.Common.MessageBox.Show("信息新增成功！", delegate()
                        {
                            // This reads tid from the load-time copy, not from PageParams. For 2,
                            // the whole data source is replaced with a fresh copy holding the next
                            // code. Otherwise only code, name and comment change, and other fields
                            // keep the values just saved.
                            if (oldData.GetValue<int>("tid") == 2)
                            {
                                IHashObject data1 = oldData.Clone();
                                // AutoNumber derives the next code from the one just saved.
                                data1["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                this.Form.DataSource = data1;
                                Form.UserCode.Focus();
                            }
                            else
                            {
                                Form.UserCode.Text = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                Form.FullName.Text = "";
                                Form.Comment.Text = "";
                            }
                        });
                }
                else
                    Galbenia.Windows.Common.MessageBox.Show("保存失败！");
            });
        }

        public AssistCheckItemsDetailEditAction(AssistCheckItemsDetailEditForm form) : base(form) { }
        public AssistCheckItemsDetailEditAction() { }
        protected override AssistCheckItemsDetailEditForm CreateForm()
        {
            return GamlReader.LoadForm<AssistCheckItemsDetailEditForm>("Base/AssistCheckItemsDetailEdit.gaml");
    
        }
    }
}
