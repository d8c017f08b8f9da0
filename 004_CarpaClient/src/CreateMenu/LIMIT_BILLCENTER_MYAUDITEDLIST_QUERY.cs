/*
 * Creates an AuditingBillPlateAlreadyAction through the plug-in ObjectFactory with an empty
 * argument array and shows it as an MDI child page.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Auditing;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BILLCENTER_MYAUDITEDLIST_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AuditingBillPlateAlreadyAction), new object[0]);
            action.ExecuteMDI();
        }
    }
}
