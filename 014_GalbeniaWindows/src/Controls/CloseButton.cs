namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Closes its form when it has no handler of its own.
    /// </summary>
    public class CloseButton : Button
    {
        protected override void OnDefaultClick()
        {
            Form form = Form;
            if (form != null) form.Close();
        }
    }
}
