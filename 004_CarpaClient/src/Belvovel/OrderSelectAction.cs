/*
 * Handles a merchant selection dialog. Confirm requires a merchant name, then asks the service for
 * a login address for that name. In the callback an empty address leads to the message asking to
 * bind first. Any other address is opened with BrowserUtils.Navigate, followed by Form.DoOk.
 * OnLoginUrlLoaded holds the same logic as a named method.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaServer.Belvovel;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 优贝接口选择窗体执行器类
    /// </summary>
    public class OrderSelectAction : PageAction<OrderSelectForm, OrderSelectServiceProxy>
    {
        #region 初始化

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region 事件

        internal void doConfirm(object sender, EventArgs e)
        {
            // CheckError is given the empty-name condition before any service request is made.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Merchant.Text), "请先选择供货商！");
            // The address arrives through the delegate, so navigation and DoOk happen only after
            // the service replies.
            Service.GetLoginUrl(Form.Merchant.Text, delegate(string url)
                {
                    // A null or empty address is treated the same way, as not yet bound.
                    if (string.IsNullOrEmpty(url))
                    {
                        UIUtils.CheckError(true, "请先绑定！");
                    }
                    else
                    {
                        BrowserUtils.Navigate(url);
                        Form.DoOk();
                    }
                }
                );
        }
        #endregion

        #region 构造方法

        /// <summary>
        /// 优贝接口选择窗体执行器构造
        /// </summary>
        /// <param name="form">优贝接口选择窗体</param>
        public OrderSelectAction(OrderSelectForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 优贝接口选择窗体执行器构造
        /// </summary>
        public OrderSelectAction()
            : base()
        {
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>窗体</returns>
        protected override OrderSelectForm CreateForm()
        {
            return GamlReader.LoadForm<OrderSelectForm>(@"Belvovel/OrderSelect.gaml");
        }
        #endregion

        /// <summary>
        /// 登录地址获取后处理
        /// </summary>
        /// <param name="url">登录地址</param>
        private void OnLoginUrlLoaded(string url)
        {
            // This repeats the inline callback in doConfirm: an empty address gives the bind
            // message.
            if (string.IsNullOrEmpty(url))
            {
                UIUtils.CheckError(true, "请先绑定！");
            }
            else
            {
                // Navigation happens before DoOk, in the same order as the inline callback.
                BrowserUtils.Navigate(url);
                Form.DoOk();
            }
        }
    }
}
