/*
 * Menu entry that runs OM_PtypeClassListAction through ActionFormEvent.doExecuteMDI, passing the
 * inherited _Form and a parameter hash whose parid is "00000" as the starting parent.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class OM_PtypeClassList:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject para = new HashObject();
            para["parid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(OM_PtypeClassListAction)), para, _Form);
        }
    }
}
