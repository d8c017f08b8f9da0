namespace Galbenia.Windows.Controls
{
    public class HSpacer : SpacerBase
    {
    }
}
