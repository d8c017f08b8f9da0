/*
 * A report page that relies entirely on ReportBasePager: Initialize only calls the base, both
 * constructors pass straight through, and CreateForm loads its layout from
 * BalanceShowLanvatoProcess.gaml.
 */
namespace CarpaClient
{
    using CarpaClient;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using System.Runtime.CompilerServices;

    public class BalanceShowLanvatoProcessAction : ReportBasePager<BalanceShowLanvatoProcessForm, CarpaServer.Proxy.BalanceShowLanvatoProcessServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BalanceShowLanvatoProcessAction(BalanceShowLanvatoProcessForm form) : base(form)
        {
        }

        public BalanceShowLanvatoProcessAction()
        {
        }

        protected override BalanceShowLanvatoProcessForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BalanceShowLanvatoProcessForm>("BalanceShowLanvatoProcess.gaml");
        }
    }
}
