/*
 * Opens DataTransfer_EtypeAction as an MDI page through ActionFormEvent, passing this menu's _Form
 * and a hash of fixed parid, dbname and t strings, with dbname set to employee.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_ETYPE :BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00000";
            hash["dbname"] = "employee";
            hash["t"] = "4";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_EtypeAction)),hash, _Form);
        }
    }
}
