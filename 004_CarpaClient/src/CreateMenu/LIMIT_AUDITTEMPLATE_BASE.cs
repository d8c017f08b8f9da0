/*
 * Menu command that creates a BillAuditingTemplateAction through ObjectFactory and opens it with
 * ExecuteMDI, with no page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Account;
    using CarpaClient.Plug;

    public class LIMIT_AUDITTEMPLATE_BASE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(BillAuditingTemplateAction), new object[0]).ExecuteMDI();
        }
    }
}
