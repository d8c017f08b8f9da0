namespace CarpaClient.Report
{
using CarpaClient.Report;
using Carpa.Core;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class ApplyGoodsForm : Form
    {
    }
}
