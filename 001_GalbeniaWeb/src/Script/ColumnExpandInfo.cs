using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Columns that a pager adds at run time: Name identifies the expansion, and each data field
    /// comes with its caption (and, for reports, its report field).
    /// </summary>
    public class ColumnExpandInfo
    {
        private readonly IList<string> captions = new List<string>();
        private readonly IList<string> dataFields = new List<string>();
        private readonly IList<string> reportFields = new List<string>();

        public string Name { get; set; }

        public IList<string> Captions { get { return captions; } }

        public IList<string> DataFields { get { return dataFields; } }

        public IList<string> ReportFields { get { return reportFields; } }
    }

    public class ColumnExpandInfoList : List<ColumnExpandInfo>
    {
        /// <summary>
        /// Adds an expansion named name and returns it for its fields to be filled.
        /// </summary>
        public ColumnExpandInfo Add(string name)
        {
            ColumnExpandInfo info = new ColumnExpandInfo();
            info.Name = name;
            Add(info);
            return info;
        }
    }

    /// <summary>
    /// Cells of one column, from row Index on, merged with their neighbours where the values of
    /// StartField to EndField agree, showing ShowField aligned by TextAlign.
    /// </summary>
    public class CellMergeItem
    {
        public CellMergeItem(int index, string startField, string endField, string showField)
        {
            Index = index;
            StartField = startField;
            EndField = endField;
            ShowField = showField;
        }

        public int Index { get; set; }
        public string StartField { get; set; }
        public string EndField { get; set; }
        public string ShowField { get; set; }
        public int RowSpan { get; set; }
        public HAlign TextAlign { get; set; }
        public string TextBgColor { get; set; }
    }

    public class CellMergeItemCollection : List<CellMergeItem>
    {
        public CellMergeItem Add(int index, string startField, string endField, string showField)
        {
            CellMergeItem item = new CellMergeItem(index, startField, endField, showField);
            Add(item);
            return item;
        }

        public object Data
        {
            get
            {
                HashObjectList list = new HashObjectList();
                foreach (CellMergeItem item in this)
                {
                    list.Add(new HashObject(new[] { "index", "startField", "endField", "showField", "rowSpan" },
                        item.Index, item.StartField, item.EndField, item.ShowField, item.RowSpan));
                }
                return list;
            }
        }
    }
}
