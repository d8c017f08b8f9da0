/*
 * Runs the standard list query for one stypeid on a given DbHelper; GetResultDataTable returns the
 * table unchanged.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Advantage
{
    public class SelectAdvantageDataSourceHelper
    {
        private DbHelper dbHelper;

        public SelectAdvantageDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The stypeid is converted to text (null becomes empty) and its quotes are doubled.
            // Type 1 is labelled as by quantity and any other value as by amount, and rows are
            // sorted by Type.
            DataTable result = dbHelper.ExecuteSQL("Select distinct(a.StandardCode),a.StandardName,case a.Type when 1 then '按数量' else '按金额' end as type,a.explain,b.Fullname as EName From Advantage_standard a inner join employee b on (a.etypeid=b.typeid) WHERE a.STypeId='" + Convert.ToString(queryParams["stypeid"]).Replace("'", "''") + "' order by Type");

            return GetResultDataTable(result);
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
