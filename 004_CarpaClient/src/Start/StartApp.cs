/*
 * Handles clicks in the main navigation. DoActiveTab switches the navigation tab from the clicked
 * button's Tag. DoShowPage takes a menu key from the clicked element's Tag, remaps it through the
 * plug-menu table, checks local permission and system-feature switches, and then asks the service
 * for authority asynchronously. When authority is granted, MenuExecute builds the page by name and
 * queues an event-log call. Service must be assigned before PlugMenu is first read, and form must
 * be assigned before a menu runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.CreateMenu;

namespace CarpaClient.Start
{
    public class StartApp
    {
        /// <summary>
        /// Lazily loaded cache of menu-key remappings. If the service returns null, the next read
        /// queries it again.
        /// </summary>
        IHashObject _plugmenu = null;
        public IHashObject PlugMenu
        {
            get
            {
                if (_plugmenu == null)
                    _plugmenu = Service.GetMenuPlugInfo();
                return _plugmenu;
            }
        }
        public StartApp() { }

        #region 属性定义
        PageControl _pcNav;
        public PageControl pcNav
        {
            get { return _pcNav; }
            set { _pcNav = value; }
        }

        Form _form;
        public Form form
        {
            get { return _form; }
            set { _form = value; }
        }


        IStartService _service;
        public IStartService Service
        {
            get { return _service; }
            set { _service = value; }
        }
        #endregion

        #region 方法定义
        /// <summary>
        /// The button's Tag holds the tab index as any value Convert.ToInt32 accepts. A null Tag
        /// converts to 0, which selects the first tab.
        /// </summary>
        public void DoActiveTab(object sender, EventArgs e)
        {
            int index = Convert.ToInt32((sender as NavButton).Tag);
            pcNav.SelectedTabIndex = index;
        }

       /// <summary>
       /// 指定的菜单，都显示设计的窗体。否则都显示表。
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        public void DoShowPage(object sender, EventArgs e)
        {
            // The Tag text is the menu key. After remapping, every check below and the page class
            // name use the mapped value, not the raw Tag.
            string limName = (sender as FrameworkElement).Tag.ToString();
            if (PlugMenu.ContainsKey(limName)) limName = PlugMenu.GetValue<string>(limName);

            // && binds tighter than ||, so this fails for either the auditing query under user
            // "00001" or stockBill without the local stock-check limit.
            UIUtils.CheckError(limName == "LIMIT_AUDITING_QUERY" && UserInfo.UserID == "00001" ||
                limName == "stockBill" && !Limit.LIMIT_STOCKCHECK, "对不起，您没有此项操作的权限！");

            // Costing 0 is the only setting that allows the share-fee bill.
            UIUtils.CheckError(limName == "LIMIT_BUYSHAREFEEBILL_VCHTYPE_BILL" && SysData.Costing != 0, "非移动加权算法下没有此操作权限！");

            //添加系统启用未启用的提示
            if (limName == "LIMIT_STOCK_UPSHELVES_VCHTYPE" && !SysData.UseOnShelves)
            {
                UIUtils.CheckError(true, "对不起，系统没有启用上架！");
                return;
            }
            else if (limName == "LIMIT_STOCK_PICKING_VCHTYPE" && !SysData.UsePickGoods)
            {
                UIUtils.CheckError(true, "对不起，系统没有启用拣货！");
                return;
            }
            else if (limName == "LIMIT_STOCK_DISTRIBUTION_VCHTYPE" && !SysData.UseTransport)
            {
                UIUtils.CheckError(true, "对不起，系统没有启用运输配送！");
                return;
            }

            //单据回访，直接调用新建界面.

            if (limName == "LIMIT_WX_HUIFANG_BILL")
            {
                // The return-visit bill skips MenuExecute and opens its input action modally over
                // form, after the same server authority check.
                Service.HasAuthority("LIMIT_WX_HUIFANG_BILL", result =>
                {
                    UIUtils.CheckError(!result, "对不起，您没有此项操作的权限！");
                    new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxJJInputAction)), form);
                });
            }
            else if (limName != "stockBill")
            {
                // The authority result arrives in a callback, so MenuExecute runs only after the
                // server replies. stockBill avoids this call because its permission was already
                // checked locally through Limit.LIMIT_STOCKCHECK.
                Service.HasAuthority(limName, result =>
                {
                    UIUtils.CheckError(!result, "对不起，您没有此项操作的权限！");
                    MenuExecute(sender, e, limName);
                });
            }
            else
                MenuExecute(sender, e, limName);
        }
        #region 主菜单执行
        /// <summary>
        /// The mapped key doubles as the class name that MenuFactory instantiates.
        /// </summary>
        private void MenuExecute(object sender, EventArgs e, string limName)
        {
            BaseMenu NowPage = new MenuFactory<BaseMenu>()
            {
                ClassName = limName
            }.ReturnMenu();
            // Form, event args and sender are put on the menu object before ExecuteCreatPage runs,
            // so they are available during page creation.
            NowPage._Form = form;
            NowPage._evt = e;
            NowPage._sender = sender;
            NowPage.ExecuteCreatPage();
            // The log call is queued through the form's dispatcher, so it runs after the current
            // handler finishes. It passes an empty completion callback.
            form.Dispatcher.BeginInvoke(new Action(() =>
             {
                 Service.AddEventLog(limName, () => { });
             }));
        } 
        #endregion
        #endregion




    }
}
