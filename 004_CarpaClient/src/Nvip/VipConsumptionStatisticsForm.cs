using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Toolkit;
using Carpa.Utility;
using Galbenia.Windows.Controls.Utils;
using CarpaServer.Proxy;

namespace CarpaClient.Nvip
{
    public partial class VipConsumptionStatisticsForm : Form
    {
    }
}
