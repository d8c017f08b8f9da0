/*
 * Creates a BelvovelSaleBackApplyInputAction through ObjFty and runs it with ExecuteModal once its
 * billtype page parameter is set.
 */
using CarpaClient.Belvovel;

using CarpaClient.Plug;

using Galbenia.Windows.Controls;



namespace CarpaClient.CreateMenu

{
    class LIMIT_BELVOVEL_SALEBACKAPPLY_MANAGE :BaseMenu 

    {

        public override void ExecuteCreatPage()

        {

            PageAction action = ObjFty.New<BelvovelSaleBackApplyInputAction>();
            // The value salebackapply is set before ExecuteModal. The buy and buybackapply entries
            // pass other values to this same action.
            action.PageParams["billtype"] = "salebackapply";
            action.ExecuteModal();

        }

    }

}
