using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Bcs;

namespace CarpaClient.QP.Nvip
{
    public partial class nVipConfiscateConfigForm : Form
    {
    }
}
