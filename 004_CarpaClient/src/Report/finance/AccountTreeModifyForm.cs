namespace CarpaClient.Report.finance
{
using System.Windows;
using Galbenia.Windows.Controls;
    public partial class AccountTreeModifyForm : Form
    {
    }
}
