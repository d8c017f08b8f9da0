/*
 * An internal menu entry that opens CarpaClient.Base.OM_PtypeClassManageSeletorAction modally
 * through ActionFormEvent.doExecuteModal, with the inherited _Form as the owning form.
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
    /// LIMIT_COMMON_STOCK_INS
    /// </summary>
    internal class LIMIT_COMMON_STOCK_INS : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The action is built with ObjFty.New<T>() rather than ObjectFactory.Create. An empty
            // HashObject is passed, so no keys are preset.
            new ActionFormEvent().doExecuteModal(ObjFty.New<CarpaClient.Base.OM_PtypeClassManageSeletorAction>(), parms, _Form);
        }
    }
}

#pragma warning restore 1591
