using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Base.XWInterface;

namespace CarpaClient.NewOA
{
    public partial class BBS_ProductListForm : Galbenia.Windows.Controls.Form
    {
    }
}
