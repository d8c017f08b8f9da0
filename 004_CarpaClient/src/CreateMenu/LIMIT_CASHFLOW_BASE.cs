/*
 * A menu entry that builds a parameter object and opens
 * CarpaClient.Base.Ac_CashMoneyItemsListAction through ActionFormEvent.doExecuteMDI. The inherited
 * _Form is passed as the owning form.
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
    /// LIMIT_CASHFLOW_BASE
    /// </summary>
    public class LIMIT_CASHFLOW_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The page is given the same fixed parid, "00000", as the other list entries that take
            // one.
            parms["parid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.Ac_CashMoneyItemsListAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
