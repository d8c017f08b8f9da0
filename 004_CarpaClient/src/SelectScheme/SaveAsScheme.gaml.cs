/*
 * Opens the save-as-scheme form loaded from SelectScheme/SaveAsScheme.gaml. The action adds
 * nothing beyond the base initialization and form loading.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SelectScheme.Proxy;

namespace CarpaClient.SelectScheme
{
    public class SaveAsSchemeAction : PageAction<SaveAsSchemeForm, SaveAsSchemeServiceProxy>
    {

        #region IAction 成员

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        public SaveAsSchemeAction(SaveAsSchemeForm form) : base(form) { }

        public SaveAsSchemeAction() { }

        protected override SaveAsSchemeForm CreateForm()
        {
            return GamlReader.LoadForm<SaveAsSchemeForm>("SelectScheme/SaveAsScheme.gaml");
        }
    }
}
