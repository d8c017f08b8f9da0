namespace CarpaClient
{
using CarpaClient.Report;
using System.Windows;
using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
    public partial class UpgradeByTradeForm : Form
    {
    }
}
