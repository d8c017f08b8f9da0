/*
 * Opens InVoiceKpConditionInputAction modally with type "sale" and inputtype "salekp". Both are
 * written through a local reference to the action's own PageParams, so they reach the action.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_SALEBILLQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceKpConditionInputAction), new object[0]);
            IHashObject pageParams = action.PageParams;
            pageParams["type"] = "sale";
            pageParams["inputtype"] = "salekp";
            action.ExecuteModal();
        }
    }
}
