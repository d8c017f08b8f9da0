using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Bill;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
    public partial class StockStatusDetailInputForm : Form
    {
    }
}
