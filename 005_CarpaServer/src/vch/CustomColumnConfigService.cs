/*
 * Lets users rename custom columns. Setup loads the first CustomFieldCount rows of
 * CustomColumnConfig into the grid, taking that count from the web config. saveConfig replaces the
 * whole table with the submitted name pairs, truncating and then inserting within a single SQL
 * batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Collections;
namespace CarpaServer.Vch
{
    [NeedLogin]
    public class CustomColumnConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["gridDataSource"] = GetDataSource();
        }
        private DataTable GetDataSource()
        {
            int count = Convert.ToInt32(AppUtils.GetWebConfigKeyValue("CustomFieldCount"));
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                string sql = @"select top " + count + " * from CustomColumnConfig ";
                return dh.ExecuteSQL(sql);
            }

        }

        [WebMethod]
        public bool saveConfig(IList data)
        {
            int count = Convert.ToInt32(AppUtils.GetWebConfigKeyValue("CustomFieldCount"));
            StringBuilder sb = new StringBuilder();
            List<object> values = new List<object>();
            sb.Append(" TRUNCATE TABLE CustomColumnConfig ");
            foreach (IHashObject value in data)
            {
                // Each row takes its two parameter numbers from values.Count before its values are
                // added. Row 0 uses @p0 and @p1, row 1 uses @p2 and @p3, so each list index
                // matches the parameter bound later.
                sb.Append(" INSERT INTO CustomColumnConfig (CustomName,CustomNewName) VALUES (@p" + values.Count + ",@p" + (values.Count + 1) + " ) ");
                values.Add(value.GetValue<string>("customname", string.Empty));
                values.Add(value.GetValue<string>("customnewname", string.Empty));
            }
            // Unless the configured count is 20, rows are padded up to 20 with default labels
            // numbered from data.Count + 1. For example, 12 submitted rows add defaults 13 through
            // 20. Submitting 20 or more rows adds none.
            if (count != 20)
            {
                for (int i = data.Count; i < 20; i++)
                {
                    sb.Append(" INSERT INTO CustomColumnConfig (CustomName,CustomNewName) VALUES ('附加信息" + (i + 1) + "','附加信息" + (i + 1) + "' ) ");
                }
            }

            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                for (int i = 0; i < values.Count; i++)
                {
                    dh.AddParameter("@p" + i, values[i]);
                }
                // Returns true when the batch reports a positive row count.
                return dh.ExecuteNonQuerySQL(sb.ToString()) > 0;
            }
        }
    }
}
