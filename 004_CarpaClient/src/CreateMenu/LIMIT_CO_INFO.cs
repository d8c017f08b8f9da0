/*
 * A menu entry that opens CarpaClient.Common.CorpEditAction modally through
 * ActionFormEvent.doExecuteModal. stypeid is set from MainAction.DefaultStypeId.
 */
#pragma warning disable 1591

namespace CarpaClient.CreateMenu {
    using CarpaClient.Plug;
    using CarpaClient;
    using CarpaClient.Common;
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
    /// LIMIT_CO_INFO
    /// </summary>
    public class LIMIT_CO_INFO : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // MainAction.DefaultStypeId is read each time the entry runs, not stored in a field.
            // The page therefore gets whatever value it holds at that moment.
            parms["stypeid"] = MainAction.DefaultStypeId;
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.CorpEditAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
