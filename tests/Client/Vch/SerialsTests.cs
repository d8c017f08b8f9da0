using System.Collections.Generic;
using System.Text;
using Carpa.Collections;
using CarpaClient.Vch;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The serial numbers of a bill's goods lines: a line keeps its serials as one string, the bill
    /// joins its lines' serials to check them, and a serial typed again on a line is refused.
    /// (Paths that reach UIUtils or MessageBox are left out: they hold WPF fields, which Mono cannot load.)
    /// </summary>
    public class SerialsTests
    {
        [Fact]
        public void ASerialTypedAgainOnTheLineIsFound()
        {
            var line = new HashObject();
            line["serial"] = Serials.CombineSerials(Serials.CombineSerials(null, "SN01"), "SN02");
            var errors = new StringBuilder();
            Assert.True(Serials.SerialSameCheck(line, "SN02", errors));
            Assert.Equal("SN02", errors.ToString());
            Assert.False(Serials.SerialSameCheck(line, "sn02", new StringBuilder()));
            Assert.False(Serials.SerialSameCheck(new HashObject(), "SN01", new StringBuilder()));
        }

        [Fact]
        public void TheBillJoinsTheSerialsOfItsLinesSkippingLinesWithout()
        {
            var details = new List<BillDetail>
            {
                new BillDetail { serial = "A1" },
                new BillDetail(),
                new BillDetail { serial = Serials.CombineSerials("B1", "B2") },
                new BillDetail(),
            };
            string all = Serials.CombineSerials(details);
            Assert.Equal(new[] { "A1", "B1", "B2" }, all.Split('я'));
            Assert.Equal("", Serials.CombineSerials((IList<BillDetail>)null));
        }
    }
}
