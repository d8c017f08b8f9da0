/*
 * Page action for the form loaded from QP/Stat/StockPtypeAnsiEdit.gaml, bound to
 * StockPtypeAnsiEditServiceProxy; it adds no behavior beyond the base PageAction and either wraps
 * a form it is given or builds one through CreateForm.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.QP.Stat;

namespace SelneFen.QP.Stat
{
    public class StockPtypeAnsiEditAction : PageAction<StockPtypeAnsiEditForm,StockPtypeAnsiEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
       }
        public StockPtypeAnsiEditAction(StockPtypeAnsiEditForm form)
            : base(form)
        {
        }

        public StockPtypeAnsiEditAction()
        {
        }
        
        protected override StockPtypeAnsiEditForm CreateForm()
        {
            return GamlReader.LoadForm<StockPtypeAnsiEditForm>("QP/Stat/StockPtypeAnsiEdit.gaml");
        }
    }
}
