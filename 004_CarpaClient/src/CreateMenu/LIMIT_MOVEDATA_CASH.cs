/*
 * Opens DataTransfer_XjzhAction as an MDI child through ActionFormEvent.doExecuteMDI, handing it a
 * parameter hash and the menu's _Form.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    ///<summary>
    /// 现金流数据迁移
    /// </summary>
    public class LIMIT_MOVEDATA_CASH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject ho = new HashObject();
            ho["parid"] = "0000100003";
            ho["dbname"] = "ac_items";
            // All three values are strings. This entry uses parid 0000100003, dbname ac_items and
            // t 17.
            ho["t"] = "17";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_XjzhAction), new object[0]), ho, _Form);
        }
    }
}
