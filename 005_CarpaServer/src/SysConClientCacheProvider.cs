using System;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// Sends the system switches (table SysCon, [Order] =&gt; Stats) to the client cache under the
    /// name "syscon", which the client's SysCon reads by order.
    /// </summary>
    public class SysConClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "syscon";

        public object GetData()
        {
            IHashObject data = new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                foreach (IHashObject row in db.Select("SELECT [Order], Stats FROM SysCon"))
                {
                    object stats = row["stats"];
                    data[row["order"].ToString()] = stats == null || stats == DBNull.Value ? 0 : Convert.ToInt32(stats);
                }
            }
            return data;
        }
    }
}
