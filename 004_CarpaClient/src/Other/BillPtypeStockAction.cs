/*
 * Builds the page action's form by loading the markup at Other/BillPtypeStock.gaml through
 * GamlReader, and otherwise relies entirely on the base page action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using CarpaClient.Tc;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Other
{
    public class BillPtypeStockAction : PageAction<BillPtypeStockForm, BillPtypeStockServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillPtypeStockAction(BillPtypeStockForm form)
            : base(form)
        {
        }

        public BillPtypeStockAction()
        {
        }

        #region 重载

        protected override BillPtypeStockForm CreateForm()
        {
            // The path is a plain string, so moving or renaming the gaml file is not caught at
            // compile time.
            return GamlReader.LoadForm<BillPtypeStockForm>("Other/BillPtypeStock.gaml");
        }

        #endregion
    }
}
