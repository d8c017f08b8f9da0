using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Data.Linq.Select;
using Carpa.Data.Linq.Update;
using Carpa.Data.Service.SaveListItem;
using Carpa.Data.Service.UpdateListItem;
using Carpa.Utils;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Bcs;
using CarpaClient.Utils;
using CarpaClient.VchLib;

namespace CarpaClient.QP.Vch
{
    public partial class BackingOutBillForm : Form
    {
    }
}
