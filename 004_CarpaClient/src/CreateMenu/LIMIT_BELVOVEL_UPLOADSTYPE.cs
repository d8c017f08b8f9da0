/*
 * Creates an UpLoadSTypeInputAction through ObjFty and runs it immediately with ExecuteModal.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_UPLOADSTYPE:BaseMenu

    {

        public override void ExecuteCreatPage()

        {
            ObjFty.New<UpLoadSTypeInputAction>().ExecuteModal();

        }
    }

}
