/*
 * A menu entry that opens CarpaClient.Service.NoInKindOutBillAction through
 * ActionFormEvent.doExecuteMDI, with the inherited _Form as the owning form.
 */
#pragma warning disable 1591

namespace CarpaClient.CreateMenu {
    using CarpaClient.Plug;
    using CarpaClient;
    using System.ComponentModel.Design;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using CarpaServer.Proxy;
    using CarpaClient.Utils;
    using Galbenia.Windows.Controls;
    using Carpa;
    using Carpa.Collections;
    
    
    /// <summary>
    /// LIMIT_INI_ENTITYSTOCKOUT
    /// </summary>
    public class LIMIT_INI_ENTITYSTOCKOUT : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // No parameters are passed. It mirrors LIMIT_INI_ENTITYPUTINSTORAGE, which opens
            // NoInKindInBillAction instead.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.NoInKindOutBillAction)), _Form);
        }
    }
}

#pragma warning restore 1591
