/*
 * Menu entries for WMS synchronisation: each class overrides ExecuteCreatPage to build one sync
 * page action through ObjectFactory and open it as an MDI page, with no parameters set. The
 * master-data entries cover materials, customers, suppliers, employees, warehouses and accounts,
 * and the last two open bill upload and bill download pages.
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
using CarpaClient.WMS.BaseSync;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_WMS_PTYPESYN : BaseMenu
    {
        /// <summary>
        /// WMS物料同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The action is created by type through ObjectFactory rather than with new, and opened
            // without PageParams so the page uses its own defaults.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsPtypeAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_CONSUMERSYN : BaseMenu
    {
        /// <summary>
        /// WMS客户同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Customer sync opens WmsBtypeAction and supplier sync opens WmsGtypeAction; the type
            // names differ from the menu names, so check these pairings when adding entries.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsBtypeAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_SUPPLIERSYN : BaseMenu
    {
        /// <summary>
        /// WMS供应商同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsGtypeAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_EMPLOYEESYN : BaseMenu
    {
        /// <summary>
        /// WMS职员同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsEmployeeAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_STOCKSYN : BaseMenu
    {
        /// <summary>
        /// WMS仓库同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsStockAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_ACCOUNTSYN : BaseMenu
    {
        /// <summary>
        /// WMS会计科目同步
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WmsAcItemsAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_BILLUPSYN : BaseMenu
    {
        /// <summary>
        /// WMS单据上传
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // The bill actions are written as WMS.BillSync.* because that namespace is not
            // imported here; the name resolves through the enclosing CarpaClient namespace.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WMS.BillSync.WmsBillUploadAction));
            action.ExecuteMDI();
        }
    }

    public class LIMIT_WMS_BILLDOWNSYN : BaseMenu
    {
        /// <summary>
        /// WMS单据下载
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WMS.BillSync.WmsBillDownloadAction));
            action.ExecuteMDI();
        }
    }
}
