namespace CarpaClient.Report
{
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class GroupPtypeListForm : Form
    {
    }
}
