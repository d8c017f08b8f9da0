using System.Collections.Generic;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// XW base-info type of a report selector type. The selector type is the two letters EditInfo
    /// cuts from the selector name ("mfavptype" gives "vp"); the rights-check menus name the base
    /// info of each ("vp" goods, "ve" employees, "vb" units, "vs" branches, "va" areas, "vk"
    /// stocks, "vd" departments), and SearchOneAction gives each base info its XW type name and
    /// grid configuration. An unknown selector type throws.
    /// </summary>
    public static class RsUtilsClient
    {
        private static readonly Dictionary<string, KeyValuePair<string, int>> baseTypes = new Dictionary<string, KeyValuePair<string, int>>
        {
            { "vp", new KeyValuePair<string, int>("ptype", 1) },
            { "vb", new KeyValuePair<string, int>("btype", 2) },
            { "ve", new KeyValuePair<string, int>("etype", 5) },
            { "vk", new KeyValuePair<string, int>("ktype", 6) },
            { "vd", new KeyValuePair<string, int>("dtype", 7) },
            { "va", new KeyValuePair<string, int>("areatype", 12) },
            { "vs", new KeyValuePair<string, int>("stype", 13) }
        };

        /// <summary>
        /// XW base-info type name, for the "typeid" column that shows the names of the ids.
        /// </summary>
        public static string GetXwBaseTypeName(string selectortype)
        {
            return baseTypes[selectortype].Key;
        }

        /// <summary>
        /// Configuration id of that base-info type's lists.
        /// </summary>
        public static int GetXwBaseTypeConfigID(string selectortype)
        {
            return baseTypes[selectortype].Value;
        }
    }
}
