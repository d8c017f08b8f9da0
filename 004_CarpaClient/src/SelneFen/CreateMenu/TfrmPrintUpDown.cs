/*
 * Runs the activation check and then calls PrintUpDownOcx.PrintUpDown directly, without opening a
 * modal action page.
 */
using CarpaClient;
using Galbenia.Windows.Common;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    public class TfrmPrintUpDown : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            PrintUpDownOcx printSi = new PrintUpDownOcx();
            printSi.PrintUpDown();
        }
    }
}
