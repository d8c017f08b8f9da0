/*
 * Menu entry that builds a hash with type "askpricebill" and passes it, a new
 * PriceBill_InputAction and the inherited _Form to ActionFormEvent.doExecuteModal.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 我的询价
    /// </summary>
    public class LIMIT_PRICEQUERY_BILL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject oHash = new HashObject();
            oHash["type"] = "askpricebill";
            // The hash goes to doExecuteModal as an argument rather than being set on the action's
            // PageParams beforehand.
            new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(PriceBill_InputAction)), oHash, _Form);
        }
    }
}
