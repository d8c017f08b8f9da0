/*
 * Creates a BindbtypeInputAction through ObjFty and runs it with ExecuteModal.
 * LIMIT_BELVOVEL_BUYER_MANAGE opens the same action in the same way.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Belvovel;

namespace CarpaClient.CreateMenu
{
    class BindbtypeInput:BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjFty.New<BindbtypeInputAction>().ExecuteModal();
        }
    }
}
