using Galbenia.Windows.Controls;

namespace CarpaClient.Stock.PanDian
{
    public partial class PdExportForm : Form
    {
    }
}
