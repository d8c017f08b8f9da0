/*
 * Menu entries for VIP project stored value. The store and use entries run the activation check
 * and then open the same VIPProjAction modally for a new voucher (vchcode 0). They differ only in
 * vchtype, and both pass the MAC address. The query entry asks for conditions in a modal page and,
 * on OK, opens the VIP project report in the MDI area. The report uses the condition result plus
 * the current user id and the query type "VipProjQry".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Other;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Other.SelveLio;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient.Report;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.StockBill;
using CarpaClient.Other.VipCard;
using CarpaClient.Tc;
using GraspControls;
using CarpaClient.CreateMenu;
using CarpaClient.Other.VIPProj;

namespace CarpaClient.CreateMenu
{
    public class TfrmVipProjStore : CarpaClient.CreateMenu.BaseMenu
    { 
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            VIPProjAction action = new VIPProjAction();
            action.PageParams["vchtype"] = VchType.VIPProjStore;
            // vchcode 0 opens the page without an existing voucher code.
            action.PageParams["vchcode"] = 0;
            action.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
            action.ExecuteModal();
        }
    }

    public class TfrmVipProjUse : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            VIPProjAction action = new VIPProjAction();
            // The only difference from TfrmVipProjStore is vchtype VIPProjUse.
            action.PageParams["vchtype"] = VchType.VIPProjUse;
            action.PageParams["vchcode"] = 0;
            action.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// 项目储值查询
    /// </summary>
    public class TfrmVipProjQry : CarpaClient.CreateMenu.BaseMenu
    {               
        public override void ExecuteCreatPage()
        {
            // No activation check is made before the query condition page opens.
            VipProjCondAction actionCond = new VipProjCondAction();
            actionCond.ExecuteModal();
            // The report opens only when the condition page is confirmed. userid and qrytype are
            // written into the result object that becomes the report's PageParams.
            actionCond.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = actionCond.result;
                VIPProjReport actionRpt = new VIPProjReport();
                actionRpt.PageParams = result;
                actionRpt.PageParams["userid"] = UserInfo.UserID;
                actionRpt.PageParams["qrytype"] = "VipProjQry";
                actionRpt.ExecuteMDI();
            };
        }
    }
}
