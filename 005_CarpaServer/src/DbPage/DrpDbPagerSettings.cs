/*
 * Supplies fixed settings for a database pager that works with color and size dimensions. The
 * constructor fills four parallel lists so that index 0 of each describes color and index 1
 * describes size, and the properties expose those lists.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa;

namespace CarpaServer.DbPage
{
    [Serializable]
    public class DrpDbPagerSettings : IDrpDbPagerSettings
    {
        /// <summary>
        /// Each list is readonly only as a reference. The properties hand out these same instances,
        /// so an Add by a caller changes the settings for every later reader.
        /// </summary>
        readonly IList<string> dimensionInfoFields = new List<string>();
        readonly IList<string> dimensionGroupFields = new List<string>();
        readonly IList<string> dimensionGroupTypeNames = new List<string>();
        readonly IList<string> dimensionGroupIDFields = new List<string>();
        public DrpDbPagerSettings()
        {
            dimensionInfoFields.Add("color");
            dimensionInfoFields.Add("size");
            dimensionGroupFields.Add("colorgroupid");
            dimensionGroupFields.Add("sizegroupid");
            dimensionGroupTypeNames.Add("pcgtype");
            dimensionGroupTypeNames.Add("psgtype");
            dimensionGroupIDFields.Add("pcgcoloridlist");
            dimensionGroupIDFields.Add("psgsizeidlist");
        }
        /// <summary>
        /// 维数设置。
        /// </summary>
        uint IDrpDbPagerSettings.Dimension { get { return 3U; } }

        public IList<string> DimensionFields
        {
            get { return dimensionInfoFields; }
        }

        public IList<string> DimensionGroupFields
        {
            get { return dimensionGroupFields; }
        }

        public IList<string> DimensionGroupTypeNames
        {
            get { return dimensionGroupTypeNames; }
        }

        public IList<string> DimensionGroupIDFields
        {
            get { return dimensionGroupIDFields; }
        }
    }
}
