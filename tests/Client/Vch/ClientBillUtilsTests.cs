using Carpa.Collections;
using CarpaClient;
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

        [Fact]
        public void AnExpenseBillTakesTheReceivableTermOfAPartnerRecordWithoutTypeid()
        {
            // expense-to-receivable setting 1: an expense bill is a receipt unless the partner is a supplier (00002)
            var sysdata = new HashObject();
            sysdata["expensetoar"] = 1;
            new SysData().SetData(sysdata);
            var partner = new HashObject();
            partner["arlimittime"] = 30;
            Assert.Equal(30, ClientBillUtils.CalcAlertDay(partner, "2026-01-10", (int)BillType.Bill_Expense));
        }
    }
}
