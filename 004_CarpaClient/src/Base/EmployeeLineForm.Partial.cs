using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Base
{
    public partial class EmployeeLineForm : Galbenia.Windows.Controls.Form
    {
    }
}
