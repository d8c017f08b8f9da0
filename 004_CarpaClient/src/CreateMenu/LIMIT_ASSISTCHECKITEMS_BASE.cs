/*
 * A menu entry that opens SelneFen.Base.CustomAssistCheckItemsAction through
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
    /// LIMIT_ASSISTCHECKITEMS_BASE
    /// </summary>
    public class LIMIT_ASSISTCHECKITEMS_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // This overload takes no parameter object, so the page opens with no preset values,
            // unlike the entries that pass a parid.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SelneFen.Base.CustomAssistCheckItemsAction)), _Form);
        }
    }
}

#pragma warning restore 1591
