/*
 * Menu command that opens a new BomBillAction as a modal dialog each time it is chosen.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Other;

namespace CarpaClient.CreateMenu
{
    class TfrmBomBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Other.BomBillAction action = new CarpaClient.Other.BomBillAction();
            action.ExecuteModal();
        }
    }
}
