using System.Windows;

namespace CarpaClient.PH
{
    public partial class NBPHBtypeOrderForm : Galbenia.Windows.Controls.Form
    {
    }
}
