using Galbenia.Windows.Controls;

namespace CarpaClient.Pos
{
    public partial class PosAtypeForm : Form
    {
    }
}
