/*
 * Opens InVoiceKpConditionInputAction modally with type "buy" and inputtype "buykp". The local
 * pageParams refers to the action's own PageParams object, so writes through it land on the
 * action.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_BUYBILLQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceKpConditionInputAction), new object[0]);
            IHashObject pageParams = action.PageParams;
            pageParams["type"] = "buy";
            pageParams["inputtype"] = "buykp";
            action.ExecuteModal();
        }
    }
}
