using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.ClientFramework.Other
{
    /// <summary>
    /// The master fields a page gives a report, as the bills' print handlers add, place and
    /// remove them, and the report styles a page offers.
    /// </summary>
    public class ReportFieldsTests
    {
        [Fact]
        public void MasterFieldsKeepTheirOrderAndGoAfterTheNamedField()
        {
            var e = new ReportGetMasterDataEventArgs(ReportExecuteAction.Print);
            e.AddMasterField("单据编号", "number", false);
            e.AddMasterField("持卡人", "vipholdername", true);
            e.AddMasterField("经手人", "efullname", true);
            e.AddMasterField("储值卡号：", "moneycardno", true, true, "vipholdername");
            e.RemoveMasterField("单据编号");

            Assert.Equal(new[] { "vipholdername", "moneycardno", "efullname" }, System.Linq.Enumerable.Select(e.MasterFields, f => f.dataField));
            Assert.True(e.MasterFields[1].hidden);
        }

        [Fact]
        public void AStyleIsAppendedOnceAndChosenByName()
        {
            var e = new ReportInitStyleEventArgs(new[] { "默认" }, 0);
            Assert.Equal(1, e.AppendStyle("零售小票"));
            Assert.Equal(-1, e.AppendStyle("零售小票"));
            e.SetStyleIndex("零售小票");
            Assert.Equal(1, e.StyleIndex);
            e.SetStyleIndex("没有的样式");
            Assert.Equal(-1, e.StyleIndex);
        }

        [Fact]
        public void ACachedRowIsReadUntilItIsInvalidated()
        {
            XWClientBaseInfoCache.UpdateCache("btype", "typeid", "00001", new HashObject(new[] { "fullname" }, "客户甲"));
            Assert.Equal("客户甲", XWClientBaseInfoCache.GetRowData("btype", "00001")["fullname"]);
            Assert.Equal("客户甲", XWClientBaseInfoCache.GetRecord("btype", "fullname", new[] { "00001", "00002" })["00001"]);

            XWClientBaseInfoCache.InvalidateBaseInfoCache("btype", "00001");
            Assert.Null(XWClientBaseInfoCache.GetRowData("btype", "00001"));
        }
    }
}
