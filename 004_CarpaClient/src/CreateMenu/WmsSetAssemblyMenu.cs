/*
 * Menu entries for WMS setup pages: each class overrides ExecuteCreatPage to create one page
 * action through ObjectFactory and show it. User binding and configuration open as modal dialogs,
 * login opens an external site in a new browser window, and the mapping pages for materials,
 * warehouses, customers, suppliers, employees and accounts open as MDI pages. No state is shared
 * between the classes, and no page receives PageParams.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;

using CarpaClient;
using CarpaServer.WMS.BaseSetting.Proxy;
using CarpaClient.WMS;
using CarpaClient.WMS.BaseSetting;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_WMS_USERINFOSET : BaseMenu
    {
        /// <summary>
        /// 绑定用户设置
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // ExecuteModal shows the binding page as a dialog rather than an MDI window, unlike
            // the mapping pages below.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WMSBindAction));
            action.ExecuteModal();
        }
    }

    public class LIMIT_WMS_CONFIGSET : BaseMenu
    {
        /// <summary>
        /// 参数设置 
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Shown modally like the binding page, with no parameters set before display.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WMSConfigAction));
            action.ExecuteModal();
        }
    }

    public class LIMIT_WMS_LOGIN : BaseMenu
    {
        /// <summary>
        /// 登录营销云平台
        /// </summary>        
        public override void ExecuteCreatPage()
        {
            // HtmlPage is fully qualified because this file does not import
            // System.Windows.Browser; the script opens a fixed address in a new window.
            System.Windows.Browser.HtmlPage.Window.Eval("window.open('http://login.wmsportal.example/','_blank')");
            return;
        }
    }

    public class LIMIT_WMS_PTYPESET : BaseMenu
    {
        /// <summary>
        /// 物料对照设置
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The mapping pages use ExecuteMDI, so each appears as a document window instead of a
            // blocking dialog.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpPtypeContrastSettingAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_STOCKSET : BaseMenu
    {
        /// <summary>
        /// 仓库对照设置
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpStockContrastSettingAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_CONSUMERSET : BaseMenu
    {
        /// <summary>
        /// 客户对照设置
        /// </summary>        
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpConsumerContrastSettingAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_SUPPLIERSET : BaseMenu
    {
        /// <summary>
        /// 供应商对照设置
        /// </summary>        
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpSupplierContrastSettingAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_EMPLOYEESET : BaseMenu
    {
        /// <summary>
        /// 职员对照设置
        /// </summary>        
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpEmployeeContrastSettingAction));
            action.ExecuteMDI();
        }
    }


    public class LIMIT_WMS_ITEMSSET : BaseMenu
    {
        /// <summary>
        /// 科目对照设置
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Same pattern as the other mapping entries: without PageParams the page starts from
            // its own defaults.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsErpItemContrastSettingAction));
            action.ExecuteMDI();
        }
    }
}
