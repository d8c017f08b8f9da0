/*
 * Opens DataTransfer_BtypeAction as an MDI page with a hash naming the btype table; it shares
 * table and action with the BTYPE2 entry and differs only in its parid and t values.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_BTYPE1 : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00001";
            hash["dbname"] = "btype";
            hash["t"] = "2";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_BtypeAction)),hash, _Form);
        }
    }
}
