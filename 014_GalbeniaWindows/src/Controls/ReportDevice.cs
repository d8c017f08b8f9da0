using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A receipt for the POS printer: numbered tables, each of field names and their values (a
    /// table of several rows gives the values row after row), printed with a named template by
    /// the print control of the hosting page.
    /// </summary>
    public class ReportDevice
    {
        readonly SortedDictionary<int, KeyValuePair<string[], string[]>> tables = new SortedDictionary<int, KeyValuePair<string[], string[]>>();

        public void AddTable(int index, string[] names, string[] values)
        {
            if (names.Length == 0 ? values.Length > 0 : values.Length % names.Length != 0)
                throw new ArgumentException("值的个数不是字段个数的整数倍", "values");
            tables[index] = new KeyValuePair<string[], string[]>(names, values);
        }

        /// <summary>
        /// Prints copies of the tables with the template reportName, or opens the template in the
        /// print control's designer when isDesign is set.
        /// </summary>
        public void PosPrint(string reportName, bool isDesign, int copies)
        {
            var data = tables.Select(t => new HashObject(new[] { "index", "names", "rows" }, t.Key, t.Value.Key, Rows(t.Value.Key.Length, t.Value.Value))).ToList();
            PageObject.Call(Controls.PosPrint.ElementId, isDesign ? "Design" : "Print", reportName, data, copies);
        }

        static List<string[]> Rows(int width, string[] values)
        {
            var rows = new List<string[]>();
            for (int i = 0; width > 0 && i < values.Length; i += width) rows.Add(values.Skip(i).Take(width).ToArray());
            return rows;
        }
    }
}
