/*
 * A menu entry that opens CarpaClient.QP.Base.ExpAndCommentAction as an MDI page through
 * ActionFormEvent. ntype is set to "com".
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
    /// LIMIT_COMMON_EXPANDCOM_COM
    /// </summary>
    public class LIMIT_COMMON_EXPANDCOM_COM : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The EXP entry opens the same action class with ntype "exp", so this value is what
            // tells the two entries apart.
            parms["ntype"] = "com";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Base.ExpAndCommentAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
