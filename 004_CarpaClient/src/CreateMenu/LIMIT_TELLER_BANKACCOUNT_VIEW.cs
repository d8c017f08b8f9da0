/*
 * A menu entry that builds a parameter object and opens CarpaClient.Base.Te_BankAccountListAction
 * through ActionFormEvent.doExecuteMDI, with the inherited _Form as the owning form.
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
    /// LIMIT_TELLER_BANKACCOUNT_VIEW
    /// </summary>
    public class LIMIT_TELLER_BANKACCOUNT_VIEW : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // parid is fixed at "00000", matching the financial-institution entry that opens
            // Te_BankListAction.
            parms["parid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.Te_BankAccountListAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
