/*
 * Runs the activation check, then opens the order posting page as a modal dialog with no
 * parameters, creating a new action each time.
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
    /// <summary>
    /// The same order applies as in the other checked entries: the check runs before the action
    /// object is created.
    /// </summary>
    class TfrmBillDown : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
            OrderPostAction a = new OrderPostAction();
            a.ExecuteModal();
        }
    }
}
