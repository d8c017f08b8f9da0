using CarpaClient;
using CarpaServer.Common.Proxy;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The bill-type sets the bill pages branch on, read from the codes the server sends with a bill.
    /// </summary>
    public class VchTypeHelperTests
    {
        [Fact]
        public void OrderSetHoldsTheOrderBillsItsCallersName()
        {
            // PrintRunner saves an order before printing ("您确定要保存订单并打印吗？"), GoodsPage.BillNavigation saves 采购订单 unposted.
            Assert.True(VchTypeHelper.OrderVchtypes((VchType)300));
            Assert.True(VchTypeHelper.OrderVchtypes((VchType)301));
            Assert.True(VchTypeHelper.OrderVchtypes(VchType.SaleOrder));
            Assert.False(VchTypeHelper.OrderVchtypes((VchType)11));
            Assert.False(VchTypeHelper.OrderVchtypes(VchType.OrderBy));
        }

        [Fact]
        public void TheTablesAbbreviationIsTheCodeThatClientAndServerRead()
        {
            // 销售换货单 XH 160 in BillTypeExt's table: the client's double-grid set and the server's read the same bill.
            Assert.Equal("XH", BillType.XH.CheckBillInfo(2, 1));
            Assert.True(BillType.XH.IsDoubleGrid());
            Assert.True(CarpaServer.Common.BillTypesHelper.IfDoubleGrid((CarpaServer.Common.BillType)(int)BillType.XH));
            Assert.Equal((int)BillType.XH, (int)VchType.销售换货单);
        }

        [Fact]
        public void SetsWithoutANamedMemberReadTheTablesFeatureCodes()
        {
            // 销售出库单 XK 11 AB1EKP, 收款单 4 B1B2E, 同价调拨 17 EKKP, 销售订单 300
            Assert.True(VchTypeHelper.CheckStockNegtVchtypes((VchType)11, "Grid"));
            Assert.False(VchTypeHelper.CheckStockNegtVchtypes((VchType)4, "Grid"));
            Assert.True(VchTypeHelper.MutilStocksVchtypes((VchType)11));
            Assert.False(VchTypeHelper.MutilStocksVchtypes((VchType)17));
            Assert.True(VchTypeHelper.TaxVchtypes((VchType)11));
            Assert.True(VchTypeHelper.NoSNVchtypes((VchType)4));
            Assert.True(VchTypeHelper.NotBeforeSettlePrintVchtypes((VchType)300));
            Assert.False(VchTypeHelper.NotBeforeSettlePrintVchtypes((VchType)11));
        }
    }
}
