/*
 * Drives the start page's navigation menu. Initialize must run first: it builds a StartApp helper
 * holding the nav container, the form and this action as its service. It then reads an invocation
 * flag from the server context and relabels three bill entries for fixed assets when that setting
 * is on. Next it hides menu buttons whose permission is missing and activates the first button
 * still visible. Event handlers forward to the helper, and the IStartService members forward to
 * the service proxy, so the helper reaches the server through this action.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaServer.Start.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Utils;
using System.Windows;

namespace CarpaClient.Start
{
    public class A8StartAction : Galbenia.Windows.Controls.PageAction<A8StartForm, A8StartServiceProxy>, IStartService
    {
        StartApp _app;
        bool ifInvoction;
        
        public override void Initialize()
        {
            base.Initialize();           
            _app = new StartApp { 
                pcNav = Form.pcNav,
                form = Form,
                Service =this
            };
            // Read once here; later it alone decides whether doShowPage opens anything.
            ifInvoction = (bool)ServerContext["ifinvoction"];

            ChangeLimitByIfAasset();

            //如果没有权限就禁止权限菜单显示。
            Form.limit_menu_sale.IsVisible = Form.limit_menu_sale.IsVisible && SysData.LIMIT_MENU_SALE;
            // Each button stays visible only if the layout already showed it and the matching
            // permission flag is set.
            Form.limit_menu_buy.IsVisible = Form.limit_menu_buy.IsVisible && SysData.LIMIT_MENU_BUY;
            Form.limit_menu_stock.IsVisible = Form.limit_menu_stock.IsVisible && SysData.LIMIT_MENU_STOCK;
            Form.limit_menu_lend.IsVisible = Form.limit_menu_lend.IsVisible && SysData.LIMIT_MENU_STOCK;
            Form.limit_menu_repair.IsVisible = Form.limit_menu_repair.IsVisible && SysData.LIMIT_MENU_REPAIR;
            Form.limit_menu_come.IsVisible = Form.limit_menu_come.IsVisible && SysData.LIMIT_MENU_COME;
            Form.limit_menu_finance.IsVisible = Form.limit_menu_finance.IsVisible && SysData.LIMIT_MENU_FINANCE;
            Form.limit_menu_ac.IsVisible = Form.limit_menu_ac.IsVisible && SysData.LIMIT_MENU_AC;

            // Array order sets which tab opens by default. "limit_menu_sys" is not
            // permission-filtered above, so it serves as the fallback when every earlier button is
            // hidden.
            string[] limitNames = new string[] { "limit_menu_sale", "limit_menu_buy",  "limit_menu_stock", "limit_menu_lend", "limit_menu_repair", "limit_menu_come",  "limit_menu_finance", "limit_menu_ac","limit_menu_sys"};
            NavButton defaultNav;
            for (int i = 0; i < limitNames.Length; i++)
            {
                defaultNav = Form.FindControl(limitNames[i]) as NavButton;
                if (defaultNav.IsVisible)
                {
                    defaultNav.IsActive = true;
                    _app.DoActiveTab(defaultNav, null);
                    // Stops at the first visible button; if none is visible, no tab is activated.
                    return;
                }
            }
        }
        /// <summary>
        /// 固定资产菜单
        /// </summary>
        private void ChangeLimitByIfAasset()
        {
            // Only the value "0" keeps the default labels; any other value switches to the
            // fixed-asset wording.
            if (SysData.Assets == "0")
                return;
            Form.addbill.Text = "固定资产增加单";
            // The Tag carries the permission key checked for this entry, so it changes along with
            // the label.
            Form.addbill.Tag = "LIMIT_FIXED_ADDBILL";
            Form.pushbill.Text = "固定资产减少单";
            Form.pushbill.Tag = "LIMIT_FIXED_REDUCEBILL";
            Form.depbill.Text = "固定资产折旧";
            Form.depbill.Tag = "LIMIT_FIXED_DEPRECIATIONBILL";
        }
        public void DoActiveTab(object sender, EventArgs e)
        {
            _app.DoActiveTab(sender, e);
        }
        public void doShowPage(object sender, EventArgs e)
        {
            // Page requests are dropped while the invocation flag read in Initialize is false.
            if (!ifInvoction) return;
            _app.DoShowPage(sender, e);
        }
        #region IStartService 成员
        public void HasAuthority(string limName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The proxy call returns its result through onSuccess rather than directly.
            Service.HasAuthority(limName, onSuccess);
        }
        public void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess)
        {
            Service.AddEventLog(eventId, onSuccess );
        }
        public IHashObject GetMenuPlugInfo()
        {
            return Service.GetMenuPlugInfo();
        }
        #endregion

        internal void doFormLoaded(object sender, EventArgs e)
        {
        }
        public A8StartAction(A8StartForm form)
            : base(form)
        {
        }
        public A8StartAction()
            : base()
        {
        }

        protected override A8StartForm CreateForm()
        {
            //打开gaml.xml文件
            return GamlReader.LoadForm<A8StartForm>("Start/A8Start.gaml");
        }
    }
}
