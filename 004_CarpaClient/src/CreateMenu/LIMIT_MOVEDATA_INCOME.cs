/*
 * Opens DataTransfer_QtsrAction as an MDI page with a hash on the ac_items table; bank, expense
 * and fixed entries share that table but pass other parid, t and action types.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_INCOME : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "0000300003";
            hash["dbname"] = "ac_items";
            hash["t"] = "7";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_QtsrAction)),hash, _Form);
        }
    }
}
