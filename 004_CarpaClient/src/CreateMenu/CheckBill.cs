/*
 * When ExecuteCreatPage runs, ObjectFactory.Create builds a CheckBillInputAction from its Type and
 * returns it as a PageAction. That action is then run with ExecuteModal, with no parameters set
 * first.
 */
using CarpaClient.Plug;

using CarpaClient.Service;

using Carpa.Collections;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 盘点单处理

    /// </summary>

    public class CheckBill:BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CheckBillInputAction));

            action.ExecuteModal();

        }



    }

}
