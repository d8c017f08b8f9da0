// Written after its callers QP_SaleAndRepairInputAction.doConfirm and DraftBillInputAction (the branch condition of a query).
using Carpa.Collections;

namespace CarpaClient
{
    /// <summary>
    /// The branch value of a query's conditions as the query pages take it: the text of the
    /// field, and an empty text (all branches the operator may see) where the field is missing or
    /// null.
    /// </summary>
    public static class ReplaceStypeValue
    {
        public static string doReplaceStypeValue(IHashObject data, string key)
        {
            object value = data != null && data.ContainsKey(key) ? data[key] : null;
            return value == null ? string.Empty : value.ToString();
        }
    }
}
