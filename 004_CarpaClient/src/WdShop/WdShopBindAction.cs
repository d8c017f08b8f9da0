/*
 * Binds a shop account to the system through the service. Login sends all form data to
 * AccountBinding and shows the message returned by the server. Relogin empties the account and
 * password boxes and asks the server to clear the stored account details.
 */
using System;


using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.WdShop.Proxy;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


namespace CarpaClient.WdShop
{
    /// <summary>
    /// 绑定微店账户 
    /// </summary>
    public  class WdShopBindAction: PageAction<WdShopBindForm, WdShopBindServiceProxy>
    {
        /// <summary>
        /// 初始化方法。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /*
         * 备注：登陆。
         * */
        /// <summary>
        /// 登陆处理方法
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void login(object sender, System.EventArgs e)
        {

            //获取输入数据登陆微店
            ProductRegister();    



        }

        /// <summary>
        ///重新登录
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        internal void relogin(object sender, System.EventArgs e)
        {
            //将账户信息清空

            (this.Form.FindControl("wdacconunt") as TextEdit).Text = string.Empty;
            (this.Form.FindControl("pass") as PasswordEdit).Text = string.Empty;
            //账户密码信息在服务器上清空
            Service.ClearAccountInfo();
        }
        /// <summary>
        /// 账户绑定方法
        /// </summary>
        void ProductRegister()
        {
            // The whole form, account and password included, is sent for binding, and the reply's
            // message is shown to the user.
            Service.AccountBinding(Form.SaveData(), delegate(IHashObject result)
            {

                MessageBox.Show(result.GetValue<string>("message"));


            });
        }

        public WdShopBindAction(WdShopBindForm form)
            : base(form) { }
        public WdShopBindAction() { }
        /// <summary>
        /// 载入表单。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override WdShopBindForm CreateForm()
        {
            // Loads the page layout from its GAML definition.
            return GamlReader.LoadForm<WdShopBindForm>("WdShop/WdShopBind.gaml");
        }



    }
}
