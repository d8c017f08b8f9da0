/*
 * ObjectFactory.Create builds an OMBillQueryInputAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteModal, with no parameters set.
 */
using CarpaClient.Plug;

using Galbenia.Windows.Controls;

using CarpaClient.Sale;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    ///  O2O订单下载查询

    /// </summary>

    public class OMBILLQUERY : BaseMenu

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(OMBillQueryInputAction));

            action.ExecuteModal();



        }



    }

}
