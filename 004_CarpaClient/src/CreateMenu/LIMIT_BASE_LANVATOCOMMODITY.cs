/*
 * Menu entry whose page creation opens the commodity list page as an MDI child of the form held in
 * _Form.
 */
using System.Windows;
using System.Windows.Controls;

using CarpaClient.Plug;
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_BASE_LANVATOCOMMODITY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ActionFormEvent ae = new ActionFormEvent();
            ae.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Lanvato.LanvatoCommodityListAction)), _Form);
        }
    }
}
