/*
 * A menu entry that opens CarpaClient.Base.FixedassetscardEditAction modally through
 * ActionFormEvent.doExecuteModal, with type "add" and ini false.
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
    /// LIMIT_FIXED_CARD_ADD
    /// </summary>
    public class LIMIT_FIXED_CARD_ADD : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            parms["type"] = "add";
            // This flag is the one difference from the INIADD entry, which opens the same edit
            // action with ini true.
            parms["ini"] = false;
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardEditAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
