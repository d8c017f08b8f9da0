namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A button standing in a form's field list.
    /// </summary>
    public class ButtonField : Button
    {
    }
}
