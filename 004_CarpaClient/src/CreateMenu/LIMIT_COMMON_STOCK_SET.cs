/*
 * An internal menu entry that opens CarpaClient.Base.OM_PtypeClassListAction as an MDI page,
 * created through ObjFty.New<T>(), with type and ini parameters.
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
    /// LIMIT_COMMON_STOCK_SET
    /// </summary>
    internal class LIMIT_COMMON_STOCK_SET : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            Carpa.Collections.IHashObject parms;
            parms = new Carpa.Collections.HashObject();
            // type "add" with ini true is the same pair that the fixed-asset INIADD entry passes
            // to its edit page.
            parms["type"] = "add";
            parms["ini"] = true;
            new ActionFormEvent().doExecuteMDI(ObjFty.New<CarpaClient.Base.OM_PtypeClassListAction>(), parms, _Form);
        }
    }
}

#pragma warning restore 1591
