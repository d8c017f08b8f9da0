/*
 * Opens SendBackBillAction as an MDI page. ObjectFactory creates the action, and its own
 * ExecuteMDI is called, without ActionFormEvent or _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

using SelneFen.Vch;
namespace CarpaClient.CreateMenu{
public class LIMIT_SALEBILL_SENDPTYPEBACKBILL : BaseMenu
{
    public override void ExecuteCreatPage()
    {
        
        Galbenia.Windows.Controls.PageAction ac = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SendBackBillAction));
        ac.ExecuteMDI();
    }
}
}
