using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.QP.Vch
{
    public partial class BackingOutBillForm : Form
    {
    }
}
