using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A button of a navigation bar; the one of the page shown is active and drawn bold.
    /// </summary>
    public class NavButton : Button
    {
        bool isActive;

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                isActive = value;
                FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
            }
        }
    }
}
