using System.Windows;
using Carpa.Utility;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.NavUrl
{
    public partial class A8NavOftenMenuForm : Form
    {
    }
}
