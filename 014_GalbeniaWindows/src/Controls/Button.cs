namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A push button of a form.
    /// </summary>
    public class Button : Primitives.ButtonBase
    {
    }
}
