namespace CarpaClient.Report
{
using CarpaClient.Report;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class QtyDataSaleGoodsStatOptionForm : Form
    {
    }
}
