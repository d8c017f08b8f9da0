/*
 * Builds the main start page and hands tab and page activation to a StartApp helper. The helper
 * shares the navigation control and form, and gets this action back as its IStartService so it can
 * reach the server proxy. Initialize reads the invocation flag and relabels the three bill buttons
 * when assets are enabled. It then hides each menu tab the user lacks rights to and activates the
 * first tab still visible, in a fixed order.
 */
using CarpaClient;
using System;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Start;
using SelneFen.Common;
using Galbenia.Windows;
using Galbenia.Web;
using Carpa.Net;
using Carpa.Collections;
using System.Json;
using CarpaServer;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using CarpaClient.Start;

namespace SelneFen.Start
{
    /// <summary>
    /// 描 述：V3主界面 来源 V3Start.gaml
    /// </summary>
    public class V3StartAction : PageAction<V3StartForm, CarpaServer.Start.Proxy.V3StartServiceProxy>, IStartService
    {
        /// <summary>
        /// Created once in Initialize; every tab and page activation in this class goes through it,
        /// so those handlers rely on Initialize having run first.
        /// </summary>
        private StartApp _app;

        /// <summary>
        /// Read from the server context in Initialize; while false, doShowPage ignores every
        /// request.
        /// </summary>
        private bool ifInvoction = false;

        public V3StartAction(V3StartForm form)
            : base(form)
        {
        }

        public V3StartAction()
        {
        }

        protected override V3StartForm CreateForm()
        {
            return GamlReader.LoadForm<V3StartForm>("Start/V3Start.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            _app = new StartApp() { pcNav = Form.pcNav, form = this.Form, Service = this };
            // An unboxing cast, so the "ifinvoction" entry must hold a boxed bool, or an
            // InvalidCastException is thrown.
            ifInvoction = (bool)ServerContext["ifinvoction"];
            this.ChangeLimitByIfAasset();
            //控制进入主界面时显示的Tab
            Form.limit_menu_sale.IsVisible = Form.limit_menu_sale.IsVisible && SysData.LIMIT_MENU_SALE;
            Form.limit_menu_buy.IsVisible = Form.limit_menu_buy.IsVisible && SysData.LIMIT_MENU_BUY;
            Form.limit_menu_stock.IsVisible = Form.limit_menu_stock.IsVisible && SysData.LIMIT_MENU_STOCK;
            Form.limit_menu_lend.IsVisible = Form.limit_menu_lend.IsVisible && SysData.LIMIT_MENU_STOCK;
            Form.limit_menu_repair.IsVisible = Form.limit_menu_repair.IsVisible && SysData.LIMIT_MENU_REPAIR;
            Form.limit_menu_come.IsVisible = Form.limit_menu_come.IsVisible && SysData.LIMIT_MENU_COME;
            Form.limit_menu_finance.IsVisible = Form.limit_menu_finance.IsVisible && SysData.LIMIT_MENU_FINANCE;
            Form.limit_menu_ac.IsVisible = Form.limit_menu_ac.IsVisible && SysData.LIMIT_MENU_AC;

            // 按顺序 销售｜进货｜库存｜借调｜工单｜收发货｜往来管理｜财务｜报表这个顺序 根据权限激活默认显示的岗位
            string[] tabItems = new string[] { "limit_menu_sale", "limit_menu_buy", "limit_menu_stock", "limit_menu_lend", "limit_menu_repair", "limit_menu_come", "limit_menu_finance", "limit_menu_ac", "limit_menu_sys" };
            // The first visible tab wins. For example, if sale is hidden and buy is visible, buy
            // is activated and the loop stops. If no tab is visible, none is activated.
            for (int i = 0; i < tabItems.Length; i++)
            {
                NavButton nav = Form.FindControl(tabItems[i]) as NavButton;
                if (nav.IsVisible)
                {
                    nav.IsActive = true;
                    _app.DoActiveTab(nav, null);
                    break;
                }
            }
        }

        private void ChangeLimitByIfAasset()
        {
            // Any Assets value other than "0" switches the three bill buttons to their fixed-asset
            // text and permission tags.
            if (SysData.Assets == "0") return;

            Form.addbill.Text = "固定资产增加单";
            Form.addbill.Tag = "LIMIT_FIXED_ADDBILL";
            Form.pushbill.Text = "固定资产减少单";
            Form.pushbill.Tag = "LIMIT_FIXED_REDUCEBILL";
            Form.depbill.Text = "固定资产折旧";
            Form.depbill.Tag = "LIMIT_FIXED_DEPRECIATIONBILL";

        }
        #region 初始化首页动作
        /// <summary>
        /// 激活岗位视图的Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoActiveTab(object sender, EventArgs e)
        {
            _app.DoActiveTab(sender, e);
        }

        /// <summary>
        /// 激活任务视图的Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowPage(object sender, EventArgs e)
        {
            // Returns at once unless the server context set the invocation flag.
            if (!ifInvoction) return;
            _app.DoShowPage(sender, e);
        }
        #endregion



        #region 异步方法
        /// <summary>
        /// This and the two methods below pass straight through to the service proxy; they meet the
        /// IStartService contract StartApp calls through.
        /// </summary>
        public void HasAuthority(string limName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.HasAuthority(limName, onSuccess);
        }

        public void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess)
        {
            Service.AddEventLog(eventId, onSuccess);
        }

        public IHashObject GetMenuPlugInfo()
        {
            return Service.GetMenuPlugInfo();
        }

        #endregion
    }

}
