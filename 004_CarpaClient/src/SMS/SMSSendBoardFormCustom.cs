using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Common;

namespace CarpaClient.SMS
{
    public partial class SMSSendBoardForm
    {

    }
}
