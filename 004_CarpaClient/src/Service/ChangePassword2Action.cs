/*
 * Backs a password-change dialog that reads typeid and password from the form. It rejects a
 * password longer than 20 characters, then calls UpdatePassword asynchronously. When the service
 * replies true, it shows a success message and closes the dialog through DoOk.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using Carpa.Net;


namespace CarpaClient.Service
{
    /// <summary>
    /// ChangePassword2Action
    /// </summary>
    public class ChangePassword2Action : PageAction<ChangePassword2Form, ChangePassword2ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 事件处理

        internal void doOk(object sender, EventArgs e)
        {
            var data = this.Form.SaveData();
            // The length check is made before the service is called.
            UIUtils.CheckError(data.GetValue<string>("password").Length > 20, "密码长度不能超过20");
            // The callback runs when the server answers. A false result leaves the dialog open,
            // and this code shows no message for it.
            this.Service.UpdatePassword(data.GetValue<string>("typeid"),
                                        data.GetValue<string>("password"), re =>
                                        {
                                            if (re)
                                            {
                                                UIUtils.CheckAlert(true, "修改成功");
                                                this.Form.DoOk();
                                            }
                                        });
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 保留给界面设计器的构造函数
        /// </summary>
        public ChangePassword2Action(ChangePassword2Form form)
            : base(form)
        {
        }
        public ChangePassword2Action()
        {
        }
        #endregion

        #region 创建界面
        protected override ChangePassword2Form CreateForm()
        {
            return GamlReader.LoadForm<ChangePassword2Form>("Service/ChangePassword2.gaml");
        }
        #endregion


        #region Service回调

        /// <summary>
        /// Performs the same steps as the lambda passed in doOk.
        /// </summary>
        private void ServiceCallBack(bool re)
        {
            if (re)
            {
                UIUtils.CheckAlert(true, "修改成功");
                this.Form.DoOk();
            }
        }

        #endregion
    }
}
