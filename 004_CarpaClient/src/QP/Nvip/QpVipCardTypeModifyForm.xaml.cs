/*
 * Declares the internal control fields of QpVipCardTypeModifyForm; InitializeAction in the other
 * partial part assigns every one of them, and until it runs they are null.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Nvip
{
    public partial class QpVipCardTypeModifyForm
    {
        internal TextEdit VipCardId;
        internal TextEdit vipcardcode;
        internal Button ReadCard;
        internal XWSelectorEdit btypeFullName;
        internal TextEdit vipcardtypeid;
        internal TextEdit OldCardType;
        internal Button btnOk;
    }
}
