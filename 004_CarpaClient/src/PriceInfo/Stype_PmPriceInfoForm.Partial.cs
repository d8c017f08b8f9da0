using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.PriceInfo
{
    public partial class Stype_PmPriceInfoForm : Galbenia.Windows.Controls.Form
    {
    }
}
