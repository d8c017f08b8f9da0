/*
 * Opens InVoiceXsConditionInputAction modally with type "buy" and inputtype "buyfapiao34". Both
 * values are written through a local reference to the action's own PageParams.
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Invoice;
    using CarpaClient.Plug;

    public class LIMIT_INVOICE_BUYQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InVoiceXsConditionInputAction), new object[0]);
            IHashObject pageParams = action.PageParams;
            pageParams["type"] = "buy";
            pageParams["inputtype"] = "buyfapiao34";
            action.ExecuteModal();
        }
    }
}
