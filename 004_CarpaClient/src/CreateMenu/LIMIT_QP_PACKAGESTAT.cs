/*
 * Runs BillIndexStatReportInputAction through ActionFormEvent.doExecuteModal, handing it a
 * one-entry hash object and the menu's _Form.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_QP_PACKAGESTAT : BaseMenu
    {
        /*--- 所有子类的菜单创建都必须做这个事情 ---*/
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject frmInputObject = new Carpa.Collections.HashObject();
            // cz is stored as the string "1", not a number, and it is the only key in the input
            // object.
            frmInputObject["cz"] = "1";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BillIndexStatReportInputAction)), frmInputObject, _Form);

        }
    }
}
