using System.Windows;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using SelneFen.Controls;
using SelneFen.Utils;

namespace SelneFen.Vch
{
    public partial class RepairAllotBillAction : FormAction
    {

    }
}
