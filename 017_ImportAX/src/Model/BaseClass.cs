/*
 * Plain data holders for an import setup: a config names a title, filter, workbook and a list of
 * tables, and each table lists per-column rules such as target, maximum length, data type and a
 * not-null flag.
 */
using System.Collections.Generic;
namespace ImportAX.Model {
    public class XmlConfig {
        public string ShowTitle { get; set; }
        public List<Table> Tables { get; set; }
        public string Filter { get; set; }
        public string ExcelName { get; set; }
    }
    public class ColumnData {
        public string Target { get; set; }
        public int MaxLength { get; set; }
        public string Message { get; set; }
        public string DataType { get; set; }
        public int NotNull { get; set; }
    }
    public class Table {
        public string Name { get; set; }
        public string StoreName { get; set; }
        public List<ColumnData> ColumnsData { get; set; }
    }
}
