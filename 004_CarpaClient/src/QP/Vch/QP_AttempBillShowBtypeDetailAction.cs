using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Vch.Proxy;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// Unit detail view of the draft bill; the page shows its service's data and only closes.
    /// </summary>
    public class QP_AttempBillShowBtypeDetailAction : PageAction<QP_AttempBillShowBtypeDetailForm, QP_AttempBillShowBtypeDetailServiceProxy>
    {
        public QP_AttempBillShowBtypeDetailAction(QP_AttempBillShowBtypeDetailForm form) : base(form) { }
        public QP_AttempBillShowBtypeDetailAction() { }

        protected override QP_AttempBillShowBtypeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QP_AttempBillShowBtypeDetailForm>("QP/Vch/QP_AttempBillShowBtypeDetail.gaml");
        }
    }
}
