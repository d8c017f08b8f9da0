namespace CarpaClient.Report.ReportPage
{
using System.Windows;
using Galbenia.Windows.Controls;
/*
价格类型定制
*/
    public partial class FrmGoodsPriceDefSetForm : Form
    {
    }
}
