/*
 * Runs the activation check, then opens the franchiser product page in the MDI area with no
 * parameters. The action object is created fresh on each call.
 */
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.Other.SelveLio;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Other;
using CarpaClient.Other.VipCard;
using CarpaClient.Tc;
using GraspControls;
using CarpaClient.CreateMenu;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.StockBill;

namespace CarpaClient.CreateMenu
{
    class TfrmFranchiserPtype : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
            // Unlike most entries here, this one uses ExecuteMDI rather than a modal dialog.
            FranchiserPtypeAction pageAction = new FranchiserPtypeAction();
            pageAction.ExecuteMDI();
        }
    }
}
