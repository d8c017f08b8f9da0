/*
 * Shows a login-record grid with two actions. doOrder opens a LoginRateOrderAction dialog with
 * desc preset to "1", and when that dialog confirms it copies the dialog's desc into this page's
 * parameters and reloads the grid's current page. doSelect runs an "employee" FilterTraveler over
 * the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Common
{
    /// <summary>
    /// 登录信息
    /// </summary>
    public class LoginRateAction : PageAction<LoginRateForm, LoginRateServiceProxy>
    {
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 排序查询
        /// </summary>
        public void doOrder(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LoginRateOrderAction));
            action.PageParams["desc"] = "1";
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {

                IHashObject record = action.Form.PageParams;
                // Only desc is carried back; any other keys the order dialog sets in its
                // parameters are ignored.
                PageParams["desc"] = record["desc"];
                

                // The whole PageParams is passed, so earlier page parameters are resent along with
                // the new desc.
                Form.grid.Pager.RefreshPage(PageParams);
            };
        }

        public void doSelect(object sender, System.EventArgs e) 
        {
            new FilterTraveler("employee").Filter(Form.grid);
        }

        #region 构造函数

        public LoginRateAction(LoginRateForm form)
            : base(form)
        {
        }

        public LoginRateAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override LoginRateForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LoginRateForm>("Common/LoginRate.gaml");
        }

        #endregion
    }
}
