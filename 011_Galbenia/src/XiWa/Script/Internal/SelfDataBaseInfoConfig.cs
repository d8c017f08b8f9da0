/*
 * Describes a user-defined data type as a base-info source. The constructor fixes the key, display
 * and version fields and the default display columns. GetCacheDataProvider gives the cache a
 * provider that reads this type's rows from the self-data table.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script.Internal
{
    class SelfDataBaseInfoConfig:XWBaseInfoConfig
    {
        int dataTypeId;
        class SelfDataBaseInfoCacheProvider : IXWBaseInfoCacheDataProvider
        {
            int dataTypeId;
            public SelfDataBaseInfoCacheProvider(int dataTypeId)
            {
                this.dataTypeId = dataTypeId;
            }
            /// <summary>
            /// Makes sure the table exists, then returns every row of this dataTypeId whose
            /// XiWaMaxNumber is at least lastMaxVersion. The bound is inclusive, so with
            /// lastMaxVersion 40, rows at version 40 come back again. Values are passed as
            /// parameters; only the table name is formatted into the text.
            /// </summary>
            public IHashObjectList GetDelta(int lastMaxVersion)
            {
                IHashObjectList list=new HashObjectList();
                using (DbHelper helper = SelfDataAppUtils.CreateDbHelper())
                {
                    XWTableManager.CreateSelfData(helper);
                    helper.AddParameter("@lastMaxVersion", lastMaxVersion);
                    helper.AddParameter("@dataTypeId", dataTypeId);
                    list = helper.Select(String.Format("select * from {0} where dataTypeId = @dataTypeId \r\n"+
                                                    "and XiWaMaxNumber>=@lastMaxVersion",
                                                    SelfDataAppUtils.XWSelfDataTable));
                }
                return list;
            }
        }

        public SelfDataBaseInfoConfig(int dataTypeId, string dataTypeName)
        {
            this.dataTypeId = dataTypeId;
            KeyField = "typeid";
            DisplayName = dataTypeName;
            DisplayField = "fullname";
            RootLayerIdLength = 5;
            MaxLayer = 10;
            BaseInfoMaxVersionField = "XiWaMaxNumber";
            AddDisplayField(XWFieldType.Text, "usercode", "编号", 100, null);
            AddDisplayField(XWFieldType.Text, "fullname", "全名", 200, null);
            AddDisplayField(XWFieldType.Text, "pycode", "拼音码", 80, null);
            AddDisplayField(XWFieldType.Text, "field1", "自定义一", 80, null);
            AddDisplayField(XWFieldType.Text, "field2", "自定义二", 80, null);
            AddDisplayField(XWFieldType.Text, "field3", "自定义三", 80, null);
            AddDisplayField(XWFieldType.Text, "field4", "自定义四", 80, null);
            AddFixedCacheField("sonnum");
        }
        /// <summary>
        /// Each call returns a new provider bound to this config's dataTypeId.
        /// </summary>
        public override IXWBaseInfoCacheDataProvider GetCacheDataProvider()
        {
            IXWBaseInfoCacheDataProvider provider = new SelfDataBaseInfoCacheProvider(dataTypeId);
            return provider;
        }
    }
}
