using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Utility;
using Carpa.Silverlight.Framework;
using CarpaClient.Bill;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
    public partial class StockStatusDetailInputForm : Form
    {
    }
}
