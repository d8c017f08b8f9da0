using System.Collections.Generic;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// What a report is run for; the report's events read it to add or leave out fields.
    /// </summary>
    public enum ReportExecuteAction
    {
        Preview,
        Print,
        PrintPreview,
        Export,
        ExportToExcel,
        ExportReport,
    }

    /// <summary>
    /// The size of an image field of a report, in the report's units.
    /// </summary>
    public class ReportImageInfo
    {
        public ReportImageInfo()
        {
        }

        public ReportImageInfo(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public double width;
        public double height;
    }

    /// <summary>
    /// One field of a report's master (head and foot) part, named as the report template shows
    /// it; its value is read from the master data under dataField unless hasValue says that
    /// value holds it. The lower-case names are those the report service reads.
    /// </summary>
    public class MasterFieldData
    {
        public string name;
        public string dataField;
        public bool isFooter;
        public bool hidden;
        /// <summary>The field (by data field) this one is placed after; null for the end.</summary>
        public string after;
        public bool hasValue;
        public object value;
        public ReportImageInfo imageInfo;
    }

    /// <summary>
    /// One column of a report's detail list; table names the detail table (a grid's name) when
    /// the report has more than one.
    /// </summary>
    public class DetailFieldData
    {
        public string table;
        public string name;
        public string dataField;
        public bool visible;
        public ReportImageInfo imageInfo;
    }

    /// <summary>
    /// A group of master fields that the report's view lists (ReportAction.Items), which the
    /// report offers besides the form's report controls.
    /// </summary>
    public class ReportFields
    {
        readonly List<ReportField> fields = new List<ReportField>();

        public IList<ReportField> Fields
        {
            get { return fields; }
        }
    }

    /// <summary>
    /// A master field of a report: shown under FieldName, its value read from the form's data
    /// under DataField; one that is not IsVisible is on the report hidden, until the template
    /// shows it.
    /// </summary>
    public class ReportField
    {
        public ReportField()
        {
            IsVisible = true;
        }

        public string FieldName { get; set; }

        public string DataField { get; set; }

        public bool IsVisible { get; set; }
    }

    internal static class ReportFieldList
    {
        public static int IndexOf(IList<MasterFieldData> fields, string name)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].name == name) return i;
            }
            return -1;
        }
    }
}
