using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;

namespace CarpaClient.Nvip
{
	public partial class VipConsumptionDetailForm : Form
	{
	}
}
