/*
 * Opens the shared DataTransferAction as an MDI child through ActionFormEvent, passing a hash
 * whose dbname is QP_RepairSetMeal, along with the menu's _Form.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 维修服务套餐
    /// </summary>
    public class LIMIT_MOVEDATA_QP_REPAIRSETMEAL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject ho = new HashObject();
            ho["parid"] = "00000";
            ho["dbname"] = "QP_RepairSetMeal";
            // parid stays 00000, as in the other DataTransferAction entries, and t is the string
            // "15".
            ho["t"] = "15";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransferAction), new object[0]), ho, _Form);
        }
    }
}
