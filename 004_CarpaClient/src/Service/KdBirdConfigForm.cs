using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;

namespace CarpaClient.Service
{
    public partial class KdBirdConfigForm : Form
    {
    }
}
