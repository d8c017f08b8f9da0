/*
 * Menu command that, after the activation check, reads inventory count data through a new
 * InventoryOcx.
 */
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TfrmImportPandian : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            InventoryOcx ocx = new InventoryOcx();
            ocx.GetInventory();
        }
    }
}
