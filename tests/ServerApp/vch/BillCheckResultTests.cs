using CarpaServer.Vch;
using Xunit;

namespace Tests.ServerApp.Vch
{
    /// <summary>
    /// A bill check that fails hands the client its result (VchUtils, PassVch_CheckException): the
    /// kind the client answers, the formatted message, and the index of the check to skip once the
    /// user confirms.
    /// </summary>
    public class BillCheckResultTests
    {
        [Fact]
        public void AFailedConfirmCheckCarriesItsKindMessageAndIndex()
        {
            VchUtils.CheckBillConfirm(false, 3, "第{0}行价格为零", 2);

            PassVch_CheckException e = Assert.Throws<PassVch_CheckException>(() => VchUtils.CheckBillConfirm(true, 3, "第{0}行价格为零", 2));
            Assert.Equal("billconfirm", e.Result["type"]);
            Assert.Equal("第2行价格为零", e.Message);
            Assert.Equal(3, e.Result["checkindex"]);

            e = Assert.Throws<PassVch_CheckException>(() => VchUtils.CheckError(true, "仓库不能为空"));
            Assert.Equal("error", e.Result["type"]);
        }

        [Fact]
        public void ABillTypeListIsMatchedByWholeEntries()
        {
            Assert.True(VchUtils.CheckExists("34", "11,34,45"));
            Assert.False(VchUtils.CheckExists("3", "11,34,45"));
        }
    }
}
