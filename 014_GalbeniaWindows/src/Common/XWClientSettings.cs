using System;
using System.Collections.Generic;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Settings of the self-defined data (XiWa) part of the client: the custom fields, the
    /// self-defined data types and the base-info grids. Set once at start.
    /// </summary>
    public static class XWClientSettings
    {
        static readonly Dictionary<string, List<string>> baseInfoDisplayFields = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The client speaks the fourth version of the self-defined data services.
        /// </summary>
        public static bool UserXiWa4 { get; set; }

        /// <summary>
        /// Custom columns are hidden in the self-defined data pages.
        /// </summary>
        public static bool HideCustomColumnInSelfData { get; set; }

        /// <summary>
        /// Users may customise pages (custom fields and layout).
        /// </summary>
        public static bool AllowCustomization { get; set; }

        /// <summary>
        /// Self-defined data is kept in levels (a tree) rather than as a list.
        /// </summary>
        public static bool LayerInSelfData { get; set; }

        /// <summary>
        /// The editing of self-defined data is hidden.
        /// </summary>
        public static bool HideEditSelfData { get; set; }

        /// <summary>
        /// The editing of self-defined data types is hidden.
        /// </summary>
        public static bool HideEditSelfDataType { get; set; }

        /// <summary>
        /// The values of columns computed from an expression are saved with the row.
        /// </summary>
        public static bool SaveDynamicExpressionColumnValue { get; set; }

        /// <summary>
        /// Grids build the columns of the base info they show by themselves.
        /// </summary>
        public static bool XWGridAutoBuildBaseInfo { get; set; }

        /// <summary>
        /// Grids offer their added columns by class.
        /// </summary>
        public static bool XWGridAddColumnClassify { get; set; }

        /// <summary>
        /// Custom fields may be made required.
        /// </summary>
        public static bool CustomNeedRequired { get; set; }

        /// <summary>
        /// Custom fields take part in the business fields' handling.
        /// </summary>
        public static bool CustomHandleBusinessField { get; set; }

        /// <summary>
        /// The custom-field form holds the self-defined data too.
        /// </summary>
        public static bool CustomFormIncludeSelfData { get; set; }

        /// <summary>
        /// The base-info selectors remember what the user picked.
        /// </summary>
        public static bool RecordBaseInfoSelector { get; set; }

        /// <summary>
        /// Distributed reports check only the export and print rights.
        /// </summary>
        public static bool DistributeReportOnlyLimitExportAndPrint { get; set; }

        /// <summary>
        /// Adds a field that the lookups of a base-info type (etype, ktype, ...) show besides its
        /// own; a field is added once.
        /// </summary>
        public static void AddBaseInfoDisplayFields(string baseType, string field)
        {
            List<string> fields;
            if (!baseInfoDisplayFields.TryGetValue(baseType, out fields))
            {
                fields = new List<string>();
                baseInfoDisplayFields[baseType] = fields;
            }
            if (!fields.Contains(field)) fields.Add(field);
        }
    }
}
