/*
 * Opens the general DataTransferAction, not a table-specific subclass, as an MDI page, passing
 * this menu's _Form and a hash of fixed parid, dbname and t strings naming QP_RepairAutoType.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    public class LIMIT_MOVEDATA_QP_REPAIRAUTOTYPE:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00000";
            hash["dbname"] = "QP_RepairAutoType";
            hash["t"] = "12";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransferAction)), hash, _Form);
        }
    }
}
