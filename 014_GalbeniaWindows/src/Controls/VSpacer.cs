namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A gap between the items of a column.
    /// </summary>
    public class VSpacer : SpacerBase
    {
        protected override void SetLength(double length)
        {
            MinHeight = length;
        }
    }
}
