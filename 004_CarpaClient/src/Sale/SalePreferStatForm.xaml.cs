/*
 * Internal fields of SalePreferStatForm; startdate and enddate are Labels, not date edits, and all
 * of them are assigned in InitializeAction.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public partial class SalePreferStatForm
    {
        internal Label title;
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal HSpacer printPannel;
    }
}
