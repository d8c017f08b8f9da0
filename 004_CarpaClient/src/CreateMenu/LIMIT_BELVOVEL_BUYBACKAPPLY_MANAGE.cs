/*
 * Creates a BelvovelSaleBackApplyInputAction through ObjFty, sets its billtype page parameter and
 * then runs it with ExecuteModal.
 */
using CarpaClient.Belvovel;

using CarpaClient.Plug;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_BUYBACKAPPLY_MANAGE : BaseMenu

    {

        public override void ExecuteCreatPage()

        {


            PageAction action = ObjFty.New<BelvovelSaleBackApplyInputAction>();

            // Three shown entries open this same action and differ only in billtype. This one uses
            // buybackapply; the others use buy and salebackapply.
            action.PageParams["billtype"] = "buybackapply";

            action.ExecuteModal();

        }

    }

}
