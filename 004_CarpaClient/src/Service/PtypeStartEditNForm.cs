using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public partial class PtypeStartEditNForm : Form
    {
    }
}
