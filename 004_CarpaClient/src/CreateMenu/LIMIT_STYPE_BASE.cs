/*
 * A menu entry that builds a parameter object and opens CarpaClient.Base.StypeListAction through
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
    /// LIMIT_STYPE_BASE
    /// </summary>
    public class LIMIT_STYPE_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The fixed parid "00000" is the same value the area, department and bank list entries
            // pass.
            parms["parid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.StypeListAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
