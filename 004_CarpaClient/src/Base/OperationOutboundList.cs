/*
 * Outbound-order variant of the operation list: it reuses OperationListAction unchanged and only
 * sets the protected opType field to 4 in its constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Base
{
    public class OperationOutboundList : CarpaClient.Base.OperationListAction
    {
        public OperationOutboundList()
            : base()
        {
            this.opType = 4; //补货订货
        }
    }
}
