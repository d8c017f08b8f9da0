using Carpa.Collections;
using CarpaClient.Bill;
using Xunit;

namespace Tests.Client.Bill
{
    /// <summary>
    /// A bill's detail row as its checks read it (BillDetialModel over the grid row's data): a
    /// row without a discount is undiscounted (1, not 0, which the discount checks reject), a
    /// blank total is zero, a row is a gift by its status, and its number is one-based for
    /// the checks' messages ("第{0}行").
    /// </summary>
    public class BillDetialModelTests
    {
        public BillDetialModelTests()
        {
            // the digit settings the client caches at its start ("digitconfig"); rows are rounded by them
            var config = new HashObject();
            config["qty"] = 4; config["price"] = 4; config["total"] = 2; config["discount"] = 2; config["translaterate"] = 4;
            new CarpaClient.DigitConfig().SetData(config);
        }

        [Fact]
        public void ARowWithoutDiscountOrTotalIsUndiscountedAndZero()
        {
            var row = new HashObject();
            row["ptypeid"] = "00001";
            row["qty"] = 3m;
            row["total"] = "";
            row["__rowIndex"] = 0;

            var detail = new BillDetialModel(row);

            Assert.Equal(1m, detail.Discount);
            Assert.Equal(0m, detail.Total);
            Assert.Equal(1, detail.RowIndex);
            Assert.False(detail.Gifts);
        }

        [Fact]
        public void ARowIsAGiftByItsStatus()
        {
            var row = new HashObject();
            row["pstutas"] = "赠品";
            row["discount"] = 0.8m;

            var detail = new BillDetialModel(row);

            Assert.True(detail.Gifts);
            Assert.Equal("赠品", detail.State);
            Assert.Equal(0.8m, detail.Discount);
        }
    }
}
