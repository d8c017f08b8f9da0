using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Records what changed in a form's custom fields: source is the field map before the change,
    /// data the map after it, each field's settings under its name.
    /// </summary>
    public interface ICustomChangeLog
    {
        void Log(Form targetForm, IHashObject source, IHashObject data);
    }
}
