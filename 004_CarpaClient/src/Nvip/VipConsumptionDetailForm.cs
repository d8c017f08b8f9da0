using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.XiWa;
using Proxy.CarpaServer;

namespace CarpaClient.Nvip
{
	public partial class VipConsumptionDetailForm : Form
	{
	}
}
