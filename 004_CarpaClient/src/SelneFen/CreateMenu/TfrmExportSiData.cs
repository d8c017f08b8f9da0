/*
 * Opens the export dialog modally. Unlike most entries here, it runs no activation or open-window
 * check.
 */
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TfrmExportSiData : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            frmExportSiData action = new frmExportSiData();
            
            action.ExecuteModal();
        }
    }
}
