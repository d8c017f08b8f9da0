using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Silverlight.Framework;
using System.Windows;

namespace CarpaClient.Service
{
    public partial class DataTransfer_QtsrForm : Form
    {

    }
}
