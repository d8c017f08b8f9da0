/*
 * Looks up a single label named lblBase into an internal field and casts the form's action to
 * StartOkGuide2Action; no events are wired.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
    
    
    /// <summary>
    /// 同原StartOkGuide，精简版
    /// </summary>
    public class StartOkGuide2Form : Form
    {
        internal Galbenia.Windows.Controls.Label lblBase;

        protected override void InitializeAction()
        {
			this.lblBase = base.GetControl<Galbenia.Windows.Controls.Label>("lblBase");

            StartOkGuide2Action action = ((StartOkGuide2Action)(this.Action));
        }
    }
}
