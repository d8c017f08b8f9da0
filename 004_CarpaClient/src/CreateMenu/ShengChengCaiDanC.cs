/*
 * Defines menu entries as BaseMenu subclasses, each overriding ExecuteCreatPage to build a
 * PageAction of a fixed type through ObjectFactory.Create and open it as an MDI page. The first
 * two entries fill a separate IHashObject with default query parameters and pass it, with the
 * inherited _Form, to ActionFormEvent.doExecuteMDI. The third passes only the action and _Form.
 * The rest write values into the action's own PageParams and open it with ExecuteMDI. Apart from
 * the inherited _Form and the static UserInfo values, the entries share no state, and each call
 * builds a new action.
 */
#region
using CarpaClient.Commission;
using CarpaClient.Account;
using CarpaClient.Repair;
using CarpaClient.Service;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Vch;
#endregion

namespace CarpaClient.CreateMenu
{
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_COMMISSION_STOCK_ST_START : BaseMenu
    {
        /// <summary>
        /// A new parameter table and a new CommissionInitBaseAction are made on every call, so
        /// settings from an earlier opening never carry over; _Form is handed along with them.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject paras = new HashObject();
            // type is stored as the integer 144, not a string, and LIMIT_INI_ACCOUNT_REPORT uses
            // the same value.
            paras["type"] = 144;
            paras["PtypeID"] = "00000";
            paras["btypeid"] = "00000";
            // The display label is paired with the btypeid code "00000" set just above, so
            // changing one without the other leaves the shown name out of step with the filter.
            paras["bFullName"] = "全部往来单位";
            // These filters are set to empty strings rather than left out or null, so every key is
            // present in the table.
            paras["ktypeid"] = "";
            paras["userCode"] = "";
            paras["fullName"] = "";
            paras["entryCode"] = "";
            paras["Zero"] = 0;
            paras["searchMode"] = "TreeSearch";
            // The store code and name are read from UserInfo when the menu item runs, so the page
            // opens filtered to the current user's store.
            paras["stypeid"] = UserInfo.StypeID;
            paras["sfullname"] = UserInfo.SFullName;
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction), new object[0]), paras, _Form);
        }


    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_ACCOUNT_REPORT : BaseMenu
    {
        /// <summary>
        /// Builds the same parameter table as LIMIT_COMMISSION_STOCK_ST_START, with only the action
        /// type different, so a change to these defaults has to be made in both places.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject paras = new HashObject();
            paras["type"] = 144;
            paras["PtypeID"] = "00000";
            paras["btypeid"] = "00000";
            paras["bFullName"] = "全部往来单位";
            paras["ktypeid"] = "";
            paras["userCode"] = "";
            paras["fullName"] = "";
            paras["entryCode"] = "";
            paras["Zero"] = 0;
            paras["searchMode"] = "TreeSearch";
            paras["stypeid"] = UserInfo.StypeID;
            paras["sfullname"] = UserInfo.SFullName;
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(Js_BassetReportBase00Action), new object[0]), paras, _Form);
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_ZWINI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // No parameters are built here; this uses the doExecuteMDI overload that takes only
            // the action and the owning form.
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(AccountingPeriodAction), new object[0]);
          new ActionFormEvent().doExecuteMDI(_Action, _Form);

        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_WX_INI_GOODSSTOCKS_QUERY : BaseMenu
    {
        /// <summary>
        /// Unlike the entries above, parameters go straight into the action's PageParams, and the
        /// action opens itself through ExecuteMDI instead of ActionFormEvent.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(WxStockInitBaseAction), new object[0]);
            // typeid is the string "00000", while showptypeinfo is the integer 0, and the
            // warehouse code and name are both empty.
            _Action.PageParams["typeid"] = "00000";
            _Action.PageParams["showptypeinfo"] = 0;
            _Action.PageParams["ktypeid"] = "";
            _Action.PageParams["ktypename"] = "";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_BUYBILL : BaseMenu
    {
        /// <summary>
        /// Sets the isini flag before ExecuteMDI, so it is already in PageParams when the page
        /// opens.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(BuyBillAction), new object[0]);
            // The flag is the string "1", not the integer 1, and every isini entry below writes it
            // in this same string form.
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_BUYBACKBILL : BaseMenu
    {
        /// <summary>
        /// Same pattern as LIMIT_INI_NOSETTLE_BUYBILL, with BuyBackBillAction as the page type.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(BuyBackBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_BUYEXHANGECBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening BuyGoodsExchangeBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(BuyGoodsExchangeBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_STGATHERBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening StGatherBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(StGatherBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_REPAIRGETBACKBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening RepairGetBackBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(RepairGetBackBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_REPAIRCHANGEBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening RepairChangeBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(RepairChangeBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_REPAIRSENDBACKBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening RepairSendBackBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(RepairSendBackBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_REPAIRGOTOBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening RepairGoToBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(RepairGoToBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_SALEBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening SaleBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(SaleBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_SALEBACKBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening SaleBackBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(SaleBackBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_SALEEXCHANGEBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening SaleGoodsExchangeBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(SaleGoodsExchangeBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_NOSETTLE_WTGATHERBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening WtGatherBillAction.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(WtGatherBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
    
    /// <summary> 生成的菜单功能  </summary>
    public class LIMIT_INI_GATHERADDBILL : BaseMenu
    {
        /// <summary>
        /// Same isini pattern, opening GatherAddBillAction, with no other parameters set.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction _Action = ObjectFactory.Create<PageAction>(typeof(GatherAddBillAction), new object[0]);
            _Action.PageParams["isini"] = "1";
            _Action.ExecuteMDI();
        }
    }
}
