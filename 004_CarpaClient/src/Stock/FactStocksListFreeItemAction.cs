/*
 * Report page loaded from Stock/FactStocksListFreeItem.gaml. Its export and print permissions come
 * from the storage-balance export and print flags on Limit, not from flags of its own.
 */
namespace CarpaClient.Stock
{
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using CarpaServer.Stock.Proxy;

    public class FactStocksListFreeItemAction : ReportBasePager<FactStocksListFreeItemForm, FactStocksListFreeItemServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// Export is allowed only when LIMIT_STORAGE_BALANCE_EXPORT is true.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_BALANCE_EXPORT;
        }
        
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_BALANCE_PRINT;
        }
        
        public FactStocksListFreeItemAction(FactStocksListFreeItemForm form) : 
                base(form)
        {
        }
        
        public FactStocksListFreeItemAction()
        {
        }
        
        protected override FactStocksListFreeItemForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksListFreeItemForm>("Stock/FactStocksListFreeItem.gaml");
        }
    }
}
