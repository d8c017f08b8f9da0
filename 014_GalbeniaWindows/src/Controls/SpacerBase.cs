namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An empty gap of a layout, Repeat units long unless given a size.
    /// </summary>
    public class SpacerBase : Control
    {
        /// <summary>
        /// The length of one unit of a gap.
        /// </summary>
        public const double UnitLength = 10;

        int repeat;

        protected SpacerBase()
        {
            Repeat = 1;
            Focusable = false;
        }

        public int Repeat
        {
            get { return repeat; }
            set
            {
                repeat = value;
                SetLength(value * UnitLength);
            }
        }

        protected virtual void SetLength(double length)
        {
        }
    }
}
