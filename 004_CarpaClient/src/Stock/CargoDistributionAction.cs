using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存货位分布查询: the goods' stock by cargo location, opened by the stock status list and
    /// line pages with the branch, warehouse, goods and date; the book-stock twin of
    /// FactStocksCargoDistributionAction, whose page shows the server's query as it stands.
    /// </summary>
    public class CargoDistributionAction : PageAction<CargoDistributionForm, CargoDistributionServiceProxy>
    {
        public CargoDistributionAction(CargoDistributionForm form) : base(form) { }

        public CargoDistributionAction() { }

        protected override CargoDistributionForm CreateForm()
        {
            return GamlReader.LoadForm<CargoDistributionForm>("Stock/CargoDistribution.gaml");
        }
    }
}
