using System.Collections.Generic;
using CarpaClient.ReportSelectorBase;
using Xunit;

namespace Tests.Client.ReportSelectorBase
{
    /// <summary>
    /// The report selectors (RSSingle, RSMore, SearchOperator, the batch deletes) show the base
    /// info list of their selector type ("vp" from "mfavp") through RsUtilsClient: its XW type
    /// name and list configuration, as SearchOneAction gives each base info.
    /// </summary>
    public class RsUtilsClientTests
    {
        [Fact]
        public void EachSelectorTypeGivesItsBaseInfoListAndAnUnknownOneThrows()
        {
            var lists = new Dictionary<string, KeyValuePair<string, int>>
            {
                { "vp", new KeyValuePair<string, int>("ptype", 1) },
                { "vb", new KeyValuePair<string, int>("btype", 2) },
                { "ve", new KeyValuePair<string, int>("etype", 5) },
                { "vk", new KeyValuePair<string, int>("ktype", 6) },
                { "vd", new KeyValuePair<string, int>("dtype", 7) },
                { "va", new KeyValuePair<string, int>("areatype", 12) },
                { "vs", new KeyValuePair<string, int>("stype", 13) }
            };
            foreach (var list in lists)
            {
                Assert.Equal(list.Value.Key, RsUtilsClient.GetXwBaseTypeName(list.Key));
                Assert.Equal(list.Value.Value, RsUtilsClient.GetXwBaseTypeConfigID(list.Key));
            }
            // "pi" (the inventory type selector's) has no such list
            Assert.Throws<KeyNotFoundException>(() => RsUtilsClient.GetXwBaseTypeName("pi"));
        }
    }
}
