using Galbenia.Windows.Controls;

namespace GraspControls
{
    /// <summary>
    /// The picture of a navigation button: Url (as UrlKind says) is its picture, BtnName the
    /// button's name, Label the address of the page the button opens, ModuleTag that page's
    /// parameters.
    /// </summary>
    public class AlsaLixage : Image
    {
        public string BtnName { get; set; }

        public string Label { get; set; }
    }
}
