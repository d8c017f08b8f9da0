/*
 * Opens DataTransfer_AreaAction as an MDI page through ActionFormEvent, passing this menu's _Form
 * and a hash whose parid, dbname and t keys hold fixed strings, with dbname set to areatype.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_AREA : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00000";
            hash["dbname"] = "areatype";
            hash["t"] = "10";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_AreaAction)), hash, _Form);
        }
    }
}
