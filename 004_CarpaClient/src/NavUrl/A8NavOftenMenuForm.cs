using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.NavUrl
{
    public partial class A8NavOftenMenuForm : Form
    {
    }
}
