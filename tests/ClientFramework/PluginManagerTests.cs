using System;
using System.Linq;
using Galbenia.Windows.Framework.Models;
using Galbenia.Windows.Framework.Plugins;
using Xunit;
using Action = Galbenia.Windows.Framework.Models.Action;

namespace Tests.ClientFramework
{
    /// <summary>
    /// The plugin descriptions of the downloaded configuration, as BootLoaderApplication loads
    /// them before it runs an action.
    /// </summary>
    public class PluginManagerTests
    {
        [Fact]
        public void ConfigsGiveActionsWithTheirTypePropertiesAndAttachPluginsToDownload()
        {
            PluginManager manager = new PluginManager();
            manager.LoadPlugin("Sales/Sales.config",
                "<Plugin Assembly=\"Sales\">" +
                "  <Action Name=\"SaleBill\" Type=\"Sales.SaleBillAction\" LimitID=\"7\"><Property Name=\"Title\" Value=\"销售单\" /></Action>" +
                "  <Action Name=\"Report\" Type=\"Sales.Reports.ReportAction, SalesReports\" />" +
                "</Plugin>");
            manager.LoadPlugin("Stock/Stock.config",
                "<Plugin Assembly=\"Stock\"><AttachAction Name=\"StockCheck\" Target=\"SaleBill\" Type=\"Stock.SaleBillStockCheck\" /></Plugin>");
            manager.Init();

            Action saleBill = manager.GetAction("SaleBill");
            Assert.Equal("Sales.SaleBillAction", saleBill.TypeFullName);
            Assert.Equal("Sales", saleBill.TypeAssemblyName);
            Assert.Equal(7UL, saleBill.LimitID);
            Assert.Equal("销售单", Assert.Single(saleBill.Properties).Value);
            Assert.Equal("Stock", Assert.Single(saleBill.NeedDownloadAttachActionPlugins).Assembly);
            Assert.Equal("SalesReports", manager.GetAction("Report").TypeAssemblyName);
            Assert.Empty(manager.GetAction("Report").NeedDownloadAttachActionPlugins);
            Assert.Throws<InvalidOperationException>(() => manager.GetAction("Missing"));
        }

        [Fact]
        public void MenuItemsGoBehindTheirAfterAndOneNamingItselfStays()
        {
            MenuItemCollection menu = new MenuItemCollection {
                new MenuItem { Name = "Sale", After = "sale" },
                new MenuItem { Name = "Stock", After = "Buy" },
                new MenuItem { Name = "Buy" },
            };

            Assert.Equal(new[] { "Buy", "Stock", "Sale" }, menu.Sort().Select(item => item.Name));
        }
    }
}
