/*
 * Menu entry that runs ReleaseOmProducteListAction through ActionFormEvent.doExecuteMDI with the
 * inherited _Form, passing a hash in which parid and ptypeclassid are both "00000".
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    public class ReleaseOmProducteList:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject para = new HashObject();
            para["parid"] = "00000";
            para["ptypeclassid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(ReleaseOmProducteListAction)), para, _Form);
        }
    }
}
