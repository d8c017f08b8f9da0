/*
 * Opens the shared DataTransferAction as an MDI child through ActionFormEvent, passing a hash
 * whose dbname is QP_RepairItems, along with the menu's _Form.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 维修服务服务迁移
    /// </summary>
    public class LIMIT_MOVEDATA_QP_REPAIRITEMS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject ho = new HashObject();
            ho["parid"] = "00000";
            ho["dbname"] = "QP_RepairItems";
            // t is the string "14" here. The sibling entries pass "13" and "15" to the same
            // action.
            ho["t"] = "14";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransferAction), new object[0]), ho, _Form);
        }
    }
}
