/*
 * Handles the online ordering platform registration prompt. Each hyperlink handler either opens a
 * modal page or navigates the browser to an address the service returns, and then closes this
 * prompt. The prompt itself keeps no state, so every handler works independently of the others.
 */
using System;

using Carpa.Net;

using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;

namespace CarpaClient.WebShop
{
	/// <summary>
	/// 在线订货平台注册事件处理
	/// </summary>
	public class DztRegFormAction:PageAction<DztRegFormForm, CarpaServer.WebShop.Proxy.DztRegFormServiceProxy>
	{
		#region Fields
		#endregion

		#region Constructors
		/// <summary>
		/// 构造子初始化在线订货平台注册事件实例
		/// </summary>
		public DztRegFormAction(DztRegFormForm form) : base (form)
		{
		}

		public DztRegFormAction()
		{
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// 初始化在线订货平台注册事件处理
		/// </summary>
		public override void	Initialize()
		{
			base.Initialize();
		}
		#endregion

		#region Private Methods

		#endregion

		#region Protected Methods
		/// <summary>
		/// 创建在线订货平台注册窗体
		/// </summary>
		/// <returns>返回已经创建的在线订货平台注册窗体对象</returns>
		protected override DztRegFormForm CreateForm()
		{
			return GamlReader.LoadForm<DztRegFormForm>("WebShop/DztRegForm.gaml");
		}
		#endregion

        #region Internal Methods
        /// <summary>
        /// “立即注册”Hyperlink的超链接事件。
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="args">事件参数</param>
        internal void RegClick(object sender, EventArgs args)
        {
            // The registration page is opened modally and this prompt is closed right after the
            // ExecuteModal call.
            PageAction action = new RegisterDztAction();
            action.ExecuteModal();
            Form.Close();
        }

        /// <summary>
        /// “申请绑定”Hyperlink的超链接事件。
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="args">事件参数</param>
        internal void BdClick(object sender, EventArgs args)
        {
            PageAction action = new ApplyAppFromWebShopAction();
            // The binding page receives tag = 1 as its only parameter.
            action.PageParams["tag"] = 1;
            action.ExecuteModal();
            Form.Close();
        }

        /// <summary>
        /// “立即支付”Hyperlink的超链接事件。
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="args">事件参数</param>
        internal void PayClick(object sender, EventArgs args)
        {
            // The browser navigates to the address the service returns for 387, and the prompt
            // then closes.
            BrowserUtils.Navigate(Service.GetDZTUrl(387));
            Form.Close();
        }

        /// <summary>
        /// “设置登录密码”Hyperlink的超链接事件。
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="args">事件参数</param>
        internal void SetPasswordClick(object sender, EventArgs args)
        {
            // This works like PayClick, but with the address the service returns for 450.
            BrowserUtils.Navigate(Service.GetDZTUrl(450));
            Form.Close();
        }
        #endregion
	}
}
