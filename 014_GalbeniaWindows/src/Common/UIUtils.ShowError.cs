// Written after its caller, the older bill generation's unit switch (CarpaClient.vch.GoodsBillBase.GridEvents
// OnUnitDoubleClick, a GetPtype reply's Error), and WebServiceProxy.HandleError beside it.
using System;

namespace Galbenia.Windows.Common
{
    public static partial class UIUtils
    {
        /// <summary>
        /// Reports the error of a failed call to the user as a call without its own failure report
        /// does (Carpa.Net.WebServiceProxy.HandleError).
        /// </summary>
        public static void ShowError(Exception ex)
        {
            Carpa.Net.WebServiceProxy.HandleError(ex);
        }
    }
}
