using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Data.Linq.Select;
using Carpa.Data.Linq.Update;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Bcs;
using CarpaClient.Utils;
using CarpaClient.VchLib;
using System.ServiceModel.DomainServices.Client;
using CarpaServer.Proxy;
using Carpa.Shared;
using Carpa.Shared.ObjectModel;
using Carpa.Utils;
using Carpa.Data.Service.SaveListItem;
using Carpa.Data.Service.UpdateListItem;


namespace CarpaClient.Vch
{
    public partial class GatheringForm : Form
    {
    }
}
