/*
 * Creates SendGoodsStatInputAction through ObjectFactory and shows it modally through
 * ActionFormEvent.doExecuteModal, passing the _Form inherited from BaseMenu.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Stat;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SALEREPORT_SENDPTYPESTATISTICS_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction ac = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SendGoodsStatInputAction));
            new ActionFormEvent().doExecuteModal(ac,_Form);
        }
    }
}
