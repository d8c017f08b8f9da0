using Carpa.Collections;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The line checks the bill pages run before a save.
    /// </summary>
    public class ClientBillUtilsTests
    {
        static IHashObject Line(decimal qty, decimal sideqty)
        {
            return new HashObject(new string[] { "qty", "sideqty", "__rowIndex" }, new object[] { qty, sideqty, 2 });
        }

        [Fact]
        public void ALineQuantityIsRefusedBelowZeroAndAtZeroOnlyWithoutASideQuantity()
        {
            // as StockDetailValidation checks a line
            Assert.Equal("第3行数量录入错误！", ClientBillUtils.CheckSaveBillDataQty(Line(-1, 5), VchType.销售单, "Grid"));
            Assert.Equal("", ClientBillUtils.CheckSaveBillDataQty(Line(0, 2), VchType.销售单, "Grid"));
            Assert.Equal("第3行的数量和副单位数量不能同时为0！", ClientBillUtils.CheckSaveBillDataQty(Line(0, 0), VchType.销售单, "Grid"));
            Assert.Equal("", ClientBillUtils.CheckSaveBillDataQty(Line(4, 0), VchType.销售单, "Grid"));
        }
    }
}
