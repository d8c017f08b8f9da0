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
    /// LIMIT_ATYPE_BASE
    /// </summary>
    public class LIMIT_ATYPE_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // Unlike most entries, this one does not use ActionFormEvent. It creates
            // CarpaClient.Base.Ac_AccountListAction and calls its own ExecuteMDI, with no
            // parameters and no owning form.
            PageAction page1;
            page1 = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.Ac_AccountListAction));
            // No _Form reaches the page along this path.
            page1.ExecuteMDI();
        }
    }
}

#pragma warning restore 1591
