/*
 * Opens the schedule centre page by loading its GAML form. All other behaviour comes from the
 * PageAction base and the form.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Crm.Proxy;
using CarpaClient.Common;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Crm
{
    public class ScheduleCenterAction : PageAction<ScheduleCenterForm,ScheduleCenterServiceProxy>
    {
        public ScheduleCenterAction(ScheduleCenterForm form) : base(form)
        {
        }

        public ScheduleCenterAction()
        {
        }

        protected override ScheduleCenterForm CreateForm()
        {
            return GamlReader.LoadForm<ScheduleCenterForm>("Crm/ScheduleCenter.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();   
        }
    }
}
