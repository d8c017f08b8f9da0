using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 基本信息记录的写入（分支机构、机构、CRM 客户等无存储过程可用的）：页面送来的数据中属于
    /// fields 的那些列（不分大小写），值作参数
    /// </summary>
    internal static class BaseRecordHelper
    {
        /// <summary>
        /// data 中属于 fields 的列（取 fields 的写法）与其值
        /// </summary>
        public static IDictionary<string, object> Pick(IHashObject data, string[] fields)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (string field in fields)
            {
                foreach (KeyValuePair<string, object> pair in data)
                {
                    if (string.Equals(pair.Key, field, StringComparison.OrdinalIgnoreCase))
                    {
                        values[field] = pair.Value;
                        break;
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// 改 table 中 keyField 为 key 的记录的这些列；data 中没有其中任何一列时不改，返回 0
        /// </summary>
        public static int Update(DbHelper db, string table, string keyField, object key, string[] fields, IHashObject data)
        {
            IDictionary<string, object> values = Pick(data, fields);
            if (values.Count == 0) return 0;
            values[keyField] = key;
            return db.Update(table, keyField, values);
        }

        /// <summary>
        /// 在 parid 下新增 table 的一条记录：编号由 FzcreateId 分配，上级的 SonNum、SonCount 加一；
        /// 返回新编号，分配失败时为空串
        /// </summary>
        public static string InsertUnder(DbHelper db, string table, string keyField, string parid, string[] fields, IHashObject data)
        {
            string columns = "", names = "";
            int i = 0;
            foreach (KeyValuePair<string, object> pair in Pick(data, fields))
            {
                columns += ", [" + pair.Key + "]";
                names += ", @p" + i;
                db.AddParameter("@p" + i++, pair.Value);
            }
            db.AddParameter("@parid", parid);
            db.AddParameter("@table", table);
            string t = "[" + table + "]", k = "[" + keyField + "]";
            // FzcreateId and the tree columns (ParID, Leveal, SonNum, SonCount, Deleted) as MpoService's new product runs them
            object typeid = db.ExecuteScalerSQL("SET NOCOUNT ON DECLARE @typeid VARCHAR(50), @sonnum INT, @soncount INT, @parrec INT, @ret INT "
                + "EXEC @ret = FzcreateId @parid, @table, @typeid OUT, @sonnum OUT, @soncount OUT, @parrec OUT "
                + "IF @ret >= 0 BEGIN "
                + "INSERT INTO " + t + " (" + k + ", ParID, Leveal, SonNum, SonCount, Deleted" + columns + ") "
                + "SELECT @typeid, @parid, ISNULL((SELECT Leveal FROM " + t + " WHERE " + k + " = @parid), 0) + 1, 0, 0, 0" + names + " "
                + "UPDATE " + t + " SET SonNum = @sonnum + 1, SonCount = @soncount + 1 WHERE " + k + " = @parid END "
                + "SELECT CASE WHEN @ret < 0 THEN '' ELSE @typeid END");
            return Convert.ToString(typeid);
        }
    }
}
