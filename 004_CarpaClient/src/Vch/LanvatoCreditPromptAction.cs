/*
 * Hosts the page whose layout CreateForm loads from its gaml resource. Initialize adds nothing
 * beyond the base setup, and the class defines no event handlers of its own.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class LanvatoCreditPromptAction : PageAction<LanvatoCreditPromptForm, LanvatoCreditPromptServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public LanvatoCreditPromptAction(LanvatoCreditPromptForm form) : base(form) { }
        public LanvatoCreditPromptAction() { }
        protected override LanvatoCreditPromptForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LanvatoCreditPromptForm>("Vch/LanvatoCreditPrompt.gaml");
        }
    }
}
