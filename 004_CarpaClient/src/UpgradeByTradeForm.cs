namespace CarpaClient
{
using CarpaClient.Report;
using System.Windows;
using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Core;
    using Carpa.Core.SubApp;
    using Galbenia.Windows.Proxy;
    using Galbenia.Windows.Proxy.auth;
using Galbenia.Windows.Controls;
    public partial class UpgradeByTradeForm : Form
    {
    }
}
