using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;
using System.Windows.Ink;
using System.Windows.Browser;

namespace CarpaClient.Service
{
    public partial class DelayWarnSetForm : Form
    {
    }
}
