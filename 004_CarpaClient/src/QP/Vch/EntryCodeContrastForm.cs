/*
 * Looks up the code-comparison form's grid and radio button list by name, then sends the form's
 * Loaded event to doFormLoaded and each change of the radio list to doRadChange on the cast
 * EntryCodeContrastAction.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Vch
{

    /// <summary>
    /// 编号对照表
    /// </summary>
    public class EntryCodeContrastForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid GridDa;
        internal Galbenia.Windows.Controls.RadioButtonList Rad;

        protected override void InitializeAction()
        {
            this.GridDa = base.GetControl<Galbenia.Windows.Controls.XWGrid>("GridDa");
            this.Rad = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("Rad");
            EntryCodeContrastAction action = ((EntryCodeContrastAction)(this.Action));
            base.Loaded += new System.EventHandler(action.doFormLoaded);
            this.Rad.Change += new System.EventHandler(action.doRadChange);
        }
    }
}
