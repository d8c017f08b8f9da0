/*
 * Operation list action whose only difference from its base is setting opType to 3.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OperationReturnList:OperationListAction
    {
        public OperationReturnList()
            : base()
        {
            this.opType = 3;
        }
    }
}
