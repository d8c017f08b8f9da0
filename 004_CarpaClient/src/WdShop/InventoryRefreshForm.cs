using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Data.Linq.Select;
using Carpa.Data.Linq.Update;
using Carpa.Data.Service.SaveListItem;
using Carpa.Data.Service.UpdateListItem;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.VchLib;
using CarpaServer.Proxy;

namespace CarpaClient.WdShop
{
    public partial class InventoryRefreshForm : Form
    {
    }
}
