/*
 * Opens DataTransfer_StypeAction, rather than the shared DataTransferAction, as an MDI child. It
 * passes the menu's _Form and a hash whose dbname is stype.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;

using CarpaClient.Service;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 分支机构迁移
    /// </summary>
    public class LIMIT_STYPE_MOVE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject ho = new HashObject();
            ho["parid"] = "00000";
            ho["dbname"] = "stype";
            // t is the string "16" and parid is 00000, so the table choice rests on dbname and t.
            ho["t"] = "16";

            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_StypeAction), new object[0]), ho, _Form);
        }
    }
}
