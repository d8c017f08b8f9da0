/*
 * Internal fields of PMessSyncForm; because grid is declared as RFGrid, the value assigned to it
 * in InitializeAction has to be an RFGrid.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.WdShop
{
    public partial class PMessSyncForm
    {

        internal Label typePath;

        internal RFGrid grid;
        internal Button btnSync;
        internal Button btnDelete;
        internal Button btnDisplayAllGoods;
        internal Button btnDisplayNoGoods;

    }
}
