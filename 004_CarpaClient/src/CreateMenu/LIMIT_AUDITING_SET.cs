/*
 * Creates a BillAuditAction through ObjectFactory and opens it as an MDI page, with no page
 * parameters and no handler attached to its form.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Auditing;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_AUDITING_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillAuditAction));
            action.ExecuteMDI();
        }
    }
}
