/*
 * Opens sales, consignment, order, commission and POS report pages from menu entries. Each class
 * here overrides ExecuteCreatPage to create one PageAction through ObjectFactory, optionally fill
 * its PageParams, and then open it. Bill-entry screens open through ExecuteMDI, while query and
 * condition screens open through ExecuteModal. Several classes share one target action and differ
 * only in the PageParams they pass, so the keys and values set here are what that action reads to
 * choose its mode. A few commission and price entries hand the action, the parameters and the
 * menu's _Form to ActionFormEvent.doExecuteModal instead of opening the action themselves.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;
using SelneFen.Vch;
using System.Windows;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SALE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The is-check runs first, so the as-cast cannot be null when Name is read. Example: a
            // NavButton named "loadsaleorder" gets imgCommand "1"; any other sender, NavButton or
            // not, gets the plain sale bill page.
            if (_sender is NavButton && ((object)(_sender as NavButton).Name).ToString() == "loadsaleorder")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleBillAction));
                // imgCommand is the only thing that separates the two paths; both open the same
                // SaleBillAction through ExecuteMDI.
                action.PageParams["imgCommand"] = "1";
                action.ExecuteMDI();
            
            }
            else
                ObjectFactory.Create<PageAction>(typeof(SaleBillAction)).ExecuteMDI();
        }
    }

    public class LIMIT_SENDPTYPE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Same sender test as the sale bill menu above, applied to SendPtypeBillAction.
            if (_sender is NavButton && ((object)(_sender as NavButton).Name).ToString() == "loadsaleorder")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SendPtypeBillAction));
                action.PageParams["imgCommand"] = "1";
                action.ExecuteMDI();

            }
            else
                ObjectFactory.Create<PageAction>(typeof(SendPtypeBillAction)).ExecuteMDI();
        }
    }

    public class LIMIT_RETAILSALE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Opens the retail bill selection as a modal dialog rather than an MDI page, with no
            // parameters.
            ObjectFactory.Create<PageAction>(typeof(RetailBillSelInfoAction)).ExecuteModal();
        }
    }
    
    public class LIMIT_NPOS_FLOWDATA : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The POS entries from here down each open a different QP.Pose condition action
            // modally, with no PageParams.
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosFlowReceiptQueryAction)).ExecuteModal();
        }
    }

    public class LIMIT_NPOS_FLOWDATA_DETAIL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosFlowReceiptDetailQueryAction)).ExecuteModal();
        }
    }

    public class LIMIT_SALE_STORESALESTATISTICS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {            
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosStoreSaleInputAction)).ExecuteModal();
        }
    }

    public class LIMIT_SALE_POSSALESTATISTICS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosSaleInputAction)).ExecuteModal();
        }
    }
    public class LIMIT_SALE_CASHIERSALESTATISTICS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {            
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosSalerSaleInputAction)).ExecuteModal();
        }
    }
    public class LIMIT_SALE_STORESALESTATISTICSDETAIL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosStoreSaleDetailsInputAction)).ExecuteModal();
            
        }
    }
    public class LIMIT_STOREMONTHLYSALESANALYSISREPORT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosMonthSaleInputAction)).ExecuteModal();
        }
    }
    public class LIMIT_STOREDAILYSALESDETAILREPORTSCHEDULE_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosDaySaleInputAction)).ExecuteModal();
        }
    }
    public class LIMIT_STOREDEPOSITSTATISTICS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Pose.PosDepositPickUpBaseInputAction)).ExecuteModal();
        }
    }

    public class LIMIT_PRICERESPONSE_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(PriceResponseBillAction)).ExecuteMDI();
        }
    }

    public class LIMIT_PRICERESPONSE_BILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The parameters go in a separate HashObject passed to doExecuteModal together with
            // _Form, rather than being written into action.PageParams as most other entries do.
            IHashObject PageParams = new HashObject();
            // "quotepricebill" selects the price-bill query mode of PriceBill_InputAction, which
            // other menus can reach with a different type value.
            PageParams["type"] = "quotepricebill";
            ActionFormEvent afevent = new ActionFormEvent();
            afevent.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PriceBill_InputAction)), PageParams, _Form);
        }
    }

    public class LIMIT_SALEORDER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(SaleOrderBillAction)).ExecuteMDI();
        }
    }    

    public class LIMIT_SALEORDER_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(J_OrderVchConditionInputAction));
            // type "sale" is what the order-condition action receives from this menu; the alarm
            // menu below passes the same value to its own condition action.
            action.PageParams["type"] = "sale";
            action.ExecuteModal();
        }
    }
    public class LIMIT_SALE_ORDER_ALERM : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(J_OrderAlermConditionInputAction));
            action.PageParams["type"] = "sale";
            action.ExecuteModal();
        }
    }

    public class LIMIT_SALE_BACK_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(SaleBackBillAction)).ExecuteMDI();        
        }
    }

    public class LIMIT_SALE_GOODSEXCHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(SaleGoodsExchangeBillAction)).ExecuteMDI();
        }
    }

    public class LIMIT_GATHERING_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(GatherBillAction)).ExecuteMDI();        
        }
    }

    public class LIMIT_COMMISSION_SALE_SEND_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(WtSendBillAction)).ExecuteMDI();        
        }
    }

    public class LIMIT_COMMISSION_SALE_GATHERING_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(WtGatherBillAction)).ExecuteMDI();        
        }
    }

    public class LIMIT_COMMISSION_SALE_BACK_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(WtBackBillAction)).ExecuteMDI();        
        }
    }    
    public class LIMIT_COMMISSION_SALE_CHANGE_PRICE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(WtChangePriceBillAction)).ExecuteMDI();        
        }
    }

    public class LIMIT_COMMISSION_WB_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The finished HashObject is assigned to action.PageParams as a whole, replacing its
            // reference instead of adding keys to the one the action was created with.
            Carpa.Collections.IHashObject PageParams = new Carpa.Collections.HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Commission.Js_CommissionConditionInputAction));
            // WB, WK and WJ all use commission condition actions with ifLine "0"; WB and WK also
            // pass bflag "1", and they differ only in type and in how the dialog is opened.
            PageParams.Add("type", "WB");
            PageParams.Add("ifLine", "0");
            PageParams.Add("bflag", "1");          
            action.PageParams = PageParams;
            action.ExecuteModal();
        }
    }

    public class LIMIT_COMMISSION_WK_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject PageParams = new Carpa.Collections.HashObject();
            PageParams.Add("type", "WK");
            PageParams.Add("ifLine", "0");
            PageParams.Add("bflag", "1");
            // Unlike the WB entry, this goes through ActionFormEvent with _Form, passing the same
            // condition action and the same three keys apart from type.
            ActionFormEvent afevent = new ActionFormEvent();
            afevent.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Commission.Js_CommissionConditionInputAction)), PageParams, _Form);
        }
    }

    public class LIMIT_COMMISSIONSALEGATHERING_DETAIL_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Commission.DelegationSettlementMxInputAction)).ExecuteModal();
        }
    }

    public class LIMIT_COMMISSION_WBP_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject PageParams = new Carpa.Collections.HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Commission.CommissionBpConditionAction));
            // CommissionBpConditionAction receives only the type key here, with value "W".
            PageParams.Add("type", "W");
            action.PageParams = PageParams;
            action.ExecuteModal();
        }
    }

    public class LIMIT_COMMISSION_WJ_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject PageParams = new Carpa.Collections.HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Commission.Newjs_CommissionConditionInputAction));
            PageParams.Add("type", "WJ");
            PageParams.Add("ifLine", "0");
            action.PageParams = PageParams;
            action.ExecuteModal();
        }
    }

    public class LIMIT_SALE_DAY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The day, month and report menus share saleQueryInputAction and differ only in
            // saleflag: 1, 2 and 3 respectively, always with buyType 0. These are boxed ints, not
            // strings, so a reader must compare them as numbers.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.saleQueryInputAction));
            action.PageParams["saleflag"] = 1;
            action.PageParams["buyType"] = 0;
            action.ExecuteModal();
        }
    }

        public class LIMIT_SALE_MOTH : BaseMenu
        {
            public override void ExecuteCreatPage()
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.saleQueryInputAction));
                action.PageParams["saleflag"] = 2;
                action.PageParams["buyType"] = 0;
                action.ExecuteModal();
            }
    }

        public class LIMIT_SALE_REPORT : BaseMenu
        {
            public override void ExecuteCreatPage()
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Sale.saleQueryInputAction));
                action.PageParams["saleflag"] = 3;
                action.PageParams["buyType"] = 0;
                action.ExecuteModal();
            }
    }
    public class LIMIT_GOODS_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The five statistics menus below share QueryTypeInputAction, select the subject with
            // a one-letter inputType (P, B, E, K, A) and all pass bflag "1". Only this goods entry
            // also sets isshowservice to the bool true and flag "0".
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            action.PageParams["inputType"] = "P";
            action.PageParams["isshowservice"] = true;
            action.PageParams["flag"] = "0";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }

    public class LIMIT_CLIENT_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            // Same query action as the goods statistics, without isshowservice or flag.
            action.PageParams["inputType"] = "B";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }
    public class LIMIT_EMPLOYEE_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            action.PageParams["inputType"] = "E";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }
    public class LIMIT_STOCK_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            action.PageParams["inputType"] = "K";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }
    public class LIMIT_AREA_SALE_STAT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.QueryTypeInputAction));
            action.PageParams["inputType"] = "A";
            action.PageParams["bflag"] = "1";
            action.ExecuteModal();
        }
    }

}
