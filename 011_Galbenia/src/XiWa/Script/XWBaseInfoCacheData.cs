using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 从帐套数据库的基础信息表取缓存增量：版本（UpdateTag）大于上次最大版本的记录
    /// </summary>
    public class XWBaseInfoCacheData : IXWBaseInfoCacheDataProvider
    {
        private readonly string tableName;

        public XWBaseInfoCacheData(string tableName)
        {
            this.tableName = tableName;
        }

        public IHashObjectList GetDelta(int lastMaxVersion)
        {
            using (DbHelper dbHelper = new DbHelper(XWSettings.QueryConnectionString, true))
            {
                dbHelper.AddParameter("@lastMaxVersion", lastMaxVersion);
                return dbHelper.Select(string.Format("select * from [{0}] where UpdateTag > @lastMaxVersion", tableName));
            }
        }
    }
}
