namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The cancel of a form: without a handler of its own it closes the form unconfirmed.
    /// </summary>
    public class CancelButton : CloseButton
    {
    }
}
