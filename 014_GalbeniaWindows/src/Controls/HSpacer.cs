namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A gap between the items of a row.
    /// </summary>
    public class HSpacer : SpacerBase
    {
        protected override void SetLength(double length)
        {
            MinWidth = length;
        }
    }
}
