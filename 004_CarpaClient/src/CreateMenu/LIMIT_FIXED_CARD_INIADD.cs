/*
 * A menu entry that opens CarpaClient.Base.FixedassetscardEditAction modally through
 * ActionFormEvent.doExecuteModal, with type "add" and ini true.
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
    /// LIMIT_FIXED_CARD_INIADD
    /// </summary>
    public class LIMIT_FIXED_CARD_INIADD : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            parms["type"] = "add";
            // ini true is the one difference from the CARD_ADD entry, which passes false to the
            // same action. Swapping it opens the other mode.
            parms["ini"] = true;
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardEditAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
