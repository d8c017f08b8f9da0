/*
 * Menu entries that each open one page. Every class overrides ExecuteCreatPage, builds its
 * PageAction through ObjectFactory from a concrete action type, and passes it with the owning
 * _Form to ActionFormEvent. Entries for bills use doExecuteMDI so the bill opens as an MDI page,
 * while the query entries use doExecuteModal to show their input action as a modal dialog. Two
 * stock queries also pass an argument hash naming the report layout and pick the input action from
 * a system setting.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    ///<summary>
    ///维修报错单
    ///</summary>
    public class LIMIT_WX_BUG_QUERY : BaseMenu
    {
        /// <summary>
        /// _Form is passed along as the owner of whatever page the entry opens.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            // Opened with doExecuteModal, unlike the bill entries that follow, which go through
            // doExecuteMDI.
            new ActionFormEvent()
                .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxErrorInputAction)),
                    this._Form);
        }
    }

    ///<summary>
    ///维修收货单
    ///</summary>
    public class LIMIT_WX_ENGAGE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The action is handed over with no argument hash and opens as an MDI page.
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RepairReceiveBillAction)),this._Form);
        }
    }

    ///<summary>
    ///维修自用出货单
    ///</summary>
    public class LIMIT_WX_SELF_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairSelfBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修直接出货单
    ///</summary>
    public class LIMIT_WX_GETBACK_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The action type comes from a namespace outside CarpaClient.Vch, yet ObjectFactory
            // still returns it as a PageAction, so the call matches the other bill entries.
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (SelneFen.Vch.RepairGetBackBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修换货单
    ///</summary>
    public class LIMIT_WX_REPLACE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairChangeBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修送出单
    ///</summary>
    public class LIMIT_WX_SEND_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairSendBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修送回单
    ///</summary>
    public class LIMIT_WX_SENDBACK_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairSendBackBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修来货单
    ///</summary>
    public class LIMIT_WX_CALL_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairCallBillAction)),
                              this._Form);
        }
    }

    ///<summary>
    ///维修去货单
    ///</summary>
    public class LIMIT_WX_GOTO_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (CarpaClient.Vch.RepairGoToBillAction)),
                              this._Form);
        }
    }

    /// <summary>
    /// 送修入库单
    /// </summary>
    public class LIMIT_WX_IN_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The allot-in, allot-out and allot entries follow the same bill pattern and open as
            // MDI pages.
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RepairAllotInBillAction)), this._Form);
        }
    }

    /// <summary>
    /// 送修出库单
    /// </summary>
    public class LIMIT_WX_OUT_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RepairAllotOutBillAction)), this._Form);
        }
    }

    /// <summary>
    /// 送修移库单
    /// </summary>
    public class LIMIT_WX_MOVE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
                .doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RepairAllotBillAction)), this._Form);
        }
    }

    /// <summary>
    /// 送修库存查询
    /// </summary>
    public class LIMIT_WX_GOOSSTOCKS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The argument hash carries durl, the layout path of the report page, and showAll set
            // to "0". Both are passed to doExecuteModal together with the chosen action.
            IHashObject args = new HashObject();
            args["durl"] = "~/Repair/WxStockStatusList.gaml";
            // The report selector is the default input action. When SysData.IfSType is true it is
            // replaced by StockStatusInputAction, and the first instance is simply dropped.
            PageAction ourpa = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
            if (SysData.IfSType)
            {
                ourpa = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.StockStatusInputAction));
            }
            args["showAll"] = "0";
            // ourpa is whichever action remained after the IfSType check.
            new ActionFormEvent().doExecuteModal(ourpa, args, this._Form);
        }
    }

    /// <summary>
    /// 送修送修统配查询
    /// </summary>
    public class LIMIT_WX_DISTRIBUTING_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Same choice as the stock query above; the action is picked first here, but only durl
            // differs, pointing at the distribution list layout.
            PageAction ourpa = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeSelectorForReportAction));
            if (SysData.IfSType)
            {
                ourpa = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.StockStatusInputAction));
            }
            IHashObject args = new HashObject();
            args["showAll"] = "0";
            args["durl"] = "~/Repair/WxStockDistributingList.gaml";
            new ActionFormEvent().doExecuteModal(ourpa, args, this._Form);

        }
    }

    /// <summary>
    /// 维修收发存汇总表
    /// </summary>
    public class LIMIT_WX_JXC_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Unlike the two stock queries above, this and the other plain query entries pass no
            // argument hash; doExecuteModal gets only the action and the owning form.
            new ActionFormEvent()
                .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.InOutStockTotalInputAction)),
                    this._Form);
        }
    }

    /// <summary>
    /// 维修进

    /// </summary>
    public class LIMIT_WX_ENGAGE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
           .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxJJInputAction)),
               this._Form);
        }
    }
    /// <summary>
    /// 维修报

    /// </summary>
    public class LIMIT_WX_BX_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
          .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxBxInputAction)),
              this._Form);
        }
    }
    /// <summary>
    /// 维修送
    /// </summary>
    public class LIMIT_WX_SEND_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
         .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxsxInputAction)),
             this._Form);
        }
    }
    /// <summary>
    /// 维修对
    /// </summary>
    public class LIMIT_WX_ACCOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent()
          .doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxDzInputAction)), this._Form);
        }
    }
    /// <summary>
    /// 送修对
    /// </summary>
    public class LIMIT_WX_SEND_ACCOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Also modal. Its input action lives outside the CarpaClient.Repair namespace that the
            // other repair query entries use.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(SelneFen.Repair.SxDzInputAction)), this._Form);
        }
    }

    /// <summary>
    /// 倒货单
    /// </summary>
    public class LIMIT_BACKINGOUTBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // A bill entry, so it opens through doExecuteMDI like the repair bills above.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.BackingOutBillAction)), this._Form);
        }
    }

    /// <summary>
    /// Has no summary text; it opens the sale-and-repair input action modally with no argument
    /// hash.
    /// </summary>
    public class LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.QP_SaleAndRepairInputAction)), this._Form);

        }
    }

    /// <summary>
    /// Opens its statistics input action modally, again with no argument hash.
    /// </summary>
    public class LIMIT_QPBINTEANSI_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.QP_BInteAnsiInputAction)), this._Form);

        }
    }
}
