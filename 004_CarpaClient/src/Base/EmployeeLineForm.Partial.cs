using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Base.XWInterface;

namespace CarpaClient.Base
{
    public partial class EmployeeLineForm : Galbenia.Windows.Controls.Form
    {
    }
}
