namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The OK of a form: without a handler of its own it confirms the form (Form.DoOk).
    /// </summary>
    public class OkButton : Button
    {
        protected override void OnDefaultClick()
        {
            Form form = Form;
            if (form != null) form.DoOk();
        }
    }
}
