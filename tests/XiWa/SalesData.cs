using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Tests.XiWa
{
    /// <summary>
    /// What the application registers for XiWa at its start (a goods base info with its cache
    /// provider, a price number type, the session's book key), and a sales list over it.
    /// </summary>
    internal static class SalesData
    {
        internal const string ProfileKey = "connectionString";

        private class GoodsConfig : XWBaseInfoConfig, IXWBaseInfoCacheDataProvider
        {
            public GoodsConfig()
            {
                KeyField = "ptypeid";
                DisplayName = "商品";
                DisplayField = "pfullname";
            }

            public override IXWBaseInfoCacheDataProvider GetCacheDataProvider() { return this; }

            public IHashObjectList GetDelta(int lastMaxVersion)
            {
                HashObjectList list = new HashObjectList();
                if (lastMaxVersion < 1)
                {
                    list.Add(new HashObject(new[] { "ptypeid", "pfullname", "xiwamaxnumber" }, "00001", "钢笔", 1));
                    list.Add(new HashObject(new[] { "ptypeid", "pfullname", "xiwamaxnumber" }, "00002", "墨水", 1));
                }
                return list;
            }
        }

        static SalesData()
        {
            XWSettings.ProfileKeySessionVarName = ProfileKey;
            XWSettings.RegisterBaseInfo("xwtestgoods", new GoodsConfig());
            XWNumberConfig.RegisterNumberType("xwtestprice", "单价", 2, XWNumberFormat.Normal, false);
        }

        internal static void Register() { }
    }

    /// <summary>A XiWa sales list: goods, bill date, quantity and amount.</summary>
    [Serializable]
    public class SalesListSource : XWDbPagerDataSource
    {
        public SalesListSource() : base("Server=127.0.0.1;Database=none") { }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table = new DataTable();
            table.Columns.Add("ptypeid", typeof(string));
            table.Columns.Add("billdate", typeof(string));
            table.Columns.Add("qty", typeof(decimal));
            table.Columns.Add("amount", typeof(decimal));
            table.Rows.Add("00001", "2024-01-05", 2m, 10m);
            table.Rows.Add("00001", "2024-02-10", 0m, 5m);
            table.Rows.Add("00002", "2024-01-20", 1m, 7m);
            table.Rows.Add("00009", "", 1m, 1m);
            return table;
        }
    }

    public class SalesListService : PageService
    {
        public override void Initialize()
        {
            Context["sales"] = new SalesListSource();
        }
    }
}
