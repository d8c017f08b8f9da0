using CarpaServer.vch;
using Xunit;

namespace Tests.ServerApp.Vch
{
    /// <summary>
    /// How a bill's type decides its partner's receivable/payable balance when the bill is saved:
    /// which side comes first (VchServiceUtils_BaseInfo's ysyftotal) and which advance account takes it.
    /// </summary>
    public class AdvanceAccountRulesTests
    {
        [Theory]
        [InlineData("11", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AR)]
        [InlineData("45", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AR)]
        [InlineData("222", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AR)]
        [InlineData("6", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AP)]
        [InlineData("234", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_Priority_AP)]
        [InlineData("17", VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type.YSYFTotal_None)]
        public void SalesComeToReceivablesAndPurchasesToPayables(string vchType, VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type expected)
        {
            Assert.Equal(expected, (VchServiceUtils_VchSet.e_VCH_YSYFTotal_Type)VchServiceUtils_VchSet.CheckVch_YSYFTotal(vchType));
        }

        [Fact]
        public void AdvancesGoToTheReceivedOrPaidAccountOrNone()
        {
            Assert.Equal(VchServiceUtils_BillAtypeId.DF_YUSHOU, VchServiceUtils_VchSet.GetVch_YSYFAtype("24"));
            Assert.Equal(VchServiceUtils_BillAtypeId.DF_YUFU, VchServiceUtils_VchSet.GetVch_YSYFAtype("34"));
            Assert.Equal("", VchServiceUtils_VchSet.GetVch_YSYFAtype("17"));
        }
    }
}
