using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public partial class DetailsVirtualStockLineForm
    {
    }
}
