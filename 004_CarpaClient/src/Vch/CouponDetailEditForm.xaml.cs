/*
 * Internal fields of CouponDetailEditForm; closebtn is a CloseButton, which InitializeAction
 * assigns but gives no handler.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public partial class CouponDetailEditForm
    {
        internal VPanel pPrint;
        internal PageControl pageControl;
        internal HSpacer hsCustom;
        internal Button btnOk;

        internal CloseButton closebtn;
    }
}
