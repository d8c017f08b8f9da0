using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Common
{
    public partial class PtypeSelectorFilterForm : Galbenia.Windows.Controls.Form
    {
    }
}
