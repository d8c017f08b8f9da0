using System.Windows;
using Carpa.Utility;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Silverlight.Framework;
using Proxy.CarpaServer;
using CarpaClient.Utils;

namespace CarpaClient.NavUrl
{
    public partial class A8NavOftenMenuForm : Form
    {
    }
}
