using System.Linq;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Without a handler of its own, shows the next layer (the children of the selected row) of
    /// its form's grid.
    /// </summary>
    public class XWNextLayerButton : Button
    {
        protected override void OnDefaultClick()
        {
            XWGrid grid = FormGrid(this);
            if (grid != null) grid.NextLayer();
        }

        /// <summary>
        /// The first XWGrid of the form of button.
        /// </summary>
        internal static XWGrid FormGrid(Control button)
        {
            Form form = button.Form;
            return form == null ? null : form.Controls.OfType<XWGrid>().FirstOrDefault();
        }
    }
}
