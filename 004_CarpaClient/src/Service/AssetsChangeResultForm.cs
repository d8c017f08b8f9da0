/*
 * Looks up a label and two grids by name into internal fields and casts the form's action to
 * AssetsChangeResultAction; no events are subscribed, so this form only exposes its controls.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;

    public class AssetsChangeResultForm : Form
    {
        internal Galbenia.Windows.Controls.Label stype;
        internal XWGrid Grid;
        internal XWGrid Grid1;

        protected override void InitializeAction()
        {
            this.stype = base.GetControl<Galbenia.Windows.Controls.Label>("stype");
            this.Grid = base.GetControl<XWGrid>("Grid");
            this.Grid1 = base.GetControl<XWGrid>("Grid1");
            AssetsChangeResultAction action = (AssetsChangeResultAction) base.Action;
        }
    }
}
