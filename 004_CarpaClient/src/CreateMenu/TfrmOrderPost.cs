/*
 * Shows a modal page for choosing conditions. When it is confirmed, the OperateBill page opens in
 * the MDI area, using the condition page's PageParams object as its own parameters. This lets the
 * chosen conditions reach the bill list directly.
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
    class TfrmOrderPost : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            ConditonErpbillAction action = new ConditonErpbillAction();
            action.ExecuteModal();
            // Nothing opens when the condition dialog is cancelled.
            action.Form.Ok += (sender, e) =>
            {
                OperateBill f = new OperateBill();
                // Assigns the same PageParams reference, so the condition page's keys become the
                // bill page's parameters.
                f.PageParams = action.PageParams;
                f.ExecuteMDI();
            };
        }
    }
}
