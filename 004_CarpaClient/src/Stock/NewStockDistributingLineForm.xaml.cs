using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using System.Net.NetworkInformation;
using Carpa.Silverlight.Framework;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    /// <summary>
    /// The attribute registers this form under its display title and binds it to the XAML markup
    /// path; the class body stays empty because layout and behaviour come from that markup, so the
    /// path must match the file's location.
    /// </summary>
    [FormAction("新终端配送路线图", "./Codes/NewStockDistributingLineForm.xaml", typeof(NewStockDistributingLineForm))]
    public class NewStockDistributingLineForm : Form
    {
    }
}
