namespace CarpaClient.Report.finance
{
using CarpaClient.finance;
using System.Windows;
using Galbenia.Windows.Controls;
    public partial class AccountTreeModifyForm : Form
    {
    }
}
