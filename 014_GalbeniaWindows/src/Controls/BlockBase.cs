using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A block of a form's layout: fills the width and height it is given, unless AutoWidth or
    /// AutoHeight makes it as wide or as tall as its items.
    /// </summary>
    public class BlockBase : PanelBase
    {
        bool autoWidth;
        bool autoHeight;

        protected BlockBase(System.Windows.Controls.Panel host)
            : base(host)
        {
        }

        public bool AutoWidth
        {
            get { return autoWidth; }
            set
            {
                autoWidth = value;
                if (value) Width = double.NaN;
                HorizontalAlignment = value ? HorizontalAlignment.Left : HorizontalAlignment.Stretch;
            }
        }

        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                if (value) Height = double.NaN;
                VerticalAlignment = value ? VerticalAlignment.Top : VerticalAlignment.Stretch;
            }
        }
    }
}
