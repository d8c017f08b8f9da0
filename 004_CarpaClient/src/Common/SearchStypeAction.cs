/*
 * Runs a branch-selection dialog. Initialize points the branch field at another input page when
 * the page is a template, and doConfirm closes the dialog with OK, first requiring a branch when
 * asked to.
 */
namespace CarpaClient.Common
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using System;

    public class SearchStypeAction : PageAction<SearchStypeForm, CarpaServer.Common.Proxy.SearchStypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // With isTemplate set, the branch selector's Params are switched to the
            // AuxiliaryAccountInput.gaml detail page.
            if (base.PageParams.GetValue<bool>("isTemplate"))
            {
                base.Form.stypeFullName.Params = "durl=AuxiliaryAccountInput.gaml";
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hashObj = base.Form.SaveData();
            // An empty branch name is passed to CheckError only when PageParams has a "Required"
            // key, before DoOk closes the dialog.
            UIUtils.CheckError(base.PageParams.ContainsKey("Required") && string.IsNullOrEmpty(base.Form.stypeFullName.Value.ToString()), "请选择分支机构！");
            base.Form.DoOk();
        }

        public SearchStypeAction(SearchStypeForm form) : base(form)
        {
        }

        public SearchStypeAction()
        {
        }

        protected override SearchStypeForm CreateForm()
        {
            return GamlReader.LoadForm<SearchStypeForm>("Common/SearchStype.gaml");
        }
    }
}
