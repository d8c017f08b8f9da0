using Galbenia.Windows.Controls;

namespace CarpaClient.PH
{
    public partial class NBPHPtypeOrderListForm : Form
    {
    }
}
