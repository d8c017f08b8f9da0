using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Net.Browser;
using CarpaClient.Report.ViewModel;
using System.Windows.Browser;
using Proxy.CarpaServerScheme;
using Newtonsoft.Json.Linq;
using Carpa.Newtonsoft.Json.Linq;
using Carpa.Newtonsoft.Json;
using Carpa.Newtonsoft.Json.Converters;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.ReportPage;

namespace CarpaClient.Report
{
    public partial class ItemStockQtyForm
    {
    }
}
