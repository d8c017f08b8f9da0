using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;

namespace CarpaClient.WdShop
{
    public partial class InventoryRefreshForm : Form
    {
    }
}
