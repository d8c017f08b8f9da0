/*
 * Menu command that, after the activation check, runs the bill export, the Exp counterpart of the
 * Imp call.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Other;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TfrmOutportBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            ExpBillOcx.RunImpExpBill("Exp");
        }
    }
}
