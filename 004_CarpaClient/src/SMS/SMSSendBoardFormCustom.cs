using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Proxy.CarpaServerScheme;
using System.Windows.Browser;
using Galbenia.Windows.Threading;
using CarpaClient.Common;
using System.Net.Browser;

namespace CarpaClient.SMS
{
    public partial class SMSSendBoardForm
    {

    }
}
