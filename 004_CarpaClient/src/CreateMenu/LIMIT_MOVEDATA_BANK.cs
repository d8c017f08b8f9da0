/*
 * Opens DataTransfer_YhAction as an MDI page through ActionFormEvent with this menu's _Form and a
 * hash of fixed parid, dbname and t strings; dbname is ac_items, shared with three other entries.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_BANK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "0000100004";
            hash["dbname"] = "ac_items";
            hash["t"] = "6";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_YhAction)),hash, _Form);
        }
    }
}
