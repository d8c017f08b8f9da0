using Galbenia.Windows.Controls;

namespace GraspControls
{
    public class AlsaLixageButton : Button
    {
    }
}
