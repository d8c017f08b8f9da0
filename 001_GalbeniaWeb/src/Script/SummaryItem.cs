using System;
using System.Collections;
using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// One summary of a pager column: what to compute (SummaryKind) or a preset Value, shown in
    /// DataField's column or in DisplayColumn.
    /// </summary>
    public class SummaryItem
    {
        public SummaryItem(string dataField, SummaryKind summaryKind, object value)
        {
            DataField = dataField;
            SummaryKind = summaryKind;
            Value = value;
        }

        public string DataField { get; set; }

        public SummaryKind SummaryKind { get; set; }

        public object Value { get; set; }

        public string DisplayColumn { get; set; }
    }

    public class SummaryItemCollection : IEnumerable<SummaryItem>
    {
        private readonly List<SummaryItem> items = new List<SummaryItem>();

        public SummaryItem Add(string dataField)
        {
            return Add(dataField, SummaryKind.Sum);
        }

        public SummaryItem Add(string dataField, SummaryKind summaryKind)
        {
            SummaryItem item = new SummaryItem(dataField, summaryKind, null);
            items.Add(item);
            return item;
        }

        /// <summary>
        /// A summary whose value is already known.
        /// </summary>
        public SummaryItem Add(string dataField, object value)
        {
            SummaryItem item = new SummaryItem(dataField, SummaryKind.Text, value);
            items.Add(item);
            return item;
        }

        public SummaryItem Add(string dataField, object value, SummaryKind summaryKind)
        {
            SummaryItem item = new SummaryItem(dataField, summaryKind, value);
            items.Add(item);
            return item;
        }

        public int Count { get { return items.Count; } }

        public SummaryItem this[int index] { get { return items[index]; } }

        /// <summary>
        /// What the client receives: one hash per item with dataField, value and displayColumn.
        /// </summary>
        public object Data
        {
            get
            {
                HashObjectList list = new HashObjectList();
                foreach (SummaryItem item in items)
                {
                    HashObject h = new HashObject();
                    h["dataField"] = item.DataField;
                    h["value"] = item.Value;
                    if (item.DisplayColumn != null) h["displayColumn"] = item.DisplayColumn;
                    list.Add(h);
                }
                return list;
            }
        }

        public IEnumerator<SummaryItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
