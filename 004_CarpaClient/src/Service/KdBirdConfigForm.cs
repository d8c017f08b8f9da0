using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Toolkit;
using CarpaServer.Proxy;

namespace CarpaClient.Service
{
    public partial class KdBirdConfigForm : Form
    {
    }
}
