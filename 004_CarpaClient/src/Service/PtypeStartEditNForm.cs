using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Data.Linq.Select;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Bcs;
using Carpa.Data.Linq.Update;
using Carpa.Data.Service.UpdateListItem;
using Carpa.Data.Service.SaveListItem;

namespace CarpaClient.Service
{
    public partial class PtypeStartEditNForm : Form
    {
    }
}
