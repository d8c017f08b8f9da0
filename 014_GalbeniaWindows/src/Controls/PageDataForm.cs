namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A form as its page sees it: the action that opened it and handles its events (the upload
    /// of an edit page's picture hands the result to the edit form's action through it).
    /// </summary>
    public interface PageDataForm
    {
        PageAction Action { get; }
    }

    public partial class Form : PageDataForm
    {
    }
}
