using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Browser;
using Newtonsoft.Json.Linq;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report
{
    public partial class ItemStockQtyForm
    {
    }
}
