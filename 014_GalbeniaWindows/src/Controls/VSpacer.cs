namespace Galbenia.Windows.Controls
{
    public class VSpacer : SpacerBase
    {
    }
}
