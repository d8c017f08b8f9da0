namespace CarpaClient.SMS
{
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class SMSTemplateSetForm : Form
    {
    }
}
