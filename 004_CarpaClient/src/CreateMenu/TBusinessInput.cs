/*
 * Lets the user pick a voucher type from a modal type list that starts at parent id "00000", with
 * filter and product id left empty. When OK is pressed, it closes the list and opens the bill for
 * the first selected row. The selector settings reach the page through Form.Tag, and the query
 * settings go through PageParams.
 */
using System;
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
    class TBusinessInput : CarpaClient.CreateMenu.BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit ptfullnameSelector = new GraspXWSelectorEdit();
            ptfullnameSelector.TypeName = "vtype";
            ptfullnameSelector.ListType = "ALL";
            ptfullnameSelector.ModeName = "vtypeNoSelect";

            // The selector object is attached to the form through Tag instead of through
            // PageParams.
            action.Form.Tag = ptfullnameSelector;
            action.PageParams["filter"] = string.Empty;
            action.PageParams["basetype"] = "v";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "vtype";
            action.PageParams["atypetype"] = 0;
            action.PageParams["ptypeid"] = string.Empty;
            action.ExecuteModal();
            // The bill opens only from this Ok handler. A cancelled dialog opens nothing.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObjectList result = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                action.Form.Close();
                // Only the first returned row is used. The list form is closed before the bill
                // page is shown.
                ShowBillHelper.ShowBill(result[0]);
            };
        }
    }
}
