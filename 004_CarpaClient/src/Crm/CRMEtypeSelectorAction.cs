/*
 * Drives a selector form loaded from its gaml file: when the select button is clicked, the grid's
 * selected items are put under "list" in a new page-parameter object, which is then closed through
 * DoOk, so the caller reads the chosen rows from PageParams.
 */
namespace CarpaClient.Crm
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using ZalmeZa.Crm.Proxy;
    using System;

    public class CRMEtypeSelectorAction : PageAction<CRMEtypeSelectorForm, CRMEtypeSelectorServiceProxy>
    {
        internal void doBtnSelectClick(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["list"] = base.Form.grid.SelectedItems;
            // Assigns a new parameter object that holds only "list".
            base.PageParams = pageParams;
            base.Form.DoOk();
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public CRMEtypeSelectorAction(CRMEtypeSelectorForm form) : base(form)
        {
        }

        public CRMEtypeSelectorAction()
        {
        }

        protected override CRMEtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CRMEtypeSelectorForm>("Crm/CRMEtypeSelector.gaml");
        }

        public System.Collections.IList ReturnRowDataList { get; set; }
    }
}
