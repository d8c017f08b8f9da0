namespace Galbenia.Windows.Controls
{
    public class SpacerBase : Control
    {
    }
}
