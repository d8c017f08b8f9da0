/*
 * A menu entry that opens CarpaClient.Base.FixedassetscardInputAction modally through
 * ActionFormEvent.doExecuteModal, with the inherited _Form as the owning form.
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
    /// LIMIT_FIXED_CARDLIST_SEARCH
    /// </summary>
    public class LIMIT_FIXED_CARDLIST_SEARCH : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // inputtype "list" is the one preset value. The input page receives it in its
            // parameter object.
            parms["inputtype"] = "list";
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardInputAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
