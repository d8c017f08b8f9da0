using System.Windows;
using Carpa.Utility;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls.XiWa;

namespace CarpaClient.Service
{
    public partial class SysGnUseCountForm : Form
    {
    }
}
