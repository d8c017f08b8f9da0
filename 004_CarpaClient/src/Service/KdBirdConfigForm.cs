using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Toolkit;
using Proxy.CarpaServer;

namespace CarpaClient.Service
{
    public partial class KdBirdConfigForm : Form
    {
    }
}
