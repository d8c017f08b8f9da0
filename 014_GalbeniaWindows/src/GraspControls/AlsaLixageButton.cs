using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// A picture button of the bills: Image is the address of its picture (as UrlKind says),
    /// Hint the tip shown while the pointer rests on it.
    /// </summary>
    public class AlsaLixageButton : ImageButton
    {
        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = string.IsNullOrEmpty(value) ? null : value; }
        }
    }
}
