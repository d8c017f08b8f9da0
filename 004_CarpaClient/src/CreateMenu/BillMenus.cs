/*
 * Two menu entries: one opens a list page as an MDI window, the other opens a new bill through
 * ShowBillHelper.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.BillRunner;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class TfrmGroupPtypeList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            GroupPtypeListAction action = new GroupPtypeListAction();
            action.ExecuteMDI();
        }
    }

    class TfrmBomPlan : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject param = new HashObject();
            // vchcode 0 goes together with BillOpenState.New, and vchtype 156 selects which kind
            // of bill is shown.
            param["vchcode"] = 0;
            param["vchtype"] = 156;
            ShowBillHelper.ShowBill(param, BillOpenState.New, null);
        }
    }
}
