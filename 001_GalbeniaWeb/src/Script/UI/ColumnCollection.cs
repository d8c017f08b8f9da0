/*
 * Holds a list of Column items, with no behavior beyond List<Column>.
 */
namespace Galbenia.Web.Script.UI {
    using System.Collections.Generic;

    public sealed class ColumnCollection : List<Column> {
        public ColumnCollection() {
        }
    }
}
