/*
 * Opens the shared DataTransferAction as an MDI child through ActionFormEvent, passing the menu's
 * _Form and a hash whose dbname is QP_RepairAutoInfo.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 非公开私车档案数据迁移
    /// </summary>
    public class LIMIT_MOVEDATA_QP_REPAIRAUTOINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject ho = new HashObject();
            ho["parid"] = "00000";
            ho["dbname"] = "QP_RepairAutoInfo";
            // parid 00000 and t "13" go with this table. The other entries on DataTransferAction
            // change only dbname and t.
            ho["t"] = "13";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransferAction), new object[0]), ho, _Form);
        }
    }
}
