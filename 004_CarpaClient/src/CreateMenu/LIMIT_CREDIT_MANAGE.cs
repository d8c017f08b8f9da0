/*
 * A menu entry that opens CarpaClient.Base.BTypeCreditAction as an MDI page through
 * ActionFormEvent, with the inherited _Form as the owning form.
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
    /// LIMIT_CREDIT_MANAGE
    /// </summary>
    public class LIMIT_CREDIT_MANAGE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // ntype "exp" is passed, the same key and value that the EXP menu entry gives
            // ExpAndCommentAction.
            parms["ntype"] = "exp";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BTypeCreditAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
