/*
 * Opens DataTransfer_GdzcAction as an MDI page with a hash on the ac_items table; bank, expense
 * and income entries share that table but pass other parid, t and action types.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_FIXED : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "0000100002";
            hash["dbname"] = "ac_items";
            hash["t"] = "9";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_GdzcAction)), hash, _Form);
        }
    }
}
