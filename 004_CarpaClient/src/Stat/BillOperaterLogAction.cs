/*
 * Backs the bill operator log page. It loads the form from its GAML layout and runs the base page
 * initialization, and it defines no handlers of its own beyond the constructors and that form
 * loading.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
namespace CarpaClient.Stat
{
    public class BillOperaterLogAction : PageAction<BillOperaterLogForm, BillOperaterLogServiceProxy>
    {
        public BillOperaterLogAction(BillOperaterLogForm form)
            : base(form)
        {
        }

        public BillOperaterLogAction()
        {
        }

        protected override BillOperaterLogForm CreateForm()
        {
            return GamlReader.LoadForm<BillOperaterLogForm>("Stat/BillOperaterLog.gaml");
        }

        #region Action Methods
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion change
    }

}
