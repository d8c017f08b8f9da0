using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Data;
using CarpaServer.Proxy;
using Carpa.Client;
using CarpaClient.Common;
using Galbenia.Windows.Controls.Extensions;
using System.Windows.Ink;
using System.Windows.Browser;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Soa.Client;
using System.Printing;
using Proxy;
using DataEntity = Carpa.Data.Entity;
using Galbenia.Windows.Browser;


namespace CarpaClient.SaleSystem
{
    public partial class UBuySaleSaveCountForDetailForm : Form
    {
    }
}
