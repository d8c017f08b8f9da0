/*
 * Two subclasses of OperationListAction that differ only in the opType value each constructor
 * sets: 2 for the receive list and 5 for the in-stock list.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class OperationReceiveList : OperationListAction
    {
        public OperationReceiveList()
        {
            opType = 2;
        }
    }

    public class OperationInStockList : OperationListAction
    {
        public OperationInStockList()
        {
            opType = 5;
        }
    }
}
