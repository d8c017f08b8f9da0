using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.NewOA
{
    public partial class BBS_ProductListForm : Galbenia.Windows.Controls.Form
    {
    }
}
