/*
 * Small information dialog about financing services. Its exit button cancels the form. Its confirm
 * button runs script in the hosting browser page to open an external page in a new window, and the
 * dialog stays open after that.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Logistics.Proxy;
using CarpaServer.Other.Proxy;
using System.Windows.Browser;
namespace CarpaClient.Other
{
    /// <summary>
    /// 关于金融服务
    /// </summary>
    public class AboutFinancingServicesAction: PageAction<AboutFinancingServicesForm, AboutFinancingServicesServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doExit(object sender, EventArgs e)
        {
            // Exit leaves through the form's cancel path; nothing is opened or saved.
            Form.DoCancel();
        }
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOK(object sender, EventArgs e)
        {
            // window.open with the _blank target opens the page in a new browser window, and this
            // dialog is not closed afterwards.
            HtmlPage.Window.Eval("window.open('http://www.finance-portal.example?type=fx','_blank')");
        }

        public AboutFinancingServicesAction(AboutFinancingServicesForm form)
            : base(form)
        {
        }

        public AboutFinancingServicesAction()
        {
        }

        protected override AboutFinancingServicesForm CreateForm()
        {
            return GamlReader.LoadForm<AboutFinancingServicesForm>("Other/AboutFinancingServices.gaml");
        }
    }
}
