using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Common;
using System.Windows.Browser;
using System.Windows.Browser;

namespace CarpaClient.Report.finance
{
    public partial class DocumentPullInCondForm
    {

    }
}
