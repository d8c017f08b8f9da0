/*
 * Edits or adds one balance-type record. Initialize takes a copy of the form's data once the form
 * has loaded and registers Ctrl+S. Ctrl+S clicks OK, which runs Submit. Submit checks that code
 * and name are not empty and marks the data as an add or a modify from btid. It then saves through
 * the service, and data_Sucess either confirms a modify or resets the form from the load-time copy
 * for the next entry.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Galbenia.Windows.Common.Internal;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action for the balance-type edit form and its service proxy.
    /// </summary>
    public class BalanceTypeEditAction : PageAction<BalanceTypeEditForm, BalanceTypeEditServiceProxy>
    {
        #region CtrlS键相关
        //使用在wpf下的全局
        private bool isShortcut = false;

        #endregion

        //旧数据
        IHashObject oldData;

        public BalanceTypeEditAction(BalanceTypeEditForm form)
            : base(form)
        {
        }

        public BalanceTypeEditAction()
        {
        }

        protected override BalanceTypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceTypeEditForm>("Base/BalanceTypeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            /*
             * clone旧的数据
             */
            this.Form.Loaded += delegate(object sender, EventArgs e)
                {
                    // Cloned inside Loaded, not in Initialize, so the snapshot holds the data the
                    // form actually shows. data_Sucess relies on this being set before any save
                    // completes.
                    oldData = Form.DataSource.Clone();
                };

            /*快捷键相关*/
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);

        }

        #region Ctrl+S键方法
        /// <summary>
        /// 快捷键Ctrl+S
        /// </summary>
        public void DoCtrlS()
        {
            // Ctrl+S does nothing while OK is disabled, for example after ReadOnly.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                // The click is queued on the dispatcher instead of run inside the hotkey call, so
                // Submit runs later on the UI thread.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }
        #endregion


        #region 方法区
        public void Submit(object sender, EventArgs e)
        {
            if (isShortcut == true)
            {
                return;
            }
            else
            {
                UIUtils.CheckError(string.IsNullOrEmpty(Form.usercode.Text), "代码不能为空");
                UIUtils.CheckError(string.IsNullOrEmpty(Form.fullname.Text), "名称不能为空");
                // Lets the service disable the form during the save call.
                this.Service.AutoDisableOwningForm = true;
                // Gathers the entered field values into one object that is sent to the service.
                IHashObject data = Form.SaveData(false, true);
                // An empty or null btid means a new record (type 1). Any other value means an
                // update (type 2), and data_Sucess branches on this value.
                if (Form.btid.Value == null || Form.btid.Value.ToString() == "")
                    data["type"] = 1;
                else
                    data["type"] = 2;
                // The callback ignores the returned bool and passes the submitted data to
                // data_Sucess.
                this.Service.Save(data, delegate(bool result)
                {
                    data_Sucess(data);
                });

            }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoad(object sender, EventArgs e)
        {
            IHashObject pageParams = Form.PageParams;
            // The form becomes read-only only when the user lacks edit permission and a non-empty
            // btid was passed. New records stay editable.
            if(!Limit.LIMIT_BALANCETYPE_BASE_EDIT && pageParams.Keys.Count > 0 && pageParams.ContainsKey("btid") && pageParams["btid"].ToString() != "")//表示修改操作
            {
                ReadOnly();//设置为只读
            }
        }

        /// <summary>
        /// 设置为只读
        /// </summary>
        public void ReadOnly()
        {
            Form.usercode.IsReadOnly = true;
            Form.fullname.IsReadOnly = true;
            Form.btnOk.IsEnabled = false;
        }

        /// <summary>
        /// 添加之后，要清空的操作
        /// </summary>
        public void Clear()
        {
            Form.fullname.Text = "";
            Form.atypeid.Text = "";
        }
        #region 回调区
        private void data_Sucess(IHashObject data)
        {
            // Type "2" gets the modify message. Every other value is an add, which resets the form
            // afterwards.
            if (((IHashObject)data)["type"].ToString() == "2")
                new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
            else
                MessageBox.Show("信息添加成功!", delegate
                {
                    // Unless the form was opened as a copy, the new entry clears its name and
                    // atypeid fields. In copy mode the fields are kept and focus moves to the code
                    // box.
                    if (Form.edittype.Value == null || Form.edittype.Value.ToString() != "copy")
                    {
                        IHashObject newData = oldData.Clone();
                        // The next code comes from BaseUtilsClient.AutoNumber applied to the code
                        // just saved.
                        newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        Form.DataSource = newData;
                        Clear();
                    }
                    else
                    {
                        IHashObject newData = oldData.Clone();
                        newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                        Form.DataSource = newData;
                        Form.usercode.Focus();
                    }
                });
        }
        #endregion

        private void hmo(object sender, EventArgs e)
        {
            this.oldData = Form.DataSource.Clone();
        }

        private void hmp()
        {
            this.Form.btnOk.DoClick();
        }
        #endregion
    }
}
