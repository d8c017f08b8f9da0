using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Base
{
    public partial class BtypeCreditSetForm : Galbenia.Windows.Controls.Form
    {
    }
}
