/*
 * Reuses the operation list page from OperationListAction unchanged, except that construction sets
 * the inherited opType field to 1.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.Service;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class OperationSendList : OperationListAction
    {
        public OperationSendList()
        {
            opType = 1;
        }
    }
}
