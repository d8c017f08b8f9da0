using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// What the pages read through AppUtilsClient: the names of base info from the client's
    /// cache, and whether a code is one of a list (editions, bill types).
    /// </summary>
    public class AppUtilsClientTests
    {
        [Fact]
        public void PageReadsTheCachedNameOfABaseInfo()
        {
            var row = new HashObject();
            row["efullname"] = "张三";
            row["usesl"] = "0";
            XWClientBaseInfoCache.UpdateCache("etype", "etypeid", "00012", row);
            Assert.Equal("张三", AppUtilsClient.GetBaseInfoCacheKeyValue("etype", "00012", "efullname"));
            Assert.Equal("0", AppUtilsClient.GetbaseInfoCach("ETYPE", "00012").GetValue<string>("usesl", string.Empty));
        }

        [Fact]
        public void BaseInfoNotCachedReadsAsNothing()
        {
            XWClientBaseInfoCache.InvalidateBaseInfoCache("ktype", "00099");
            Assert.Null(AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", "00099", "kfullname"));
            Assert.Equal(string.Empty, AppUtilsClient.GetbaseInfoCach("ktype", "00099").GetValue<string>("usesl", string.Empty));
        }

        [Fact]
        public void PageChangeStopsWhileTheAccountSetIsNotActivated()
        {
            new SysData().SetData(new HashObject());
            Assert.Throws<AbortException>(() => AppUtilsClient.CheckActiveThrowMessage());
            var sysdata = new HashObject();
            sysdata["IfValidateAccount"] = false;
            new SysData().SetData(sysdata);
            var refused = Assert.Throws<AbortException>(() => AppUtilsClient.CheckActiveThrowMessage());
            Assert.Contains("没有被激活", refused.Message);
        }

        [Fact]
        public void ListContainsMatchesWholeItemsOnly()
        {
            Assert.True(AppUtilsClient.ListContains(AppUtilsClient.V3VersionList, "V3_Dn"));
            Assert.False(AppUtilsClient.ListContains(AppUtilsClient.V3VersionList, "V3"));
            Assert.False(AppUtilsClient.ListContains("300,301,313", "30"));
            Assert.False(AppUtilsClient.ListContains(null, "300"));
        }
    }
}
