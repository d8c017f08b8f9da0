/*
 * Opens the draft-bill filter page: the action adds no behaviour of its own beyond loading its
 * form from Vch/DraftBillAudtingFilter.gaml, and initialization is left wholly to the base page
 * action.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class DraftBillAudtingFilterAction : PageAction<DraftBillAudtingFilterForm, DraftBillAudtingFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public DraftBillAudtingFilterAction(DraftBillAudtingFilterForm form)
            : base(form)
        {
        }

        public DraftBillAudtingFilterAction()
        {
        }

        protected override DraftBillAudtingFilterForm CreateForm()
        {
            return GamlReader.LoadForm<DraftBillAudtingFilterForm>("Vch/DraftBillAudtingFilter.gaml");
        }
    }
}
