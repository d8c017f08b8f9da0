/*
 * A menu entry that builds a parameter object and opens CarpaClient.Base.DeptListAction through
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
    /// LIMIT_DEPARTMENT_BASE
    /// </summary>
    public class LIMIT_DEPARTMENT_BASE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // The fixed parid "00000" matches the value passed by the area, branch and bank list
            // entries.
            parms["parid"] = "00000";
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.DeptListAction)), parms, _Form);
        }
    }
}

#pragma warning restore 1591
