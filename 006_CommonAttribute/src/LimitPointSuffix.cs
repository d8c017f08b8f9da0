/*
 * Holds the permission suffix strings as static read-only fields shared by every caller, one for
 * each operation such as add, update, delete, print or query.
 */
using System;

namespace CommonAttribute
{
    /// <summary>
    ///权限后缀
    /// </summary>
    public class LimitPointSuffix
    {
        public LimitPointSuffix()
        {
        }
        /// <summary>
        /// Every value follows the pattern Has, operation, Limit; for example, Add gives
        /// HasAddLimit. Being readonly static, each field is set once when the type initializes and
        /// cannot be reassigned.
        /// </summary>
        public readonly static String AddLimitSuffix = "HasAddLimit";
        public readonly static String UpdateLimitSuffix = "HasUpdateLimit";
        public readonly static String CategoryLimitSuffix = "HasCategoryLimit";
        public readonly static String StopLimitSuffix = "HasStopLimit";
        public readonly static String DeleteLimitSuffix = "HasDeleteLimit";
        public readonly static String InputLimitSuffix = "HasInputLimit";
        public readonly static String SaveLimitSuffix = "HasSaveLimit";
        public readonly static String AccessToLimitSuffix = "HasAccessToLimit";
        public readonly static String PrintLimitSuffix = "HasPrintLimit";
        public readonly static String ExportLimitSuffix = "HasExportLimit";
        public readonly static String ImportLimitSuffix = "HasImportLimit";
        public readonly static String QueryLimitSuffix = "HasQueryLimit";
    }
}
