using Galbenia.Windows.Common;

namespace CarpaClient.Other
{
    /// <summary>
    /// The types a list can be filtered by for one base kind (the goods batch page asks for "KwType",
    /// the storage layers): the rows of that kind held in the client's base-info cache, from which
    /// the same page reads the chosen layer's name. No file states another source.
    /// </summary>
    public class ListFilterPlat
    {
        readonly string baseType;

        ListFilterPlat(string baseType)
        {
            this.baseType = baseType;
        }

        /// <summary>The filter of baseType; the second argument (a page's own conditions) is unused by its caller.</summary>
        public static ListFilterPlat GetListFilterPlat(string baseType, object conditions)
        {
            return new ListFilterPlat(baseType);
        }

        /// <summary>Whether any type of the kind is there to filter by.</summary>
        public bool HasFilterTypes
        {
            get { return XWClientBaseInfoCache.Count(baseType) > 0; }
        }
    }
}
