/*
 * Column sort states, and None is zero, so an unset value means None.
 */
namespace Galbenia.Web.Script.UI{
    public enum ColumnSortOrder { None, Ascending, Descending }
}
