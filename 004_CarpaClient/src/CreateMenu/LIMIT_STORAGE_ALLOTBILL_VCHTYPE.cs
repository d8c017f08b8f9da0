/*
 * A menu entry that opens CarpaClient.Stock.StockAllotAction through ActionFormEvent.doExecuteMDI,
 * with the inherited _Form as the owning form.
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
    /// LIMIT_STORAGE_ALLOTBILL_VCHTYPE
    /// </summary>
    public class LIMIT_STORAGE_ALLOTBILL_VCHTYPE : BaseMenu {
        
        /// <summary>
        /// ExecuteCreatPage
        /// </summary>
        public override void ExecuteCreatPage() {
            // No parameters are passed. The stock-in and stock-out entries open their own Stock
            // actions the same way.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stock.StockAllotAction)), _Form);
        }
    }
}

#pragma warning restore 1591
