namespace CarpaClient.Report
{
using CarpaClient.SortX;
using Carpa.Core;
using Carpa.Core.VoucherOverlaps;
using Galbenia.Windows.Controls.DataSetReports;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class GroupPtypeListForm : Form
    {
    }
}
