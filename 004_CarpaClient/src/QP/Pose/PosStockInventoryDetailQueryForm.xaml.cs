/*
 * Internal fields for the date range edits and the DrpBillType drop-down, assigned in
 * InitializeAction and null before it runs.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public partial class PosStockInventoryDetailQueryForm
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DropDownEdit DrpBillType;

    }
}
