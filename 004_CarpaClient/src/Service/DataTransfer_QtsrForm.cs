using Carpa.Utility;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Extensions;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Silverlight.Framework;
using System.Windows;
using Galbenia.Windows.Controls.Excel;
using Carpa.Utility.Excel;
using Carpa.BaseOcx;

namespace CarpaClient.Service
{
    public partial class DataTransfer_QtsrForm : Form
    {

    }
}
