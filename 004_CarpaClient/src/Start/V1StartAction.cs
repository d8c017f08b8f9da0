/*
 * Builds the start page: it hides main menu tabs according to system flags and the user code,
 * activates the first visible main tab, and hides labels for features the system settings turn
 * off. A StartApp instance shares the form, its navigation panel and this action, and tab events
 * are handed on to it. The Service region forwards authority checks, event logging and menu plug
 * lookups to the server proxy, so StartApp can reach the server through this action as its
 * IStartService.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Net;
using System.Windows;
using CarpaClient;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Start.Proxy;
using Carpa.Collections;

namespace CarpaClient.Start
{
    public class V1StartAction : PageAction<V1StartForm, V1StartServiceProxy>, IStartService
    {
        private StartApp _app;
        private bool ifInvoction = false;
        public override void Initialize()
        {
            base.Initialize();
            // StartApp receives this action as its Service, so calls it makes through
            // IStartService land on the forwarding methods in the Service region below.
            this._app = new StartApp() { pcNav = Form.pcNav, form = base.Form, Service = this };
            // The server context must hold a boolean under this key or the unboxing cast throws;
            // the value later decides whether doShowPage passes page display on to StartApp.
            ifInvoction = (bool)ServerContext["ifinvoction"];

            //处理其他账套的权限菜单显示
            ChangeLimitByIfAasset();
            //处理销售是否使用权限
            Form.limit_menu_sale.IsVisible = Form.limit_menu_sale.IsVisible && SysData.LIMIT_MENU_SALE;
            //处理采购是否使用权限
            Form.limit_menu_buy.IsVisible = Form.limit_menu_buy.IsVisible && SysData.LIMIT_MENU_BUY;
            //处理库存是否使用权限
            Form.limit_menu_stock.IsVisible = Form.limit_menu_stock.IsVisible && SysData.LIMIT_MENU_STOCK;
            // The lend menu is gated by the stock flag, the same flag as the stock menu.
            Form.limit_menu_lend.IsVisible = Form.limit_menu_lend.IsVisible && SysData.LIMIT_MENU_STOCK;
            //处理CRP是否使用权限
            Form.limit_menu_come.IsVisible = Form.limit_menu_come.IsVisible && SysData.LIMIT_MENU_COME;
            //处理高级财务是否使用权限
            Form.limit_menu_finance.IsVisible = Form.limit_menu_finance.IsVisible && SysData.LIMIT_MENU_FINANCE;
            //处理个性化
            Form.LIMIT_BILL_CUSTOMSETTINGS.IsVisible = UserInfo.UserCode == "admin";
            //处理个性化
            Form.LIMIT_BILL_CUSTOMSETTINGS2.IsVisible = UserInfo.UserCode == "admin";

            //显示 第一个显示的标签
            string[] mainBtn = { "limit_menu_sale", "limit_menu_buy", "limit_menu_stock", "limit_menu_lend", "limit_menu_come", "limit_menu_finance" };
            // Checks the tab names in array order and activates only the first visible one; for
            // example, with sale hidden by its flag and buy visible, buy is activated and shown
            // through StartApp. If none is visible, no tab is activated.
            foreach (string str in mainBtn)
            {
                NavButton button = this.Form.FindControl(str) as NavButton;
                if (button.IsVisible)
                {
                    button.IsActive = true;
                    this._app.DoActiveTab(button, null);
                    break;
                }
            }

            //处理A6无权限的内容隐藏，用类名无法隐藏
            HideLabel();
        }

        private void HideLabel() 
        {
            // These two entries stay visible only when Costing is zero, while the storage entries
            // below follow IsPhysicalsStock.
            Form.LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL.IsVisible = SysData.Costing == 0;
            Form.LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL2.IsVisible = SysData.Costing == 0;
            Form.LIMIT_STORAGE_STOCKINBILL_VCHTYPE.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_STOCKOUTBILL_VCHTYPE.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_ALLOTBILL_VCHTYPE.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_BALANCE.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_STOCKINBILL_VCHTYPE2.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_STOCKOUTBILL_VCHTYPE2.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_ALLOTBILL_VCHTYPE2.IsVisible = SysData.IsPhysicalsStock;
            Form.LIMIT_STORAGE_BALANCE2.IsVisible = SysData.IsPhysicalsStock;
            
        }

        /// <summary>
        ///非银企账套处理 
        /// </summary>
        private void ChangeLimitByIfAasset()
        {
            if (SysData.Assets == "0")
            {
            }
        }

        //页签生成之前自动调用
        public void DoActiveTab(object sender, System.EventArgs e)
        {
            this._app.DoActiveTab(sender, e);
        }
        //页签生成之后自动调用
        public void doShowPage(object sender, System.EventArgs e)
        {
            // When the context flag read in Initialize is false, page display is not handed to
            // StartApp.
            if (!ifInvoction) 
                return;
            this._app.DoShowPage(sender, e);
        }

        #region Service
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
        public V1StartAction(V1StartForm form) : base(form) { }

        public V1StartAction() { }
        protected override V1StartForm CreateForm()
        {
            return GamlReader.LoadForm<V1StartForm>("Start/V1Start.gaml");
        }
    }
}
