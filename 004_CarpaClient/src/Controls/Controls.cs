/*
 * Support types for the client controls: a type converter that turns an Int32 or a string into a
 * UInt32, and per-dimension caches of hash objects with a fixed leading offset. It also holds a
 * list of those caches that widens a count array to each dimension's expanded size, and event
 * argument carriers for sorting and calculation.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using System.Globalization;
namespace CarpaClient.Controls
{
    public class UInt32Converter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only Int32 and string sources are accepted, so other numeric types are rejected
            // before ConvertFrom is reached.
            if (sourceType == typeof(Int32) || sourceType == typeof(string))
                return true;
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Convert.ToUInt32 throws OverflowException for negative values and FormatException
            // for non-numeric strings.
            return Convert.ToUInt32(value);
        }
    }
    public class DimCaches : List<DimCache>
    {
        /// <summary>
        /// Dimensions are 1-based and endDimension is exclusive: dimension i reads this[i - 1] and
        /// writes counts[i - startDimension]. Each entry is raised in place to that cache's
        /// ExpandCount if larger, and the same list is returned. For example, with start 2, end 4
        /// and counts [3, 7], a this[1].ExpandCount of 5 gives [5, 7]. A startDimension of 0 would
        /// read index -1, and counts needs at least end minus start entries.
        /// </summary>
        public IList<Int32> GetExpandCounts(UInt32 startDimension, UInt32 endDimension, IList<Int32> counts)
        {
            for (Int32 i = Convert.ToInt32(startDimension); i < endDimension; i++)
            {
                Int32 c = i - Convert.ToInt32(startDimension);
                DimCache dimCache = this[i - 1];
                Int32 count = dimCache.ExpandCount;
                if (count > counts[c])
                    counts[c] = count;
            }
            return counts;
        }
    }

    public class SortingEventArgs : EventArgs
    {
        private String dataField;
        private bool ascending;
        private String typeName;
        private String keyField;
        /// <summary>
        /// KeyField and TypeName are optional; the two-argument constructor leaves them null.
        /// </summary>
        public SortingEventArgs(String keyField, String dataField, bool ascending, String typeName)
        {
            this.dataField = dataField;
            this.ascending = ascending;
            this.typeName = typeName;
            this.keyField = keyField;
        }
        public SortingEventArgs(String dataField, bool ascending)
            : this(null, dataField, ascending, null)
        {
        }
        public String DataField { get { return dataField; } }
        public bool Ascending { get { return ascending; } }
        public String TypeName { get { return typeName; } }
        public String KeyField { get { return keyField; } }
    }

    public class DimCache
    {
        public DimCache()
            : this(0)
        {
        }
        private List<IHashObject> cache = new List<IHashObject>();
        private Int32 offset = 0;
        public DimCache(Int32 offset)
        {
            // A negative offset is rejected, so ExpandCount never falls below the number of cached
            // items.
            if (offset < 0)
                throw new InvalidOperationException("偏移值不能为负数。");
            this.offset = offset;
        }
        public List<IHashObject> Cache { get { return cache; } }
        public Int32 Offset { get { return offset; } }
        public Int32 Count { get { return cache.Count; } }
        public IHashObject this[Int32 index] { get { return cache[index]; } }
        /// <summary>
        /// For example, 3 cached items with an offset of 2 give an ExpandCount of 5.
        /// </summary>
        public Int32 ExpandCount { get { return Count + Offset; } }
        public void Add(IHashObject hashObject)
        {
            cache.Add(hashObject);
        }
    }
    public class CalcEventArgs : EventArgs
    {
        private CalcType calcType;
        private IHashObject data;
        private IHashObject topData;
        /// <summary>
        /// Defaults to CalcType.Total with no top data.
        /// </summary>
        public CalcEventArgs(IHashObject data)
            : this(CalcType.Total, data)
        {
        }
        public CalcEventArgs(CalcType calcType, IHashObject data)
            : this(calcType, null, data)
        {
        }
        public CalcEventArgs(CalcType calcType, IHashObject topData, IHashObject data)
        {
            this.calcType = calcType;
            this.topData = topData;
            this.data = data;
        }
        public CalcType CalcType { get { return calcType; } }
        public IHashObject TopData { get { return topData; } }
        public IHashObject Data { get { return data; } }
    }
}
