/*
 * Opens DataTransfer_KtypeAction as an MDI page through ActionFormEvent, passing this menu's _Form
 * and a hash of fixed parid, dbname and t strings, with dbname set to stock.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_KTYPE :BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00000";
            hash["dbname"] = "stock";
            hash["t"] = "5";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_KtypeAction)),hash, _Form);
        }
    }
}
