/*
 * A menu entry that creates CarpaClient.Base.AC_AccountMultiLevelAction and calls ExecuteMDI on
 * the page directly. It does not go through ActionFormEvent.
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
    /// LIMIT_ATYPE_MULLEVEL_QUERY
    /// </summary>
    public class LIMIT_ATYPE_MULLEVEL_QUERY : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            PageAction page1;
            page1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.AC_AccountMultiLevelAction));
            // No parameter object and no _Form are passed, so the page opens with its own
            // defaults.
            page1.ExecuteMDI();
        }
    }
}

#pragma warning restore 1591
