/*
 * Opens InVoiceXsConditionInputAction modally with type "sale" and inputtype "salefapiao11". Both
 * values are written through a local reference to the action's own PageParams.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_SALEQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceXsConditionInputAction), new object[0]);
            IHashObject pageParams = action.PageParams;
            pageParams["type"] = "sale";
            pageParams["inputtype"] = "salefapiao11";
            action.ExecuteModal();
        }
    }
}
