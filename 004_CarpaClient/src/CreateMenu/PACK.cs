/*
 * ObjectFactory.Create builds a PosCompressDataAction from its Type and returns it as a
 * PageAction. That action is then run with ExecuteModal, with no parameters set first.
 */
using CarpaClient.Plug;


using Carpa.Collections;

using Galbenia.Windows.Controls;

using CarpaClient.Pos;



namespace CarpaClient.CreateMenu

{
    /// <summary>

    /// 压缩数据

    /// </summary>

    public class PACK:BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

             PageAction action = ObjectFactory.Create<PageAction>(typeof(PosCompressDataAction));

             action.ExecuteModal();

        }

    }

}
