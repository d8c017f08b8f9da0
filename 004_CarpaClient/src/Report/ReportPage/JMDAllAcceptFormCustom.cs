using System.Windows.Browser;
using CarpaClient.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report.ReportPage
{
    public partial class JMDAllAcceptForm
    {

    }
}
