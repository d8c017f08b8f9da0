using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// Master-data transfer for table "ptype"; "parid" and "t" are passed to DataTransfer_PtypeAction
    /// unchanged.
    /// </summary>
    public class LIMIT_MOVEDATA_PTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            IHashObject hash = new HashObject();
            hash["parid"] = "00000";
            hash["dbname"] = "ptype";
            hash["t"] = "1";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(DataTransfer_PtypeAction)),hash, _Form);
        }
    }
}
