using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Bill.ReportPage;
using CarpaClient.Common;
using System.Windows.Browser;
using Proxy.CarpaServerScheme;
using System.Windows.Browser;

namespace CarpaClient.Report.finance
{
    public partial class DocumentPullInCondForm
    {

    }
}
