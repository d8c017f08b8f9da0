/*
 * A menu entry that opens SelneFen.Base.BeginningBillQueryConditionAction modally through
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
    /// LIMIT_INI_BILLSEARCH
    /// </summary>
    public class LIMIT_INI_BILLSEARCH : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // No parameter object is passed, so the condition page starts with nothing preset.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(SelneFen.Base.BeginningBillQueryConditionAction)), _Form);
        }
    }
}

#pragma warning restore 1591
