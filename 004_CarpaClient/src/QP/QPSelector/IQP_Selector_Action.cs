/*
 * A selector action exposes its returned rows as a non-generic IList.
 */
using System.Collections.Generic;

namespace CarpaClient.QP.QPSelector
{
    public interface IQP_Selector_Action
    {
        System.Collections.IList GetReturnRowData();
    }
}
