namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The cancel of a form: without a handler of its own it cancels the form (its Cancel event,
    /// then the form closes unconfirmed).
    /// </summary>
    public class CancelButton : CloseButton
    {
        protected override void OnDefaultClick()
        {
            Form form = Form;
            if (form != null) form.DoCancel();
        }
    }
}
